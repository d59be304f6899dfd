using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// A message box: text TxtDialog, header TxtHeader, buttons YesBtn, NoBtn, OKBtn, CloseBtn (hidden
// until SetButtonVisibility shows them). A click sends the button's message to _MessageObject; with
// _DestroyAfterUse the box then goes.
public class KAUiGenericDB : KAUI
{
	public string _CloseMessage;
	public bool _DestroyAfterUse;
	public GameObject _MessageObject;
	public string _NoMessage;
	public string _OKMessage;
	public string _YesMessage;

	public void SetButtonVisibility(bool inYes, bool inNo, bool inOK, bool inClose)
	{
		ShowItem("YesBtn", inYes);
		ShowItem("NoBtn", inNo);
		ShowItem("OKBtn", inOK);
		ShowItem("CloseBtn", inClose);
	}

	void ShowItem(string inName, bool inVisible)
	{
		KAWidget w = FindItem(inName);
		if (w != null)
			w.SetVisibility(inVisible);
	}

	public void SetText(string inText, bool a1)
	{
		FindItem("TxtDialog").SetText(inText);
	}

	public void SetHeader(string inText)
	{
		FindItem("TxtHeader").SetText(inText);
	}

	public override void OnClick(KAWidget inWidget)
	{
		base.OnClick(inWidget);
		string message = GetButtonMessage(inWidget);
		if (_MessageObject != null && !string.IsNullOrEmpty(message))
			_MessageObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		if (_DestroyAfterUse && message != null)
			Destroy(gameObject);
	}

	// The message of a dialog button; null for other widgets.
	protected string GetButtonMessage(KAWidget inWidget)
	{
		switch (inWidget.name)
		{
			case "YesBtn": return _YesMessage ?? "";
			case "NoBtn": return _NoMessage ?? "";
			case "OKBtn": return _OKMessage ?? "";
			case "CloseBtn": return _CloseMessage ?? "";
		}
		return null;
	}
}
