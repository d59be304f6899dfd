/*
 * Keeps one scene-persistent settings object that other classes reach through pInstance. Start
 * hooks notification handlers and registers the app install. On Android, Initialize waits until
 * storage permission is granted; on other platforms it runs at once. Initialize clears the Unity
 * cache when the stored bundle version differs, starts the asynchronous pair-data load and opens
 * the main menu. PairDataLoaded then applies the saved sound settings. Update sends one
 * product-version check once config is ready and the device is online, and the reply sets pError.
 * Coins are split between PlayerPrefs and server pair data under the same key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class GameSettings : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened instance; UiRegister reaches the dialog helper
    /// through it.
    /// </summary>
    public static GameSettings pInstance = null;
    /// <summary>
    /// The same key is used in PlayerPrefs and in pair data, so it names both the local and the
    /// server coin value.
    /// </summary>
    public const string PAYOUT_PREFS_KEY = "Coins";
    public static GameObject pKAUIManagerObject;

    #region Sound & Music Settings

    bool mIsMusicOn = true;
    bool mIsSFXOn = true;

    /// <summary>
    /// Setting the value stores the static SnChannel mute flag and mutes the live music pools, then
    /// writes "True" or "False" into pair data; that write needs mPairData to be loaded first.
    /// </summary>
    public bool pIsMusicOn
    {
        get { return mIsMusicOn; }
        set
        {
            mIsMusicOn = value;
			SnChannel._MuteMusicPools = !mIsMusicOn;
            SnChannel.MuteMusicPools(!mIsMusicOn);
            mPairData.SetValue("MusicStatus", mIsMusicOn.ToString());
        }
    }

    /// <summary>
    /// One switch drives four pool groups: SFX, tutorial, VO and default. Each group gets its
    /// static flag and a live mute, and the result is saved under SFXStatus.
    /// </summary>
    public bool pIsSFXOn
    {
        get { return mIsSFXOn; }
        set
        {
            mIsSFXOn = value;
			SnChannel._MuteSFXPools = !mIsSFXOn;
			SnChannel._MuteTutorialPools = !mIsSFXOn;
			SnChannel._MuteVOPools = !mIsSFXOn;
			SnChannel._MuteDefaultPools = !mIsSFXOn;
            SnChannel.MuteSFXPools(!mIsSFXOn);
            SnChannel.MuteTutorialPools(!mIsSFXOn);
            SnChannel.MuteVOPools(!mIsSFXOn);
            SnChannel.MuteDefaultPools(!mIsSFXOn);
            mPairData.SetValue("SFXStatus", mIsSFXOn.ToString());
        }
    }

	#endregion

	PairData mPairData = null;

    public PairData pPairData
    {
        get
        {
            return mPairData;
        }
    }

    /// <summary>
    /// Initialize reads IS_FULL_VERSION only while this is false, so the stored value can turn it
    /// on but never off.
    /// </summary>
    public bool _IsFullVersion
    {
        get { return mIsFullVersion; }
        set
        {
            mIsFullVersion = value;
        }
    }

    /// <summary>
    /// The same identifier is passed to PairData.Load and PairData.Save.
    /// </summary>
    public int _PairDataID = 54321;
    /// <summary>
    /// PairDataLoaded sets this even when the load returns null, so it marks that loading finished,
    /// not that data exists.
    /// </summary>
    public bool _IsPairDataReady = false;
    public float _GlobalVoumeReduction = 0.8f;
    public int _NumImagesInFreeVersion = 2;
    public int _NumImages = 60;

    //for Flurry

    public string _FlurryAPIKeyForIos;
    public string _FlurryAPIKeyForAndroid;
    public string _FlurryAPIKeyForAmazon;
    public string _FlurryAPIKeyForNook;
    public string _FlurryAPIKeyForNabi;

    /// <summary>
    /// Set right after the request is sent, whatever its outcome, so Update sends the version check
    /// only once.
    /// </summary>
    bool mCheckedProductVersion = false;

	ErrorType mError = ErrorType.NO_ERROR;

    /// <summary>
    /// Stays NO_ERROR until the version reply reports a required or recommended upgrade.
    /// </summary>
    public ErrorType pError
    {
        get { return mError; }
    }
    public bool pIsReady
    {
        get { return _IsPairDataReady; }
    }

    /// <summary>
    /// The total is local PlayerPrefs coins plus server pair-data coins when a user is logged in
    /// and the pair data is in; e.g. 5 local + 20 server = 25.
    /// </summary>
    public int pCoins
    {
        get
        {
            int coins = 0;
            if (PlayerPrefs.HasKey(PAYOUT_PREFS_KEY))
            {
                coins = PlayerPrefs.GetInt(PAYOUT_PREFS_KEY);
            }
            if (UserInfo.pInstance != null && UserInfo.pInstance.UserID != null && pPairData != null)
            {
                coins += pPairData.GetIntValue(PAYOUT_PREFS_KEY, 0);
            }
            return coins;
        }
    }

    private string _APIKey;

	AndroidJavaObject mAndroidJavaObject = null;
    public AndroidJavaObject pAndroidJavaObject
    {
        get { return mAndroidJavaObject; }
    }

	/// <summary>
	/// True while a storage permission request is pending, so returning to the app asks again;
	/// granting or denying clears it.
	/// </summary>
	bool mCanRequestPermissionOnApplicationResume = false;
	bool mIsGenuineCheckDone;
	public LocaleString _StoragePermissionDeniedText = new LocaleString("Permission to access photos, media and files is required to play the game.");
    
    #region MonoBehaviour Functions

    /// <summary>
    /// Caches the current Android activity from UnityPlayer once, at load.
    /// </summary>
    void Awake()
    {
		pInstance = this;
		DontDestroyOnLoad(gameObject);
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		mAndroidJavaObject = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}
	bool mIsFullVersion;
	static GameObject mGenericDB = null;
	static KAUiGenericDB mGenericDBScript = null;

    // Use this for initialization
    void Start()
    {
        // Handlers are attached before RegisterAppInstall, so callbacks raised by it are not
        // missed.
        _APIKey = _FlurryAPIKeyForAndroid;

        NtNotificationManager.pNotificationReceievedHandler += NotificationReceivedHandler;
        NtNotificationManager.pNotificationErrorHandler += NotificationErrorHandler;

        NtNotificationManager.RegisterAppInstall();

		if (Application.platform == RuntimePlatform.Android)
		{
			RequestStoragePermission();
		}
		else
		{
			Initialize();
		}
	}

	/// <summary>
	/// Called from Start off Android, or from OnStoragePermissionGranted. The title scene load does
	/// not wait for the pair-data callback.
	/// </summary>
	private void Initialize()
	{
        DeleteUnityCache();
        PairData.Load(_PairDataID, PairDataLoaded, null);
        LoadTitleScreen();
        if (!_IsFullVersion)
	       _IsFullVersion = PlayerPrefs.GetInt("IS_FULL_VERSION") == 1 ? true : false;
	}

    /// <summary>
    /// On first run the missing BundleVersion reads as "0.0.0", so any real product version
    /// triggers the cleanup. The new version is saved before any fallback, so the next launch skips
    /// this block.
    /// </summary>
    private void DeleteUnityCache()
	{
        if ( PlayerPrefs.GetString("BundleVersion", "0.0.0") != ProductConfig.pProductVersion)
        {
            UtDebug.Log("app version changed");
            bool cleared = Caching.CleanCache();
            Debug.Log("Unity Cache Cleared : " + cleared);

            PlayerPrefs.SetString("BundleVersion", ProductConfig.pProductVersion);
            PlayerPrefs.Save();

            // sometimes above function doesn't work, so below is a work around
            if (!cleared)
            {
                // When CleanCache reports failure, the cache folder under persistentDataPath is
                // deleted by hand; a failed delete is only logged.
                string unityCachePath = Application.persistentDataPath + "/UnityCache";
                Debug.Log("Unity Cache Path = " + unityCachePath);

                if (System.IO.Directory.Exists(unityCachePath))
                {
                    try
                    {
                        System.IO.Directory.Delete(unityCachePath, true);
                        Debug.Log("deleted Unity Cache directory = " + unityCachePath);
                    }
                    catch (System.Exception e)
                    {
                        Debug.Log("Unity Cache directory couldn't be deleted : " + e.Message);
                    }
                }
                else
                {
                    Debug.Log("Unity Cache directory not found");
                }
            }
        }
    }

	/// <summary>
	/// This is also the retry entry: app resume and the permission-denied dialog both lead here. It
	/// first closes any open generic dialog, so the denial dialog is gone before the request is
	/// made again.
	/// </summary>
	private void RequestStoragePermission()
	{
		DestroyGenericDB();
		mCanRequestPermissionOnApplicationResume = true;
		if (!AndroidPermissionsManager.IsPermissionGranted("android.permission.READ_EXTERNAL_STORAGE"))
		{
			StartCoroutine("RequestStoragePermissionEndOfFrame");	// since it is not recommended to call Show() from the Awake() or Start() functions
		}
		else
		{
			OnStoragePermissionGranted();
		}
	}

	private IEnumerator RequestStoragePermissionEndOfFrame()
	{
		yield return new WaitForEndOfFrame();
		// A grant goes to OnStoragePermissionGranted. A denial stops the resume retry and shows
		// the denial dialog.
		AndroidPermissionsManager.RequestPermission(new string[] { "android.permission.READ_EXTERNAL_STORAGE" }, new AndroidPermissionCallback(
						(string grantedPermission) => { OnStoragePermissionGranted(); },
						(string deniedPermission) => { mCanRequestPermissionOnApplicationResume = false; StartCoroutine("ShowPermissionDeniedDB"); }));
	}
	
	private IEnumerator ShowPermissionDeniedDB()
	{
		yield return new WaitForEndOfFrame();
		// The dialog gets this object and the RequestStoragePermission message; it is stored in
		// the static mGenericDB so DestroyGenericDB can close it on the next request.
		mGenericDB = GameUtilities.DisplayGenericDB("PfUiGenericDB", _StoragePermissionDeniedText.GetLocalizedString(),null ,this.gameObject,
		                             null, null, "RequestStoragePermission", null, false).gameObject;
	}
	
	private void OnStoragePermissionGranted()
	{
		mCanRequestPermissionOnApplicationResume = false;
		// Once pair data is ready, a later grant does not run Initialize again.
		if (!_IsPairDataReady)
		{
			Initialize();
		}
	}

	private void OnApplicationPause(bool pause)
	{	// play calls this when game is resumed
		// Unity passes pause false on resume; only then, and only while a request is pending, is
		// permission asked again.
		if (!pause && mCanRequestPermissionOnApplicationResume)
		{
			RequestStoragePermission();
		}
	}

	public void LoadPairData()
	{
		PairData.Load(_PairDataID, PairDataLoaded, null);
	}
    /// <summary>
    /// This is the callback for both Initialize and LoadPairData. Sound settings are read back only
    /// when data arrived.
    /// </summary>
    public void PairDataLoaded(PairData pData, object inUserData)
    {
        mPairData = pData;
        _IsPairDataReady = true;
        if (pData == null)
        {
            UtDebug.LogError("PairData is null");
        }
        else
        {
            ReadSoundSettings();
        }
    }
    public void SavePairData()
    {
        PairData.Save(_PairDataID);
    }

    public void LoadTitleScreen()
    {
        RsResourceManager.LoadLevel("MainMenu", true);
    }

    // Update is called once per frame
    public void Update()
    {
        if (!mCheckedProductVersion && ProductConfig.pIsReady && UtUtilities.IsConnectedToWWW())
        {
            UtDebug.Log("checking the product version");
            CheckProductVersion();
            mCheckedProductVersion = true;
        }
    }

    #endregion

    #region Product Version Checker

    private void CheckProductVersion()
    {
		WsWebService.CheckProductVersionV2(ProductConfig.pProductVersion, UtUtilities.GetLocaleLanguage(), ServiceEventHandler, null);
    }

    /// <summary>
    /// Only CHECK_PLAYER_VERSION_V2 events are handled. ShouldUpgrade maps to MUST_UPGRADE and
    /// CanUpgrade to UPGRADE_RECOMMENDED; other statuses and errors only log and leave pError
    /// unchanged.
    /// </summary>
    public void ServiceEventHandler(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData)
    {
        if (inType == WsServiceType.CHECK_PLAYER_VERSION_V2)
        {
            switch (inEvent)
            {
                case WsServiceEvent.COMPLETE:
                    //Version 2
                    VersionStatus status = (VersionStatus)inObject ;
                    UtDebug.Log(" Status : " +status);
                        if (status == VersionStatus.ShouldUpgrade)
                        {
							mError = ErrorType.MUST_UPGRADE;
                        }

                        else if (status == VersionStatus.CanUpgrade)
                        {
							mError = ErrorType.UPGRADE_RECOMMENDED;
                        }
                        else if (status == VersionStatus.UnknownVersion)
                        {
                            Debug.LogError("this is UnknownVersion");
                        }

                    break;

                case WsServiceEvent.ERROR:
                    Debug.LogError("error.......");
                    break;
            }
        }
    }

    #endregion

    #region sound settings
    /// <summary>
    /// Each lookup falls back to the current value when its key is absent. Going through the
    /// setters mutes the pools and writes the values back into pair data.
    /// </summary>
    public void ReadSoundSettings()
    {
        if (mPairData != null)
        {
            pIsSFXOn = mPairData.GetBoolValue("SFXStatus", mIsSFXOn);
            pIsMusicOn = mPairData.GetBoolValue("MusicStatus", mIsMusicOn);
        }
    }
    #endregion

    #region Others

    public void OnApplicationQuit()
    {
		AnalyticAgent.EndSession();
	}

    public void AddCoins(int inCoins)
    {
        int coins = 0;
        // Logged-in users save coins to server pair data; guests, and users whose pair data is not
        // in, add to local PlayerPrefs, and those stay in the pCoins total.
        if (UserInfo.pInstance != null && UserInfo.pInstance.UserID != null && pPairData != null)
        {
            // For example, with 20 on the server and 5 added, 25 is written and the pair data is
            // saved at once.
            coins = pPairData.GetIntValue(PAYOUT_PREFS_KEY, 0);
            coins += inCoins;
            pPairData.SetValue(PAYOUT_PREFS_KEY, coins.ToString());
            SavePairData();
        }
        else
        {
            // A missing key counts as 0, so the first 5 coins store 5.
            if (PlayerPrefs.HasKey(PAYOUT_PREFS_KEY))
            {
                coins = PlayerPrefs.GetInt(PAYOUT_PREFS_KEY);
            }
            coins += inCoins;
            PlayerPrefs.SetInt(PAYOUT_PREFS_KEY, coins);
        }
    }
    #endregion

    public void NotificationReceivedHandler(NtNotification notification)
    {
        UtUtilities.Alert("Notification", notification.mAlertText);
        UtDebug.Log("Notification received : message = " + notification.mAlertText);
    }

    public void NotificationErrorHandler(object error)
    {
        UtDebug.Log("Notification error = " + error);
    }

    /// <summary>
    /// Builds the dialog from the PfUiGenericDB resource and sets okMsg as both its OK and close
    /// message to messageObject. The dialog goes into the static fields, so DestroyGenericDB closes
    /// the latest one shown.
    /// </summary>
    public void ShowOkMessageDialog(string displayMsg, string okMsg, GameObject messageObject)
    {
        mGenericDB = (GameObject)(Instantiate(RsResourceManager.LoadAssetFromResources("PfUiGenericDB")));
        mGenericDB.name = "PfUiGenericDB";
        mGenericDBScript = mGenericDB.GetComponent<KAUiGenericDB>();
        mGenericDBScript.SetText(displayMsg, false);
        mGenericDBScript._MessageObject = messageObject;
        mGenericDBScript.SetButtonVisibility(false, false, true, true);
        mGenericDBScript._OKMessage = okMsg;
        mGenericDBScript._CloseMessage = okMsg;
        KAUI.SetExclusive(mGenericDBScript, new Color(0.5f, 0.5f, 0.5f, 0.75f));
    }

    /// <summary>
    /// Same as the overload above, plus a header line.
    /// </summary>
    public void ShowOkMessageDialog(string displayMsg,string headerMsg, string okMsg, GameObject messageObject)
    {
        mGenericDB = (GameObject)(Instantiate(RsResourceManager.LoadAssetFromResources("PfUiGenericDB")));
        mGenericDB.name = "PfUiGenericDB";
        mGenericDBScript = mGenericDB.GetComponent<KAUiGenericDB>();
        mGenericDBScript.SetHeader(headerMsg);
        mGenericDBScript.SetText(displayMsg, false);
        mGenericDBScript._MessageObject = messageObject;
        mGenericDBScript.SetButtonVisibility(false, false, true, true);
        mGenericDBScript._OKMessage = okMsg;
        mGenericDBScript._CloseMessage = okMsg;
        KAUI.SetExclusive(mGenericDBScript, new Color(0.5f, 0.5f, 0.5f, 0.75f));
    }

    /// <summary>
    /// It is static, so callers without a reference, such as UiRegister's no-network close, can
    /// close the dialog stored by either ShowOkMessageDialog or the permission-denied path.
    /// </summary>
    public static void DestroyGenericDB()
    {
        Destroy(mGenericDB);
        KAUI.RemoveExclusive(mGenericDBScript);
    }
}
