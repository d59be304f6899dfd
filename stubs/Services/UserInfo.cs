// Stand-in for the maker's servers and outside services: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UserInfo
{
	public static void Destroy() { throw new System.NotImplementedException(); }
	public static UserInfo pInstance { get; set; }
	public static bool pIsReady { get; set; }
	public string UserID { get; set; }
	public static void WsGetEventHandler(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData) { throw new System.NotImplementedException(); }
}
