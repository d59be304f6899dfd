/*
 * Provides small game helpers: a wall-clock trigger, an audio clip sequencer, a random float
 * range, and static GameUtilities methods. Those methods spawn dialog prefabs, count prompts in
 * PlayerPrefs, open other apps on Android, and format times. The dialog helpers mostly follow one
 * path: load a prefab from Resources, instantiate it, wire _MessageObject and the callback method
 * names, set text and buttons, then make the dialog exclusive with a tinted backdrop. The two time
 * formatters share one static StringBuilder, which each call clears before building its result.
 */
using UnityEngine;
using System.Text;

[System.Serializable]
public class TriggerAt
{
    /// <summary>
    /// With the defaults (_Hour 1, _Min 0), the trigger matches 01:00 local time.
    /// </summary>
    public int _Hour = 1, _Min;

    public bool IsTriggered()
    {
        // Matches local hour (0-23) and minute, read from one clock reading. It returns true on
        // every call during that whole minute, so a per-frame caller sees it many times.
        System.DateTime lNow = System.DateTime.Now;
        if(_Hour == lNow.Hour)
        {
            if (_Min == lNow.Minute)
            {
                UtDebug.Log("IsTriggered true at : " + lNow,200);
                return true;        
            }
        }
        return false;
    }
}

[System.Serializable]
public class AudioSequencer
{
	public enum Mode{
		ROTATE,
		RANDOM,
	};

	public Mode _Mode;

	// Audio clips to play in sequense
	public AudioClip[] _Clips;

	private AudioClip mPrevClip;
	/// <summary>
	/// mIndex starts at -1, so the first ROTATE call returns _Clips[0]; with three clips the order
	/// is 0, 1, 2, 0, 1 and so on.
	/// </summary>
	private int mIndex = -1;

	/// <summary>
	/// Returns the clip most recently returned by GetNextClip; it is null before the first
	/// successful call and unchanged by the empty-array error.
	/// </summary>
	public AudioClip pClip{get{return mPrevClip;}}




	public AudioClip GetNextClip()
	{
		if(_Clips == null || _Clips.Length == 0)
		{
			Debug.LogError("No AudioClips provided.");
			return null;
		}

		// In RANDOM mode the integer Random.Range excludes its upper bound, so any index from 0 to
		// Length-1 can come up, including the same clip twice in a row; mIndex is not touched.
		if(_Mode == Mode.RANDOM)
			mPrevClip = _Clips[Random.Range(0,_Clips.Length)];
		else
		{
			++mIndex;
			if(mIndex >= _Clips.Length)
				mIndex = 0;
			mPrevClip = _Clips[mIndex];
		}
		return mPrevClip;
	}
}

[System.Serializable]
public class MinMax
{
	public float _Min, _Max;

	public MinMax(float min, float max)
	{
		_Min = min;
		_Max = max;
	}

	public float GetRandValue()
	{
		return Random.Range(_Min,_Max);
	}

}

public class GameUtilities
{
    /// <summary>
    /// Shared by TimeFormatMS and TimeFormat, so each returned string is copied out before the next
    /// call clears the builder.
    /// </summary>
    private static StringBuilder mStringBuilder = new StringBuilder(100);

	public static void ShowBecomeAMemberMessage(string msg,GameObject msgObject)
	{
		// Shows Yes and No buttons and sends the fixed method names OnBecomeMemberYes or
		// OnBecomeMemberNo to msgObject, over a grey half-transparent backdrop.
		GameObject lGUIGO = (GameObject)GameObject.Instantiate((GameObject)(RsResourceManager.LoadAssetFromResources("PfUiGenericDBSmSocial")));
		UiGenericDB lUID = lGUIGO.GetComponent<UiGenericDB>();
		lUID._MessageObject = msgObject;
		lUID._YesMessage = "OnBecomeMemberYes";
		lUID._NoMessage = "OnBecomeMemberNo";
		lUID._DestroyAfterUse = true;
		lUID.SetText( msg ,false);
		lUID.SetButtonVisibility(true, true, false, false);
		UiInterface.SetExclusive( lUID, new Color(0.5f,0.5f,0.5f,0.5f));
	}
	
