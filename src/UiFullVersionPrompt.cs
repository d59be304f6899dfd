/*
 * A modal prompt that tells _MessageObject whether the player chose to upgrade or closed it, then
 * releases its exclusive hold and destroys itself; only the upgrade message requires a receiver.
 */
using UnityEngine;

public class UiFullVersionPrompt : KAUI 
{	
	[System.NonSerialized]
	public GameObject	_MessageObject		= null;
		
	public override void OnClick(KAWidget inWidget)
	{
		base.OnClick(inWidget);
		
		if (inWidget.name == "BtnUpgradeNow")
		{
			if (_MessageObject != null)
			{
				_MessageObject.SendMessage("OnSelectUpradeNow", true, SendMessageOptions.RequireReceiver);
			}
			Exit();
		}
		else if (inWidget.name == "BtnClose")
		{
			if (_MessageObject != null)
			{
				_MessageObject.SendMessage("OnCancelUpgrade", false, SendMessageOptions.DontRequireReceiver);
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
