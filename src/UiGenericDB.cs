using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The generic dialog of the old GUI: a message (item TxtMessage), an image (item Image) and the
// buttons YesBtn, NoBtn, OKBtn and CloseBtn, which the view keeps hidden until SetButtonVisibility.
public class UiGenericDB : UiInterface
{
	public bool _DestroyAfterUse;
	public GameObject _MessageObject;
	public string _YesMessage = "";
	public string _NoMessage = "";
	public string _OKMessage = "";
	public string _CloseMessage = "";
	public Vector2 _Pos;
	public int _ScreenHorRes;
	public int _ScreenVerRes;

	public void SetButtonVisibility(bool a0, bool a1, bool a2, bool a3)
	{
		SetItemVisibility("YesBtn", a0);
		SetItemVisibility("NoBtn", a1);
		SetItemVisibility("OKBtn", a2);
		SetItemVisibility("CloseBtn", a3);
	}

	private void SetItemVisibility(string inName, bool inVisible)
	{
		UiItem item = FindItem(inName);
		if (item != null)
			item.SetVisibility(inVisible);
	}

	public void SetText(string a0, bool a1)
	{
		UiItem item = FindItem("TxtMessage");
		item.SetText(a0);
		item.SetInteractive(a1);
	}

	// There is no string table: the given text is shown.
	public void SetTextByID(int a0, string a1, bool a2)
	{
		SetText(a1, a2);
	}

	public void SetImage(Texture a0)
	{
		FindItem("Image").SetTexture(a0);
	}

	public void SetUiItemText(string a0, string a1)
	{
		FindItem(a0).SetText(a1);
	}

	public override void ProcessClicked(UiItem item)
	{
		base.ProcessClicked(item);
		string message = null;
		switch (item.GetName())
		{
			case "YesBtn": message = _YesMessage; break;
			case "NoBtn": message = _NoMessage; break;
			case "OKBtn": message = _OKMessage; break;
			case "CloseBtn": message = _CloseMessage; break;
			default: return;
		}
		if (_MessageObject != null && !string.IsNullOrEmpty(message))
			_MessageObject.SendMessage(message, null, SendMessageOptions.DontRequireReceiver);
		if (_DestroyAfterUse)
			Destroy(gameObject);
	}
}
