// Stand-in for the Etcetera Android plug-in's event manager: the device's answer (the camera app handing the game back) reaches it a frame later, and it tells the game how the photo chooser ended.
using System;
using System.Collections;
using UnityEngine;

public class EtceteraAndroidManager : MonoBehaviour
{
	public static event Action photoChooserCancelledEvent;
	public static event Action<string> photoChooserSucceededEvent;

	// The image's path, or null when the player closed the chooser.
	internal static void Answer(string inImagePath)
	{
		GameObject go = new GameObject("EtceteraAndroidManager");
		go.AddComponent<EtceteraAndroidManager>().StartCoroutine(Reply(go, inImagePath));
	}

	static IEnumerator Reply(GameObject inObject, string inImagePath)
	{
		yield return null;
		Destroy(inObject);
		if (inImagePath == null)
		{
			if (photoChooserCancelledEvent != null)
				photoChooserCancelledEvent();
		}
		else if (photoChooserSucceededEvent != null)
			photoChooserSucceededEvent(inImagePath);
	}
}
