/*
 * A prompt that sends OnSaveLocationSelected to _MessageObject, with true for the device gallery
 * and false for the app gallery, or sends OnSaveLocationClosed. It then releases its exclusive
 * hold and destroys itself. Show loads the prompt from a bundle behind a loading gear, and
 * OnLoadingEvent creates it.
 */
using UnityEngine;

public class UiSaveLocationPrompt : KAUI 
{
	public AudioClip _PromptVO;
	
	[System.NonSerialized]
	public GameObject	_MessageObject		= null;
		
	public override void OnClick(KAWidget inWidget)
	{
		base.OnClick(inWidget);
		
		if (inWidget.name == "BtnDeviceGallery")
		{
			if (_MessageObject != null)
			{
				_MessageObject.SendMessage("OnSaveLocationSelected", true, SendMessageOptions.RequireReceiver);
			}
			Exit ();
		}
		else if (inWidget.name == "BtnAppGallery")
		{
			if (_MessageObject != null)
			{
				_MessageObject.SendMessage("OnSaveLocationSelected", false, SendMessageOptions.RequireReceiver);
			}
			Exit();
		}
		else if (inWidget.name == "BtnClose")
		{
			if (_MessageObject != null)
			{
				_MessageObject.SendMessage("OnSaveLocationClosed", false, SendMessageOptions.RequireReceiver);
			}
			Exit();
		}
	}
	
	public static void Show(string bundlePath)
	{
        // The path needs at least three parts: the first two name the bundle and the third the
        // asset, so "a/b/c" loads asset "c" from "a/b"; extra parts are ignored.
        string[] tokens = bundlePath.Split('/');
		
		UtUtilities.ShowExclusiveLoadingGear(true);
		RsResourceManager.LoadAssetFromBundle(tokens[0] + "/" + tokens[1], tokens[2], new RsResourceEventHandler(OnLoadingEvent), typeof(GameObject));
	}

	public static void OnLoadingEvent(string inURL, RsResourceLoadEvent inEvent, float inProgress, System.Object inObject)
	{
		switch (inEvent)
		{
			case RsResourceLoadEvent.COMPLETE:
			{
				UtDebug.Log("Loaded.. " + inURL);
				// The copy takes the prefab's name instead of Unity's clone suffix; events other
				// than complete and error, such as progress, are ignored.
				GameObject go = (GameObject)GameObject.Instantiate( (GameObject)inObject );
				go.name = ((GameObject)inObject).name;
				UtUtilities.ShowExclusiveLoadingGear(false);
				break;
			}
			case RsResourceLoadEvent.ERROR:
			{
				Debug.LogError("Loading letter failed! " + inURL);
				UtUtilities.ShowExclusiveLoadingGear(false);
				break;
			}
		}
	}
	
	private void Exit ()
	{
		KAUI.RemoveExclusive(this);
		DestroyImmediate(gameObject);
	}
}
