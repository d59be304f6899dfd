// Stand-in for the PlayHaven content service: keeps the objects that asked for its messages; with no content server to show, a reward placement gives its reward at once (OnRewardGiven).
using System.Collections.Generic;
using UnityEngine;

public class PlayHavenWrapper : MonoBehaviour
{
	private static PlayHavenWrapper mInstance = null;

	private List<GameObject> mMsgObjects = new List<GameObject>();

	public static PlayHavenWrapper pInstance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("PlayHavenWrapper");
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<PlayHavenWrapper>();
			}
			return mInstance;
		}
	}

	public void RegisterMsgObject(GameObject inObject)
	{
		if (!mMsgObjects.Contains(inObject))
			mMsgObjects.Add(inObject);
	}

	public void RewardGiven()
	{
		mMsgObjects.RemoveAll(go => go == null);
		foreach (GameObject go in mMsgObjects.ToArray())
			go.SendMessage("OnRewardGiven", SendMessageOptions.DontRequireReceiver);
	}
}
