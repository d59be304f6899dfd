/*
 * Static helpers for Unity objects and the device: recursive child search and layer setting, a
 * device id kept in PlayerPrefs, quality-name lookup, reachability and list shuffling. Two
 * separate flags track a plain and an exclusive loading indicator, and the indicator counts as
 * visible while either one is set. Alert only writes to the log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class UtUtilities
{
	private const string UNIQUE_ID_KEY = "UtUniqueDeviceID";
	// Unity's default quality levels, lowest first.
	private static readonly string[] mQualityNames = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
	private static bool mLoadingGearVisible = false;
	private static bool mExclusiveLoadingGearVisible = false;

	public static void Alert(string inTitle, string inMessage)
	{
		Debug.Log("alert " + inTitle + ": " + inMessage);
	}

	public static Transform FindChildTransform(GameObject inObject, string inName)
	{
		if (inObject == null)
			return null;
		return FindChild(inObject.transform, inName);
	}

	private static Transform FindChild(Transform inParent, string inName)
	{
		// The search is depth-first: each child is compared and then its whole subtree is searched
		// before the next sibling, so the first match in that order wins.
		foreach (Transform child in inParent)
		{
			if (child.name == inName)
				return child;
			Transform found = FindChild(child, inName);
			if (found != null)
				return found;
		}
		return null;
	}

	public static string GetLocaleLanguage()
	{
		return "en-US";
	}

	public static int GetQualityByName(string inName)
	{
		// Gives the position in the lowest-first list, so "Good" gives 3, and an unknown or
		// differently cased name gives -1.
		return Array.IndexOf(mQualityNames, inName);
	}

	// A device id made once and kept in PlayerPrefs.
	public static string GetUniqueID()
	{
		string id = PlayerPrefs.GetString(UNIQUE_ID_KEY, "");
		// The first call on a device makes a GUID in "N" format (32 hex digits, no hyphens) and
		// saves it, so later calls return the same id.
		if (string.IsNullOrEmpty(id))
		{
			id = Guid.NewGuid().ToString("N");
			PlayerPrefs.SetString(UNIQUE_ID_KEY, id);
			PlayerPrefs.Save();
		}
		return id;
	}

	public static bool IsConnectedToWWW()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public static bool IsLoadingGearVisible()
	{
		return mLoadingGearVisible || mExclusiveLoadingGearVisible;
	}

	public static void SetLayerRecursively(GameObject inObject, int inLayer)
	{
		if (inObject == null)
			return;
		inObject.layer = inLayer;
		foreach (Transform child in inObject.transform)
			SetLayerRecursively(child.gameObject, inLayer);
	}

	public static void ShowExclusiveLoadingGear(bool inShow)
	{
		mExclusiveLoadingGearVisible = inShow;
	}

	public static void ShowLoadingGear(bool inShow)
	{
		mLoadingGearVisible = inShow;
	}

	public static void Shuffle<T>(ref List<T> ioList)
	{
		for (int i = ioList.Count - 1; i > 0; i--)
		{
			// This is a Fisher-Yates shuffle: the int Range excludes its upper bound, so i + 1
			// lets j equal i and an item may stay in place.
			int j = UnityEngine.Random.Range(0, i + 1);
			T tmp = ioList[i];
			ioList[i] = ioList[j];
			ioList[j] = tmp;
		}
	}
}
