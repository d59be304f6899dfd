using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class AvAvatar
{
	public static void Destroy() { throw new System.NotImplementedException(); }
	public static void PlayAnim(string a0) { throw new System.NotImplementedException(); }
	public static GameObject pObject { get; set; }
	public static string pStartLocation { get; set; }
	public static AvAvatarState pState { get; set; }
	public static void SetActive(bool a0) { throw new System.NotImplementedException(); }
}
