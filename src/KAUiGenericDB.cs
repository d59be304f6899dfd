using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAUiGenericDB : KAUI
{
	public string _CloseMessage;
	public GameObject _MessageObject;
	public string _NoMessage;
	public string _OKMessage;
	public string _YesMessage;
	public void SetButtonVisibility(bool a0, bool a1, bool a2, bool a3) { throw new System.NotImplementedException(); }
	public void SetHeader(string a0) { throw new System.NotImplementedException(); }
	public void SetText(string a0, bool a1) { throw new System.NotImplementedException(); }
}
