using System;
using System.Collections.Generic;
using UnityEngine;

// Asynchronous loads: each finishes on the next frame, on a hidden object kept across levels.
// KillAsyncLoads drops the loads not yet finished.
public class UtWWWAsync : MonoBehaviour
{
	static UtWWWAsync mInstance = null;
	static List<Action> mPending = new List<Action>();

	public static int pPendingLoadCount { get { return mPending.Count; } }
	public static int pPendingProcessCount { get { return 0; } }

	public static void Load(Action inFinish)
	{
		if (mInstance == null)
		{
			mPending.Clear();
			GameObject go = new GameObject("UtWWWAsync");
			DontDestroyOnLoad(go);
			mInstance = go.AddComponent<UtWWWAsync>();
		}
		mPending.Add(inFinish);
	}

	public static void KillAsyncLoads()
	{
		mPending.Clear();
	}

	void Update()
	{
		Action[] lDone = mPending.ToArray();
		mPending.Clear();
		foreach (Action lFinish in lDone)
			lFinish();
	}
}
