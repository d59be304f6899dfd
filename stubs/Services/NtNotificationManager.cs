// Stand-in for the maker's servers and outside services: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NtNotificationManager : MonoBehaviour
{
	public static string pInstallID { get; set; }
	public static NtNotificationErrorHandler pNotificationErrorHandler { get; set; }
	public static NtNotificationReceivedHandler pNotificationReceievedHandler { get; set; }
	public static void RegisterAppInstall() { throw new System.NotImplementedException(); }
}
