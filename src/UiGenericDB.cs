using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiGenericDB : UiInterface
{
	public bool _DestroyAfterUse;
	public GameObject _MessageObject;
	public string _NoMessage;
	public string _OKMessage;
	public Vector2 _Pos;
	public int _ScreenHorRes;
	public int _ScreenVerRes;
	public string _YesMessage;
	public void SetButtonVisibility(bool a0, bool a1, bool a2, bool a3) { throw new System.NotImplementedException(); }
	public void SetImage(Texture a0) { throw new System.NotImplementedException(); }
	public void SetText(string a0, bool a1) { throw new System.NotImplementedException(); }
	public void SetTextByID(int a0, string a1, bool a2) { throw new System.NotImplementedException(); }
	public void SetUiItemText(string a0, string a1) { throw new System.NotImplementedException(); }
}
