using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The title's pages: the main page (MainPage), the play page (PlayPage) and its note (PlayNote).
public class KAUiTitle : KAUI
{
	public bool _IsPlayButtonPressed;

	public bool IsInMainPage()
	{
		return FindItem("MainPage").GetVisibility();
	}

	public void ShowMainPage(bool inShow)
	{
		FindItem("MainPage").SetVisibility(inShow);
		if (inShow)
			FindItem("PlayPage").SetVisibility(false);
	}

	public void ShowPlayPage(bool inShow)
	{
		FindItem("PlayPage").SetVisibility(inShow);
		if (inShow)
			FindItem("MainPage").SetVisibility(false);
	}

	public void SetPlayNote(bool inShow)
	{
		FindItem("PlayNote").SetVisibility(inShow);
	}

	// Logs the parent off the server and clears the log-in here: nobody plays, the guest's pair data is back.
	public void LogOutPlayer()
	{
		LoginManager login = LoginManager.pInstance;
		login.LogOffParent(gameObject);
		login.pIsLoggedIn = false;
		login.pParentInfo = null;
		PlayerPrefs.SetInt("IS_PLAYER_LOGGEDIN_BEFORE_APP_QUIT", 0);
		UserInfo.Destroy();
		GameSettings.pInstance.LoadPairData();
		ShowMainPage(true);
	}
}
