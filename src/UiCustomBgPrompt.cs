/*
 * A modal prompt that tells _MessageObject which button was pressed (gallery, camera or close),
 * then releases its exclusive hold and destroys itself.
 */
using UnityEngine;

public class UiCustomBgPrompt : KAUI 
{	
	[System.NonSerialized]
	public GameObject	_MessageObject		= null;
		
	public override void OnClick(KAWidget inWidget)
	{
		base.OnClick(inWidget);
		
		if (inWidget.name == "BtnGallery")
		{
			if (_MessageObject != null)
			{
				_MessageObject.SendMessage("OnCustomBgUseGallery", true, SendMessageOptions.RequireReceiver);
			}
			Exit ();
		}
		else if (inWidget.name == "BtnCamera")
		{
			if (_MessageObject != null)
			{
				// The gallery and camera messages require a receiver, so Unity logs an error if
				// none handles them; the close message does not.
				_MessageObject.SendMessage("OnCustomBgUseCamera", false, SendMessageOptions.RequireReceiver);
			}
			Exit();
		}
		else if (inWidget.name == "BtnClose")
		{
			if (_MessageObject != null)
			{
				_MessageObject.SendMessage("OnCustomBgClosed", false, SendMessageOptions.DontRequireReceiver);
			}
			Exit();
		}
	}
	
	private void Exit ()
	{
		KAUI.RemoveExclusive(this);
		DestroyImmediate(gameObject);
	}
}
