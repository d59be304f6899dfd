using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAUiParents : KAUI
{
	public static bool _IsInParentsPage;
	public void LogOutPlayer() { throw new System.NotImplementedException(); }
	public void SetBuyBtnVisibility() { throw new System.NotImplementedException(); }
	public void ShowButtons(bool a0) { throw new System.NotImplementedException(); }
	public void UpdatedCreditsEarned() { throw new System.NotImplementedException(); }
}
