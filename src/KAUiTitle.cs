using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAUiTitle : KAUI
{
	public bool _IsPlayButtonPressed;
	public bool IsInMainPage() { throw new System.NotImplementedException(); }
	public void LogOutPlayer() { throw new System.NotImplementedException(); }
	public void SetPlayNote(bool a0) { throw new System.NotImplementedException(); }
	public void ShowMainPage(bool a0) { throw new System.NotImplementedException(); }
	public void ShowPlayPage(bool a0) { throw new System.NotImplementedException(); }
}
