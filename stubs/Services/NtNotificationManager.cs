// Stand-in for the push notification service: registering the app install gives it an install id kept in PlayerPrefs; no push server sends notifications.
using System;
using UnityEngine;

public class NtNotificationManager : MonoBehaviour
{
	private const string INSTALL_ID_KEY = "NT_INSTALL_ID";

	public static string pInstallID { get; set; }
	public static NtNotificationErrorHandler pNotificationErrorHandler { get; set; }
	public static NtNotificationReceivedHandler pNotificationReceievedHandler { get; set; }

	public static void RegisterAppInstall()
	{
		if (!PlayerPrefs.HasKey(INSTALL_ID_KEY))
		{
			PlayerPrefs.SetString(INSTALL_ID_KEY, Guid.NewGuid().ToString());
			PlayerPrefs.Save();
		}
		pInstallID = PlayerPrefs.GetString(INSTALL_ID_KEY);
		Debug.Log("Push notifications: app install registered (" + pInstallID + ")");
	}
}
