// Stand-in for the maker's game server: the player's avatar data.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AvatarData
{
	public static void ApplyAvatarRankStyle(GameObject a0, Color a1) { throw new System.NotImplementedException(); }
	public static AvatarData CreateDefault() { throw new System.NotImplementedException(); }
	public static Gender GetGender() { throw new System.NotImplementedException(); }
	public static void RestoreCurrentPartCheckBundle(string a0) { throw new System.NotImplementedException(); }
	public static void SetGeometry(string a0, string a1, int a2) { throw new System.NotImplementedException(); }
}