	public static void ShowRegisterMsg(string msg, GameObject msgObject)
	{
		
	}


	/// <summary>
	/// Counts calls per key and returns true on every requiredCount-th call, then resets the stored
	/// count to 0. For example, with requiredCount 3 and no key stored, the calls store 1, store 2,
	/// then return true and store 0; the next cycle again takes three calls. The check only runs
	/// when the key exists, so the very first call always returns false, even when requiredCount is
	/// 1 or less.
	/// </summary>
	public static bool HasPromptFrequencyReached(string prefKey, int requiredCount)
	{
        int count = 0;
        bool reqCountReached = false;
        if (PlayerPrefs.HasKey(prefKey))
        {
            count = PlayerPrefs.GetInt(prefKey, count);
            if (count + 1 >= requiredCount)
            {
                reqCountReached = true;
            }
        }
        ++count;
        if (!reqCountReached)
        {
            PlayerPrefs.SetInt(prefKey, count);
        }
        else
        {
            PlayerPrefs.SetInt(prefKey, 0);
        }

        // Logs the incremented count, which differs from the stored 0 on the call that returns
        // true.
        UtDebug.LogError("Frequency count for " + prefKey + " is : " + count + ", required count : " + requiredCount);

        return reqCountReached;
	}

    #region DISPLAY MESSAGE
    /// <summary>
    /// OK-only dialog. CallBackFunction is the method name sent to GO when OK is pressed, and the
    /// backdrop is white at quarter alpha.
    /// </summary>
    public static void DisplayMessage(LocaleString Text, GameObject GO, string CallBackFunction)
    {
        GameObject lGUIGO = (GameObject)GameObject.Instantiate((GameObject)(RsResourceManager.LoadAssetFromResources("PfUiGenericDBSmSocial")));
        lGUIGO.name = "UiGenericDB";
        UiGenericDB lUi = lGUIGO.GetComponent<UiGenericDB>();
        lUi.SetButtonVisibility(false, false, true, false);
        lUi._MessageObject = GO;
        lUi._OKMessage = CallBackFunction;
        lUi.SetText(Text.GetLocalizedString(),false);
        lUi._DestroyAfterUse = true;
        UiInterface.SetExclusive(lUi, new Color(1f, 1f, 1f, 0.25f));
    }

	public static void DisplayMBMessageWithMeter(LocaleString Text, GameObject GO, string CallBackFunction)
	{
		
	}

    /// <summary>
    /// Same as DisplayMessage, but uses the portrait prefab.
    /// </summary>
    public static void DisplayMessagePortrait(LocaleString Text, GameObject GO, string CallBackFunction)
    {
        GameObject lGUIGO = (GameObject)GameObject.Instantiate((GameObject)(RsResourceManager.LoadAssetFromResources("PfUiGenericDBSmSocialP")));
        lGUIGO.name = "UiGenericDB";
        UiGenericDB lUi = lGUIGO.GetComponent<UiGenericDB>();
        lUi.SetButtonVisibility(false, false, true, false);
        lUi._MessageObject = GO;
        lUi._OKMessage = CallBackFunction;
        lUi.SetText(Text.GetLocalizedString(), false);
        lUi._DestroyAfterUse = true;
        UiInterface.SetExclusive(lUi, new Color(1f, 1f, 1f, 0.25f));
    }
    /// <summary>
    /// tex and text to overlay on the PfUiMBSocialGenericDB format
    /// </summary>
    /// <param name="Text"></param>
    /// <param name="img"></param>
    /// <param name="GO"></param>
    /// <param name="CallBackFunction"></param>
    public static void DisplayMBMessage(Texture img, LocaleString Text, GameObject GO, string CallBackFunction)
    {
        // OK-only dialog that also shows img, using the image-capable prefab.
        GameObject lGUIGO = (GameObject)GameObject.Instantiate((GameObject)(RsResourceManager.LoadAssetFromResources("PfUiMBSocialGenericDB")));
        lGUIGO.name = "UiGenericDB";
        UiGenericDB lUi = lGUIGO.GetComponent<UiGenericDB>();

        lUi.SetButtonVisibility(false, false, true, false);
        lUi._MessageObject = GO;
        lUi._OKMessage = CallBackFunction;
        lUi.SetText(Text.GetLocalizedString(), false);
        lUi._DestroyAfterUse = true;
        lUi.SetImage(img);
        UiInterface.SetExclusive(lUi, new Color(1f, 1f, 1f, 0.25f));
    }

