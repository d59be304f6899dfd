using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiLogIn : KAUI
{
	public static int _RewardForRegistering;
	public bool CheckForConnection(ConnectivityErrorLocation a0) { throw new System.NotImplementedException(); }
	public void DisableGuest() { throw new System.NotImplementedException(); }
	public void DisableRegister() { throw new System.NotImplementedException(); }
	public static UiLogInStrings GetStrings() { throw new System.NotImplementedException(); }
	public void LoginParent(string a0, string a1) { throw new System.NotImplementedException(); }
	public void OnDBClose() { throw new System.NotImplementedException(); }
	public static bool pShowRegistrationPage { get; set; }
	public void ResetLoginInformation() { throw new System.NotImplementedException(); }
	public void SetUserCredentials() { throw new System.NotImplementedException(); }
	public static void ShowDB(string a0, GameObject a1) { throw new System.NotImplementedException(); }
}
