using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class RsResourceManager
{
	public static void DestroyLoadScreen() { throw new System.NotImplementedException(); }
	public static void Load(string inURL, RsResourceEventHandler inCallback) { throw new System.NotImplementedException(); }
	public static void Load(string inURL, RsResourceEventHandler inCallback, RsResourceType inType) { throw new System.NotImplementedException(); }
	public static void LoadAssetFromBundle(string a0, string a1, RsResourceEventHandler a2, Type a3) { throw new System.NotImplementedException(); }
	public static UnityEngine.Object LoadAssetFromResources(string a0) { throw new System.NotImplementedException(); }
	public static void LoadLevel(string a0, bool a1) { throw new System.NotImplementedException(); }
	public static string pCurrentLevel { get; set; }
	public static string pLastLevel { get; set; }
	public static GameObject pLevelAdditiveLoading { get; set; }
	public static bool pLevelLoading { get; set; }
	public static GameObject pLevelLoadingScreen { get; set; }
	public static void PrefetchBundle(string inBundleName, RsResourceEventHandler inCallback, bool inDontDestroy) { throw new System.NotImplementedException(); }
	public static void Unload(string a0) { throw new System.NotImplementedException(); }
}