    public static void DisplayMBMessagePortrait(Texture img, LocaleString Text, GameObject GO, string CallBackFunction)
    {
        GameObject lGUIGO = (GameObject)GameObject.Instantiate((GameObject)(RsResourceManager.LoadAssetFromResources("PfUiMBSocialGenericDB")));
        lGUIGO.name = "UiGenericDB";
        UiGenericDB lUi = lGUIGO.GetComponent<UiGenericDB>();
		// Portrait layout reuses the landscape image prefab and overrides its position and
		// reference resolution to 768 by 1024.
		lUi._Pos.x = -136;
		lUi._Pos.y = 132;
		lUi._ScreenHorRes = 768;
		lUi._ScreenVerRes = 1024;
        lUi.SetButtonVisibility(false, false, true, false);
        lUi._MessageObject = GO;
        lUi._OKMessage = CallBackFunction;
        lUi.SetText(Text.GetLocalizedString(), false);
        lUi._DestroyAfterUse = true;
        lUi.SetImage(img);
        UiInterface.SetExclusive(lUi, new Color(1f, 1f, 1f, 0.25f));
    }

	public static void DisplayMBMessageWithMeter(Texture img, LocaleString Text, GameObject GO, string CallBackFunction)
	{
		
	}

    #region TWO. THREE BUTTON MESSAGE BOX

    /// <summary>
    /// WRITTEN FOR FIVE SMPRT
    /// 
    /// In this method one object( Game Object : msgObject) send the message to another object(Message GameObject)
    /// Message GameObject and Game Object are two different object
    /// 
    /// Game Object :- The UIGenericDB want to access  the data from own game object
    /// Message GameObject :- Send the data to the UIGenericDB game object
    /// 
    /// </summary>
    /// <param name="img">img</param>
    /// <param name="Text">Text To be Dipslay</param>
    /// <param name="yesTxt">Text For yes button</param>
    /// <param name="noTxt">Text For No button</param>
    /// <param name="yesCallback">functions name of yes button</param>
    /// <param name="noCallback">functions name of no button</param>
    /// <param name="GO">gameobject(Message GameObject : game object which have functions)</param>
	public static void DisplayMBMessage(Texture img,LocaleString Text, string yesTxt,string noTxt, string yesCallback, string noCallback, GameObject GO)
	{
		bool yesBtnActive = true;
		bool noBtnActive = true;
		// Only an exact empty string hides a button; a null label is not equal to string.Empty, so
		// that button stays visible.
		if(yesTxt == string.Empty)
			yesBtnActive = false;
		if(noTxt == string.Empty)
			noBtnActive = false;
		
        GameObject lGUIGO = (GameObject)GameObject.Instantiate((GameObject)(RsResourceManager.LoadAssetFromResources("PfUiMBSocialGenericDB")));
        lGUIGO.name = "UiGenericDB";
        UiGenericDB lUi = lGUIGO.GetComponent<UiGenericDB>();
		lUi.SetButtonVisibility(yesBtnActive, noBtnActive, false, false);
        lUi._MessageObject = GO;
        lUi._YesMessage = yesCallback;
        lUi._NoMessage = noCallback;
        lUi.SetText(Text.GetLocalizedString(), false);
        lUi._DestroyAfterUse = true;
        lUi.SetImage(img);
		// Labels are written even to hidden buttons, using the names YesBtn and NoBtn inside the
		// prefab.
		lUi.SetUiItemText("YesBtn", yesTxt);
		lUi.SetUiItemText("NoBtn", noTxt);
        UiInterface.SetExclusive(lUi, new Color(1f, 1f, 1f, 0.25f));
	}

