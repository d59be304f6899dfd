// Stand-in for the maker's servers and outside services: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class WsWebService
{
	public static void AuthenticateUser(string a0, string a1, WsServiceEventHandler a2, object a3) { throw new System.NotImplementedException(); }
	public static void CheckProductVersionV2(string inVersion, string inLocale, WsServiceEventHandler inCallback, object inUserData) { throw new System.NotImplementedException(); }
	public static void GetAvatarByUserID(string a0, WsServiceEventHandler a1, object a2) { throw new System.NotImplementedException(); }
	public static void GetUserInfoByApiToken(WsServiceEventHandler a0, object a1) { throw new System.NotImplementedException(); }
	public static void LoginChild(string a0, string a1, string a2, WsServiceEventHandler a3, object a4) { throw new System.NotImplementedException(); }
	public static void LoginGuest(string a0, string a1, string a2, WsServiceEventHandler a3, object a4) { throw new System.NotImplementedException(); }
	public static void LoginParent(string a0, string a1, string a2, string a3, WsServiceEventHandler a4, object a5) { throw new System.NotImplementedException(); }
	public static void LogOffParent(WsServiceEventHandler a0, object a1) { throw new System.NotImplementedException(); }
	public static bool pIsGameRelaunching { get; set; }
	public static ApiTokenStatus pTokenStatus { get; set; }
	public static void RecoverPassword(string a0, WsServiceEventHandler a1, object a2) { throw new System.NotImplementedException(); }
	public static void RegisterChild(string a0, string a1, string a2, int a3, int a4, int a5, string a6, WsServiceEventHandler a7, object a8) { throw new System.NotImplementedException(); }
	public static void RegisterParent(string a0, string a1, string a2, string a3, string a4, WsServiceEventHandler a5, object a6) { throw new System.NotImplementedException(); }
	public static void SetAvatarData(AvatarData a0, WsServiceEventHandler a1, object a2) { throw new System.NotImplementedException(); }
	public static void SetGameCurrency(int a0, WsServiceEventHandler a1, object a2) { throw new System.NotImplementedException(); }
	public static void SetToken(string a0) { throw new System.NotImplementedException(); }

	public class ServiceCall
	{
		public static T ProcessResultValue<T>(string a0) { throw new System.NotImplementedException(); }
		public static string ProcessSendObject(object a0) { throw new System.NotImplementedException(); }
	}
}
