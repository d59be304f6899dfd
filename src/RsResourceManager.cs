using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Levels load through Application.LoadLevel, prefabs through Resources. Bundle assets are files
// under Assets: an asset of bundle B is Assets/B/ASSET (e.g. RS_DATA/PfUiReadLetterA.unity3d/
// PfUiReadLetterA), data is Assets/URL. Data and images are read from the disk at once, so a load
// calls its handler before it returns; a bundle asset comes a frame later, as from a download.
public static class RsResourceManager
{
	// Resources paths are relative to Assets/Resources.
	private const string ASSETS_FROM_RESOURCES = "../";

	private static string mLastLevel = "";

	public static string pCurrentLevel { get { return Application.loadedLevelName; } }
	public static string pLastLevel { get { return mLastLevel; } set { mLastLevel = value; } }
	public static GameObject pLevelAdditiveLoading { get; set; }
	public static bool pLevelLoading { get { return Application.isLoadingLevel; } }
	public static GameObject pLevelLoadingScreen { get; set; }

	public static void LoadLevel(string inLevel, bool inShowLoadScreen)
	{
		mLastLevel = pCurrentLevel;
		Application.LoadLevel(inLevel);
	}

	public static void DestroyLoadScreen()
	{
		if (pLevelLoadingScreen != null)
			UnityEngine.Object.Destroy(pLevelLoadingScreen);
		pLevelLoadingScreen = null;
	}

	public static UnityEngine.Object LoadAssetFromResources(string inName)
	{
		return Resources.Load(inName);
	}

	// An image (Texture2D) or other asset at Assets/URL.
	public static void Load(string inURL, RsResourceEventHandler inCallback)
	{
		Finish(inURL, Resources.Load(ASSETS_FROM_RESOURCES + inURL), inCallback);
	}

	// DATA: the file's bytes.
	public static void Load(string inURL, RsResourceEventHandler inCallback, RsResourceType inType)
	{
		TextAsset data = Resources.Load(ASSETS_FROM_RESOURCES + inURL, typeof(TextAsset)) as TextAsset;
		Finish(inURL, data != null ? data.bytes : null, inCallback);
	}

	public static void LoadAssetFromBundle(string inBundle, string inAsset, RsResourceEventHandler inCallback, Type inType)
	{
		string url = inBundle + "/" + inAsset;
		UtWWWAsync.Load(() => Finish(url, Resources.Load(ASSETS_FROM_RESOURCES + url, inType), inCallback));
	}

	// Fetches the bundle ahead of use: its main asset (named after it) is read into the cache, a
	// frame later, as from a download; assets stay cached across levels.
	public static void PrefetchBundle(string inBundleName, RsResourceEventHandler inCallback, bool inDontDestroy)
	{
		string url = inBundleName + "/" + System.IO.Path.GetFileNameWithoutExtension(inBundleName);
		UtWWWAsync.Load(() => Finish(inBundleName, Resources.Load(ASSETS_FROM_RESOURCES + url), inCallback));
	}

	// No bundle is held open here: assets are read from their files.
	public static void Unload(string inBundle) { }

	private static void Finish(string inURL, object inObject, RsResourceEventHandler inCallback)
	{
		if (inCallback == null)
			return;
		if (inObject != null)
			inCallback(inURL, RsResourceLoadEvent.COMPLETE, 1.0f, inObject);
		else
			inCallback(inURL, RsResourceLoadEvent.ERROR, 0.0f, null);
	}
}