	/// <summary>
	/// Three-button version: each of Yes, No and OK is hidden when its label is empty, and each
	/// label goes to the child named YesBtn, NoBtn or OKBtn.
	/// </summary>
	public static void DisplayMBMessage(Texture img,LocaleString Text, string yesTxt,string noTxt,string okTxt, string yesCallback, string noCallback,string okCallback, GameObject GO)
	{
		bool yesBtnActive = true;
		bool noBtnActive = true;
		bool okBtnActive = true;
		if(yesTxt == string.Empty)
			yesBtnActive = false;
		if(noTxt == string.Empty)
			noBtnActive = false;
		if(okTxt == string.Empty)
			okBtnActive = false;
		
        GameObject lGUIGO = (GameObject)GameObject.Instantiate((GameObject)(RsResourceManager.LoadAssetFromResources("PfUiMBSocialGenericDB")));
        lGUIGO.name = "UiGenericDB";
        UiGenericDB lUi = lGUIGO.GetComponent<UiGenericDB>();
		lUi.SetButtonVisibility(yesBtnActive, noBtnActive, okBtnActive, false);
        lUi._MessageObject = GO;
        lUi._YesMessage = yesCallback;
        lUi._NoMessage = noCallback;
		lUi._OKMessage = okCallback;
        lUi.SetText(Text.GetLocalizedString(), false);
        lUi._DestroyAfterUse = true;
        lUi.SetImage(img);
		lUi.SetUiItemText("YesBtn", yesTxt);
		lUi.SetUiItemText("NoBtn", noTxt);
		lUi.SetUiItemText("OKBtn", okTxt);
        UiInterface.SetExclusive(lUi, new Color(1f, 1f, 1f, 0.25f));
	}
	
	#endregion

    #endregion
	
	public static void LaunchHyperBlast()
	{
		// For each listed game and each of its URLs, asks the current Android activity through JNI
		// whether that app is installed, and launches the first one found, returning at once. If
		// none launches, it falls through to opening the store page.
		OtherGames[] lDataArray = MonetizationData.GetOtherGameData();
		if(lDataArray != null)
		{
			foreach(OtherGames lData in lDataArray)
			{
				if(lData.mURLs !=null)
				{
					foreach(OtherGamesURLs lURLData in lData.mURLs)
					{
						AndroidJavaClass jc;
		   				jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
						if(jc != null)
						{
							AndroidJavaObject activityObj = jc.GetStatic<AndroidJavaObject>("currentActivity");
							if(activityObj != null)
							{
								int callReturn = activityObj.Call<int>("IsAppInstalled", lURLData.mURL);
								// Only a return of 1 counts as installed; any other value moves on
								// to the next URL.
								if(callReturn == 1)
								{
									UtDebug.Log("Calling Launch App with bundle identifier : " + lURLData.mURL);
									activityObj.Call("LaunchApp", lURLData.mURL);
									return;
								}
							}
							else
							{
								UtDebug.LogError("Could not find currentActivity.");
							}
							
						}
						else
						{
							UtDebug.LogError("Could not find MainActivity");
						}
						
					}
				}
			}
		}

		// The fallback runs only when the login UI exists and its connectivity check passes for
		// the login scene.
		if(ObjRefManager.pInstance._UiLogIn != null && ObjRefManager.pInstance._UiLogIn.CheckForConnection(ConnectivityErrorLocation.LOGIN_SCENE) == true)
			LaunchMoreApp();
	}
	
