using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The skip button shown while a tutorial runs: its click ends the tutorial and sends
// TutorialSkipped to the message object.
public class UiSkipTutorial : KAUI
{
	public InteractiveTutManager _TutorialManager;
	private GameObject mMessageObject = null;

	public void AddMessageObject(GameObject inObject) { mMessageObject = inObject; }

	public void RemoveMessageObject() { mMessageObject = null; }

	public void SetVisibilityForSkipButton(bool inVisible)
	{
		FindItem("BtnSkip").SetVisibility(inVisible);
	}

	public override void OnClick(KAWidget inWidget)
	{
		base.OnClick(inWidget);
		if (inWidget.name != "BtnSkip")
			return;
		SetVisibilityForSkipButton(false);
		if (mMessageObject != null)
			mMessageObject.SendMessage("TutorialSkipped", SendMessageOptions.DontRequireReceiver);
		_TutorialManager.Exit();
	}
}
