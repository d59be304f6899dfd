/*
 * Logs a parent in, then a child. A login click checks for a connection first; LoginParent then
 * disables the page, shows the loading gear and hands the credentials to LoginManager. The
 * OnServiceEvent_ methods carry the flow on: when the parent is in, a child is logged in, and when
 * the child is in, the page is enabled and the play page shows. Each error hides the gear and
 * shows a message whose OK calls OnDBClose, which makes the page interactive again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The log-in page: a registered parent's e-mail and password (TxtLoginEmail, TxtLoginPassword, BtnLogin);
// BtnNewAccount goes to the register page, BtnGuest plays as a guest. Its messages serve the register page too.
public class UiLogIn : KAUI
{
	public static int _RewardForRegistering;
	public static bool pShowRegistrationPage { get; set; }

	/// <summary>
	/// This is static, so every page and GetStrings share one set of messages.
	/// </summary>
	private static UiLogInStrings mStrings = new UiLogInStrings();
	/// <summary>
	/// Set once the parent is in, and saved as the current child once the child is in.
	/// </summary>
	private string mChildName = null;

	protected override void Awake()
	{
		base.Awake();
		// Registers this page so that others reach it through ObjRefManager.
		ObjRefManager.pInstance._UiLogIn = this;
	}

	public override void OnClick(KAWidget inItem)
	{
		base.OnClick(inItem);
		// Without a connection a message shows and no login is sent.
		if (inItem.name == "BtnLogin" && CheckForConnection(ConnectivityErrorLocation.LOGIN_SCENE))
			LoginParent(FindItem("TxtLoginEmail").GetText(), FindItem("TxtLoginPassword").GetText());
		else if (inItem.name == "BtnNewAccount")
			ObjRefManager.pInstance._UIRegisterLoginPanel.ShowPanel();
		else if (inItem.name == "BtnGuest")
			ObjRefManager.pInstance._UIRegisterLoginPanel.ClickPlayAsGuestBtn();
	}

	public static UiLogInStrings GetStrings()
	{
		return mStrings;
	}

	public bool CheckForConnection(ConnectivityErrorLocation inLocation)
	{
		if (UtUtilities.IsConnectedToWWW())
			return true;
		ShowDB(ObjRefManager.pInstance._NoNetworkMsg.GetLocalizedString(), gameObject);
		return false;
	}

	// A message with OK, which sends OnDBClose to inMessageObject.
	public static void ShowDB(string inText, GameObject inMessageObject)
	{
		GameSettings.pInstance.ShowOkMessageDialog(inText, "OnDBClose", inMessageObject);
	}

	public void OnDBClose()
	{
		GameSettings.DestroyGenericDB();
		SetState(KAUIState.INTERACTIVE);
	}

	public void DisableRegister()
	{
		FindItem("BtnNewAccount").SetState(KAUIState.DISABLED);
	}

	public void DisableGuest()
	{
		FindItem("BtnGuest").SetState(KAUIState.DISABLED);
	}

	public void SetUserCredentials()
	{
		LoginManager.pInstance.pUserName = FindItem("TxtLoginEmail").GetText();
		LoginManager.pInstance.pPassword = FindItem("TxtLoginPassword").GetText();
	}

	public void ResetLoginInformation()
	{
		FindItem("TxtLoginEmail").SetText(string.Empty);
		FindItem("TxtLoginPassword").SetText(string.Empty);
		LoginManager.pInstance.pUserName = string.Empty;
		LoginManager.pInstance.pPassword = string.Empty;
	}

	public void LoginParent(string inEmail, string inPassword)
	{
		// The page stays disabled until the child is in or an error message is closed.
		SetState(KAUIState.DISABLED);
		UtUtilities.ShowExclusiveLoadingGear(true);
		LoginManager.pInstance.pUserName = inEmail;
		LoginManager.pInstance.pPassword = inPassword;
		LoginManager.pInstance.LoginParent(inEmail, inPassword, null, LoginManager.pInstance.pLocale, null, gameObject);
	}

	// The parent is in: the child who played last on this device plays, else the first one.
	public void OnServiceEvent_LoginParent_Complete(ArrayList inResult)
	{
		LoginManager login = LoginManager.pInstance;
		// The login info is the result's fourth entry, at index 3.
		ParentLoginInfo info = (ParentLoginInfo)inResult[3];
		login.pmParentEmailID = login.pUserName;
		// The credentials are stored only when remember-me is set.
		if (login.CheckRememberMeStatus())
			login.SaveUserCredentials();
		PlayerPrefs.SetInt("IS_PLAYER_LOGGEDIN_BEFORE_APP_QUIT", 1);
		mChildName = login.GetLastPlayedChildName();
		if (string.IsNullOrEmpty(mChildName))
			mChildName = info.ChildList[0];
		login.LoginChild(info.ApiToken, mChildName, login.pLocale, mChildName, gameObject);
	}

	public void OnServiceEvent_LoginParent_Error(ArrayList inResult)
	{
		UtUtilities.ShowExclusiveLoadingGear(false);
		ShowDB(mStrings._LoginFailed.GetLocalizedString(), gameObject);
	}

	public void OnServiceEvent_LoginChild_Complete(string inToken)
	{
		UtUtilities.ShowExclusiveLoadingGear(false);
		LoginManager.pInstance.SaveCurrentChildName(mChildName);
		SetState(KAUIState.INTERACTIVE);
		ObjRefManager.pInstance._UIRegisterLoginPanel.ShowPanel(false, false, false);
		// The register page is told only if it is there.
		if (ObjRefManager.pInstance._UiRegister != null)
			ObjRefManager.pInstance._UiRegister.OnParentLogIn();
		ObjRefManager.pInstance._KAUiTitle.ShowPlayPage(true);
	}

	public void OnServiceEvent_LoginChild_Error()
	{
		UtUtilities.ShowExclusiveLoadingGear(false);
		ShowDB(mStrings._Error.GetLocalizedString(), gameObject);
	}
}