	public static void LaunchMoreApp()
	{
		// Does nothing when the default URL is null or empty; otherwise it logs the analytics
		// event before opening the URL.
		string lMoreGameURL = MonetizationData.GetDefaultGameURL();
		if(string.IsNullOrEmpty(lMoreGameURL) == false)
		{
			AnalyticAgent.LogEvent("REDIRECT_MORE_APP");
			Application.OpenURL(lMoreGameURL);
			UtDebug.Log("External game is not installed.");
		}
	}
	
    /// <summary>
    /// Format count
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>

    public static string FormatCount(int count)
    {
        // Pads to two digits only below 10: 7 gives "07", while 125 stays "125".
        string lStr = count < 10 ? "0" + count.ToString() : count.ToString();
        return lStr;
    }

    /// <summary>
    /// Format time in MM:SS:hundredths format
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string TimeFormatMS(float time)
    {
        // Truncates rather than rounds. For example, 125.5 seconds gives minutes 2, seconds 5 and
        // hundredths 50, producing "02:05:50".
        int lLtMin  = (int)(time / 60);
        int lLtSec  = (int)(time % 60);
        int lLtHundredths = (int)((time - (int)time) * 100);
        // Setting Length to 0 clears the shared builder while keeping its buffer.
        mStringBuilder.Length = 0;
		mStringBuilder.Append(FormatCount(lLtMin) + ":");
		mStringBuilder.Append(FormatCount(lLtSec) + ":");
		mStringBuilder.Append(FormatCount(lLtHundredths));
        return mStringBuilder.ToString();
    }

    /// <summary>
    /// Format time in MM:SS format
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string TimeFormat(float time)
    {
        // For example, 59.9 gives "00:59", because the seconds are truncated.
        int lLtMin = (int)(time / 60);
        int lLtSec = (int)(time % 60);
        mStringBuilder.Length = 0;
        mStringBuilder.Append(FormatCount(lLtMin) + ":");
        mStringBuilder.Append(FormatCount(lLtSec));
        return mStringBuilder.ToString();
    }

    /// <summary>
    /// Check if particles are enabled or not.
    /// </summary>
    /// <returns></returns>
    public static bool IsParticlesEnabled()
    {
		// Always returns false, so every caller takes the particles-disabled path.
		return false;
    }

