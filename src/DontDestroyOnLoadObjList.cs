/*
 * Marks objects to survive scene loads and records each under a named group, created on first use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class DontDestroyOnLoadObjList
{
	private static Dictionary<string, List<GameObject>> mGroups = new Dictionary<string, List<GameObject>>();

	public static void MarkDontDestroyOnLoad(string inGroup, GameObject inObject)
	{
		UnityEngine.Object.DontDestroyOnLoad(inObject);
		List<GameObject> list;
		if (!mGroups.TryGetValue(inGroup, out list))
		{
			list = new List<GameObject>();
			mGroups[inGroup] = list;
		}
		// An object already in the group is not added twice.
		if (!list.Contains(inObject))
			list.Add(inObject);
	}
}
