// Stand-in for the push notification service: registering the app install gives it an install id kept
// in PlayerPrefs; without a network the registration fails and the error handler hears of it. Each
// line of the inbox file Notifications.txt in the data folder is a notification (its alert text),
// delivered to the received handler on the next frame.
using System;
using System.IO;
using UnityEngine;

public class NtNotificationManager : MonoBehaviour
{
	private const string INSTALL_ID_KEY = "NT_INSTALL_ID";
	private const string INBOX = "Notifications.txt";

	private static NtNotificationManager mInstance;

	public static string pInstallID { get; set; }
	public static NtNotificationErrorHandler pNotificationErrorHandler { get; set; }
	public static NtNotificationReceivedHandler pNotificationReceievedHandler { get; set; }

	public static void RegisterAppInstall()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			if (pNotificationErrorHandler != null)
				pNotificationErrorHandler("push registration failed: no network");
			return;
		}
		if (!PlayerPrefs.HasKey(INSTALL_ID_KEY))
		{
			PlayerPrefs.SetString(INSTALL_ID_KEY, Guid.NewGuid().ToString());
			PlayerPrefs.Save();
		}
		pInstallID = PlayerPrefs.GetString(INSTALL_ID_KEY);
		Debug.Log("Push notifications: app install registered (" + pInstallID + ")");
		if (mInstance == null)
		{
			GameObject go = new GameObject("NtNotificationManager");
			DontDestroyOnLoad(go);
			mInstance = go.AddComponent<NtNotificationManager>();
		}
	}

	void Update()
	{
		string inbox = Path.Combine(Application.persistentDataPath, INBOX);
		if (!File.Exists(inbox))
			return;
		string[] lines = File.ReadAllLines(inbox);
		File.Delete(inbox);
		foreach (string line in lines)
		{
			if (line.Trim().Length > 0 && pNotificationReceievedHandler != null)
				pNotificationReceievedHandler(new NtNotification { mAlertText = line.Trim() });
		}
	}
}
