// Stand-in for the maker's game server: runs an answer in the next frame, as a web call's answer comes.
using System;
using System.Collections;
using UnityEngine;

public class WsAnswerLater : MonoBehaviour
{
	private static WsAnswerLater mInstance = null;

	public static void Run(Action inAnswer)
	{
		if (mInstance == null)
		{
			GameObject go = new GameObject("WsAnswerLater");
			DontDestroyOnLoad(go);
			mInstance = go.AddComponent<WsAnswerLater>();
		}
		mInstance.StartCoroutine(Answer(inAnswer));
	}

	private static IEnumerator Answer(Action inAnswer)
	{
		yield return null;
		inAnswer();
	}
}
