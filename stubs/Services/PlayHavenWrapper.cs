// Stand-in for the PlayHaven content service: keeps the objects that asked for its messages; no content server sends any.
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
}
