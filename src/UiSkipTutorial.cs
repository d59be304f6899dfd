using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiSkipTutorial : KAUI
{
	public void AddMessageObject(GameObject a0) { throw new System.NotImplementedException(); }
	public void RemoveMessageObject() { throw new System.NotImplementedException(); }
	public void SetVisibilityForSkipButton(bool a0) { throw new System.NotImplementedException(); }
}
