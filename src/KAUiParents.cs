using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The parents' page: the coins earned (TxtCredits), the buy button (BtnBuy) and its other buttons.
public class KAUiParents : KAUI
{
	public static bool _IsInParentsPage;

	public void LogOutPlayer()
	{
		_IsInParentsPage = false;
		SetVisibility(false);
		ObjRefManager.pInstance._KAUiTitle.LogOutPlayer();
	}

	// The buy button stays until the full version is bought.
	public void SetBuyBtnVisibility()
	{
		FindItem("BtnBuy").SetVisibility(!GameSettings.pInstance._IsFullVersion);
	}

	public void ShowButtons(bool inShow)
	{
		foreach (KAButton button in GetComponentsInChildren<KAButton>(true))
			button.SetVisibility(inShow);
	}

	public void UpdatedCreditsEarned()
	{
		FindItem("TxtCredits").SetText(GameSettings.pInstance.pCoins.ToString());
	}
}