    /// <summary>
    /// One Button db(Ok Button)
    /// </summary>
    /// <param name="prefabName">Prefab Name.</param>
    /// <param name="inText">In text.</param>
    /// <param name="msgObj">Message object.</param>
    /// <param name="CallBackFunction">Call back function.</param>
    public static UiGenericDBNGUI DisplayOKMessage(string prefabName, string inText, GameObject msgObj, string CallBackFunction)
    {
        GameObject lGUIGO = (GameObject)GameObject.Instantiate((GameObject)(RsResourceManager.LoadAssetFromResources(prefabName)));
        lGUIGO.name = "UiGenericDB";
        // Returns the NGUI dialog component, so callers can adjust it further after it has been
        // shown.
        UiGenericDBNGUI lUi = lGUIGO.GetComponent<UiGenericDBNGUI>();

        //Move the DialogBox out of view
        lUi.transform.position = new Vector3(0, 0, -1.0f);

        lUi.SetButtonVisibility(false, false, true, false);
        lUi._MessageObject = msgObj;
        lUi._OKMessage = CallBackFunction;
        lUi.SetText(inText, false);
        lUi._DestroyAfterUse = true;
        // Unlike the UiGenericDB helpers above, the NGUI dialogs go through KAUI.SetExclusive with
        // a grey half-transparent backdrop.
        KAUI.SetExclusive(lUi, new Color(0.5f, 0.5f, 0.5f, 0.5f));
        return lUi;
    }
    /// <summary>
    /// Two Button db(Yes,No Button)
    /// </summary>
    /// <param name="prefabName">Prefab Name.</param>
    /// <param name="inText">In text.</param>
    /// <param name="msgObj">Message object.</param>
    /// <param name="YesCallBackFunction">Yes call back function.</param>
    /// <param name="NoCallBackFunction">No call back function.</param>
    public static UiGenericDBNGUI DisplayYesNoMessage(string prefabName, string inText, GameObject msgObj, string YesCallBackFunction, string NoCallBackFunction)
    {
        GameObject lGUIGO = (GameObject)GameObject.Instantiate((GameObject)(RsResourceManager.LoadAssetFromResources(prefabName)));
        lGUIGO.name = "UiGenericDB";
        // Yes/No counterpart of DisplayOKMessage: OK is hidden, and each button sends its own
        // callback name to msgObj.
        UiGenericDBNGUI lUi = lGUIGO.GetComponent<UiGenericDBNGUI>();

        //Move the DialogBox out of view
        lUi.transform.position = new Vector3(0, 0, -1.0f);
        lUi.SetButtonVisibility(true, true, false, false);
        lUi._MessageObject = msgObj;
        lUi._YesMessage = YesCallBackFunction;
        lUi._NoMessage = NoCallBackFunction;
        lUi.SetText(inText, false);
        lUi._DestroyAfterUse = true;
        KAUI.SetExclusive(lUi, new Color(0.5f, 0.5f, 0.5f, 0.5f));
        return lUi;
    }
	
	public static KAUiGenericDB CreateKAUIGenericDB(string inAssetName, string inDBName)
	{
		// Returns null without loading anything when either name is null or empty. It only
		// instantiates and names the prefab; the caller sets buttons, text and exclusivity.
		if(	string.IsNullOrEmpty(inAssetName) ||
			string.IsNullOrEmpty(inDBName) )
			return null;
		
		GameObject _GUIGo = (GameObject)GameObject.Instantiate( (GameObject)RsResourceManager.LoadAssetFromResources(inAssetName) );
        _GUIGo.name = inDBName;
        KAUiGenericDB _Ui   = _GUIGo.GetComponent<KAUiGenericDB>();
		return _Ui;
	}
	
	public static KAUiGenericDB DisplayGenericDB( string inPrefabName, string inText, string inTitle,
													GameObject inMsgObj,
													string inYesMessage, string inNoMessage, string inOkMessage, string inCloseMessage,
													bool inDestroyOnClick = false )
	{
		// The prefab name doubles as the object name. A null result from CreateKAUIGenericDB means
		// no dialog is shown and null is returned.
		KAUiGenericDB _Ui = GameUtilities.CreateKAUIGenericDB(inPrefabName, inPrefabName);
		
		if( _Ui != null )
		{
			// Each button is visible exactly when its callback name is non-empty, so supplying a
			// handler is what enables its button.
			_Ui.SetButtonVisibility( string.IsNullOrEmpty(inYesMessage) == false,
											string.IsNullOrEmpty(inNoMessage) == false,
											string.IsNullOrEmpty(inOkMessage) == false,
											string.IsNullOrEmpty(inCloseMessage) == false );
			
			_Ui.SetText(inText, false);
			_Ui.SetHeader(inTitle);
			
			_Ui._MessageObject		= inMsgObj;
			_Ui._YesMessage 		= inYesMessage;
			_Ui._NoMessage			= inNoMessage;
			_Ui._OKMessage			= inOkMessage;
			_Ui._CloseMessage		= inCloseMessage;
			// Defaults to false, unlike the other helpers here, which always set _DestroyAfterUse
			// to true.
			_Ui._DestroyAfterUse	= inDestroyOnClick;
			KAUI.SetExclusive(_Ui, new Color(0.5f,0.5f,0.5f,0.5f));
		}
		
		return _Ui;
	}
}
