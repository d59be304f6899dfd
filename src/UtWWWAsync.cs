using System;
using System.Collections.Generic;
using UnityEngine;

// Asynchronous loads: each finishes on the next frame, after that frame's coroutines (a local
// file read through WWW is quicker than a download), on a hidden object kept across levels.
// KillAsyncLoads drops the loads not yet finished.
public class UtWWWAsync : MonoBehaviour
{
	static UtWWWAsync mInstance = null;
	static List<KeyValuePair<int, Action>> mPending = new List<KeyValuePair<int, Action>>();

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
		mPending.Add(new KeyValuePair<int, Action>(Time.frameCount, inFinish));
	}

	public static void KillAsyncLoads()
	{
		mPending.Clear();
	}

	void LateUpdate()
	{
		List<KeyValuePair<int, Action>> lDone = mPending.FindAll(p => p.Key < Time.frameCount);
		mPending.RemoveAll(p => p.Key < Time.frameCount);
		foreach (KeyValuePair<int, Action> lLoad in lDone)
			lLoad.Value();
	}
}
