using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class UtUtilities
{
	public static void Alert(string a0, string a1) { throw new System.NotImplementedException(); }
	public static Transform FindChildTransform(GameObject a0, string a1) { throw new System.NotImplementedException(); }
	public static string GetLocaleLanguage() { throw new System.NotImplementedException(); }
	public static int GetQualityByName(string a0) { throw new System.NotImplementedException(); }
	public static string GetUniqueID() { throw new System.NotImplementedException(); }
	public static bool IsConnectedToWWW() { throw new System.NotImplementedException(); }
	public static bool IsLoadingGearVisible() { throw new System.NotImplementedException(); }
	public static void SetLayerRecursively(GameObject a0, int a1) { throw new System.NotImplementedException(); }
	public static void ShowExclusiveLoadingGear(bool a0) { throw new System.NotImplementedException(); }
	public static void ShowLoadingGear(bool a0) { throw new System.NotImplementedException(); }
	public static void Shuffle<T>(ref List<T> a0) { throw new System.NotImplementedException(); }
}
