using System;
using System.Collections;
using UnityEngine;

public class LoginManager : MonoBehaviour
{
	private const string 		REMEMBER_USERINFO					= "REMEMBER_USERINFO";
	private const string 		USER_REGISTERED_ON_DEVICE			= "USER_REGISTERED_ON_DEVICE";
	private const string		IS_GUEST_ACCOUNT_SYNCED				= "IS_GUEST_ACCOUNT_SYNCED";
	
	private const string 		REM_USER_NAME 						= "REM_USER_NAME";
	private const string 		REM_PASSWORD 						= "REM_PASSWORD"; 
	private const string 		REM_CHILD_NAME						= "REM_CHILD_NAME";
	
	private const string		IS_PLAYER_LOGGEDIN_BEFORE_APP_QUIT 	= "IS_PLAYER_LOGGEDIN_BEFORE_APP_QUIT";
	
	private ErrorType 			mError;
	private bool  				mIsProductVersionCheckDone	= false;
	private ParentLoginInfo 	mParentInfo			= null;
	private bool				mIsLoggedIn			= false;
	private GameObject			mMessageObject		= null;
	private static bool 		mIsGuestUser		= false;
	private bool 				mHasUserPerformedLogout = false;
	private string				mLocale				= "en-US";
	
	private string				mMacAddress			= "KAI_MAC_03";
	
	private string				mProductNameiOS 	= "Madagascar ABC Book iOS";
	private string				mProductNameAmazon 	= "Madagascar ABC Book Amazon";
	private string				mProductNameNOOK 	= "Madagascar ABC Book NOOK";
	private string				mProductNameGoogle 	= "Madagascar ABC Book Google";
	private string				mProductNameNabi 	= "Madagascar ABC Book Nabi";
	private string 				mProductName		= "Madagascar ABC Book";
	
	private string				mUserName 			= string.Empty;
	private string 				mPassword 			= string.Empty;
	private string 				mStoredUserName		= string.Empty;
	
	public int					_PlayAsGuestCount				= 0;
	public bool					_IsPlayAsGuestChecked			= false;
	
	public int					_MinParentAge			= 13;
	public int					_MaxNumChild			= 6;
	public int					_MaxNameChar			= 30;
	
	public bool					_IsUnauthorizedUser		= false;
	
	public int					_MaxTimesPlayerCanPlayAsGuest = 3;
	
	private bool				mIsUpdatedUserInfo			= false;
	
	private static LoginManager	mInstance			= null;
	
	private string				mChildID			= string.Empty;
	private string				mParentEmailID		= string.Empty;
	
	public bool pIsParentLoggedIn
	{
		get { return mParentInfo == null ? false : true; }	
	}
	
	public bool	pHasUserPerformedLogout
	{
		set { mHasUserPerformedLogout = value; }
		get { return mHasUserPerformedLogout; }
	}
	
	public string	pmParentEmailID
	{
		set { mParentEmailID = value; }
		get { return mParentEmailID; }
	}
	
	public string	pChildID
	{
		set { mChildID = value; }
		get { return mChildID; }
	}
	
	public bool pIsLoggedIn 
	{
		set{ mIsLoggedIn = value; }
		get{ return mIsLoggedIn; }
	}
	
	public bool	pIsGuestUser
	{
		get { return mIsGuestUser; }
		set { mIsGuestUser = value; }
	}
	
	public string pProductName
	{
		get{ return mProductName; } 
	}
	
	public string pMacAddress
	{
		get{ return mMacAddress; }
	}
	
	public ErrorType pError 
	{
		get{ return mError; }
	}
	
	public bool	pIsProductVersionCheckDone
	{
		set { mIsProductVersionCheckDone = value; } 
		get { return mIsProductVersionCheckDone; }
	}
	
	public string	pStoredUserName
	{
		set { mStoredUserName = value; } 
		get { return mStoredUserName; }
	}
	
	public static LoginManager pInstance
	{
		get{ return mInstance; }
	}
	
	public string		pUserName
	{
		set { mUserName = value; }
		get { return mUserName; }
	}
	
	public string		pPassword
	{
		set { mPassword = value; }
		get { return mPassword; }
	}
	
	public ParentLoginInfo pParentInfo
	{
		get { return mParentInfo; }
		set { mParentInfo = value; }
	}

	void Awake()
	{
		mInstance = this;
		UtDebug.Log("LoginManager Added PlayHaven");
		PlayHavenWrapper.pInstance.RegisterMsgObject(gameObject);
		InitGameSettings();
	}
	
	void Start()
	{
		mInstance = this;
		pHasUserPerformedLogout = false;
		DontDestroyOnLoad(gameObject);
		
		if(PlayerPrefs.GetInt("PLAY_AS_GUEST_COUNT") >= _MaxTimesPlayerCanPlayAsGuest)
		{
			_IsPlayAsGuestChecked = false;
			_PlayAsGuestCount = 0;
			PlayerPrefs.SetInt("IS_PLAY_AS_GUEST_CHECKED",0);
			PlayerPrefs.SetInt("PLAY_AS_GUEST_COUNT",0);
			PlayerPrefs.Save();
		}
		else
		{
			_IsPlayAsGuestChecked = PlayerPrefs.GetInt("IS_PLAY_AS_GUEST_CHECKED") == 1 ? true : false;
			_PlayAsGuestCount = PlayerPrefs.GetInt("PLAY_AS_GUEST_COUNT");
		}
	}
	
	public string	pLocale
	{
		get { return mLocale; }
	}

	public void InitGameSettings()
	{		
		TouchScreenKeyboard.hideInput = false;
		Application.targetFrameRate = 60;
		
		ProductConfig.Init();
		ProductData.Destroy();
		LocaleData.Destroy();
		AvAvatar.Destroy();
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			mLocale = UtUtilities.GetLocaleLanguage();
		}
		
		mMacAddress = GetUniqueId(); 
		
		UtDebug.Log("Locale string : " + mLocale); 
		
		if(WsWebService.pTokenStatus != ApiTokenStatus.AUTHORIZED)
		{
			WsWebService.pTokenStatus = ApiTokenStatus.AUTHORIZED;				
		}
		
		if(WsWebService.pIsGameRelaunching)
		{
			WsWebService.pIsGameRelaunching = false;	
		}
		
		#if UNITY_IPHONE
		mProductName = mProductNameiOS;
		#elif UNITY_ANDROID
		mProductName = mProductNameGoogle;
		#elif UNITY_XBOX360
		mProductName = mProductNameAmazon;
		#endif
		
		Application.targetFrameRate = 300;

	}
	
	public bool CheckRememberMeStatus()
	{
		bool isRemember = false;
		if(!PlayerPrefs.HasKey(REMEMBER_USERINFO))
		{
			PlayerPrefs.SetInt(REMEMBER_USERINFO,1);
			PlayerPrefs.Save();
			isRemember = true;
		}
		else if(PlayerPrefs.GetInt(REMEMBER_USERINFO) == 1)
			isRemember = true;
		else if(PlayerPrefs.GetInt(REMEMBER_USERINFO) == 0)
			isRemember = false;
	
		return isRemember;
	}
	
	private string GetUniqueId()
	{
		string uniqueDeviceId = TripleDES.EncryptUnicode(ProductConfig.pApiKey + UtUtilities.GetUniqueID(), ProductConfig.pSecret);
		return uniqueDeviceId;
	}

	public bool CheckUserRegisteredOnDeviceStatus()
	{
		bool isRegistered = false;
		if(PlayerPrefs.HasKey(USER_REGISTERED_ON_DEVICE))
		{
			if(PlayerPrefs.GetInt(USER_REGISTERED_ON_DEVICE) == 1)
			{
				isRegistered = true;
			}
		}
		return isRegistered;
	}
	
	public bool CheckGuestAccountSynchedStatus()
	{
		bool isGuestSynched = false;
		
		if(PlayerPrefs.HasKey(IS_GUEST_ACCOUNT_SYNCED))
		{
			if(PlayerPrefs.GetInt(IS_GUEST_ACCOUNT_SYNCED) == 1)
			{
				isGuestSynched = true;
			}
		}
		
		return isGuestSynched;
	}

	public bool IsUserInfoSaved()
	{
		bool isUserInfoSaved = false;
		
		if(PlayerPrefs.HasKey(REM_USER_NAME))
		{
			isUserInfoSaved = true;
			
			mUserName = TripleDES.DecryptUnicode(PlayerPrefs.GetString(REM_USER_NAME), ProductConfig.pSecret);
			mPassword = TripleDES.DecryptUnicode(PlayerPrefs.GetString(REM_PASSWORD), ProductConfig.pSecret);
			
			LoginManager.pInstance.pStoredUserName = mUserName;
		}
		
		return isUserInfoSaved;
	}
	
	public void LogOffParent(GameObject messageObject)
	{
		mMessageObject = messageObject;
		WsWebService.LogOffParent(new WsServiceEventHandler(UiLoginServiceLoginEventHandler),null);
	}
	
	public void LoginParent(string username, string password, string childUserID, string locale, object inUserData, GameObject messageObject)
	{
		mMessageObject = messageObject;
		WsWebService.LoginParent(username, password, childUserID, locale, new WsServiceEventHandler(UiLoginServiceLoginEventHandler), null);	
	}
	
	public void LoginGuest(string appName, string playerName, GameObject messageObject)
	{
		mMessageObject = messageObject;
		WsWebService.LoginGuest(appName, playerName, pLocale, new WsServiceEventHandler(UiLoginServiceLoginEventHandler), null);	
	}
	
	public void OnChildLoginDone(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData, GameObject messageObject)
	{
		mMessageObject = messageObject;
		UiLoginServiceLoginEventHandler(inType,inEvent,inProgress,inObject,inUserData);
	}
	
	public void OnUiChildLoginDone(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData, GameObject messageObject)
	{
		mMessageObject = messageObject;
		UIChildLoginServiceEventHandler(inType,inEvent,inProgress,inObject,inUserData);
	}
	
	public void DeleteUserCredentials(bool isDelete = false)
	{
		if(isDelete)
		{
			PlayerPrefs.DeleteKey(REM_USER_NAME);
			PlayerPrefs.DeleteKey(REM_PASSWORD);
			PlayerPrefs.DeleteKey(REMEMBER_USERINFO);
			PlayerPrefs.Save();
		}
		else if(PlayerPrefs.HasKey(REM_USER_NAME))
		{
			PlayerPrefs.SetString(REM_USER_NAME,string.Empty);
			PlayerPrefs.SetString(REM_PASSWORD,string.Empty);
			PlayerPrefs.Save();
		}
	}
	
	public void SetRememberMeInfo(int needToRemember)
	{
		PlayerPrefs.SetInt(REMEMBER_USERINFO,needToRemember);	
	}
	
	public int GetRememberMeInfo()
	{
		return PlayerPrefs.GetInt(REMEMBER_USERINFO);
	}
	
	public void CheckProductVersion(GameObject messageObject)
	{
		mMessageObject = messageObject;
	}
	
	public bool ShouldProductMustUpgrade()
	{
		return (mError == ErrorType.MUST_UPGRADE);
	}
	
	public void SaveUserCredentials()
	{
		mStoredUserName = mUserName;
		PlayerPrefs.SetString(REM_USER_NAME,TripleDES.EncryptUnicode(mUserName,ProductConfig.pSecret));
		PlayerPrefs.SetString(REM_PASSWORD,TripleDES.EncryptUnicode(mPassword,ProductConfig.pSecret));
		PlayerPrefs.Save();
	}
	
	public void OpenURL(string urlLink)
	{
		Application.OpenURL(urlLink);
	}
	
	public void SaveCurrentChildName(string userID)
	{
		mChildID = userID;
		string childName = mParentEmailID + ">" + userID;
		PlayerPrefs.SetString(REM_CHILD_NAME,childName);
		PlayerPrefs.Save();
	}
	
	public string GetLastPlayedChildName()
	{
		string lastPlayedChildName = string.Empty;
		if(PlayerPrefs.HasKey(REM_CHILD_NAME))
		{
			lastPlayedChildName = PlayerPrefs.GetString(REM_CHILD_NAME);
		}
		string[] emailAndName = lastPlayedChildName.Split('>');
		if(emailAndName.Length == 2 && emailAndName[0] == mParentEmailID)
		{
			return emailAndName[1];
		}
		return string.Empty;
	}
	
	public void LoginChild(string parentToken, string childUserID, string locale, object inUserData, GameObject messageObject)
	{
		mMessageObject = messageObject;
		WsWebService.LoginChild(parentToken, childUserID, locale, new WsServiceEventHandler(UIChildLoginServiceEventHandler), inUserData);	
	}
	
	public void SetGameCurrency(Int32 amount, object inUserData, GameObject messageObject)
	{
		mMessageObject = messageObject;
		WsWebService.SetGameCurrency(amount, new WsServiceEventHandler(SetGameCurrencyServiceEventHandler), null);
	}
	
	public void RecoverPassword(string email, object inUserData, GameObject messageObject)
	{
		mMessageObject = messageObject;
		WsWebService.RecoverPassword(email, new WsServiceEventHandler(RecoverPasswordServiceEventHandler), null);
	}
	
	public void RegisterChild(string appName, string parentApiToken, string childName, int day, int month, int year, string gender, object inUserData, GameObject messageObject)
	{
		mMessageObject = messageObject;
		WsWebService.RegisterChild(appName, parentApiToken, childName, day, month, year, gender, new WsServiceEventHandler(UIAddChildOnRegisterDone), null);
	}
	
	public void AuthenticateUser(string username, string password, object inUserData, GameObject messageObject)
	{
		mMessageObject = messageObject;
		WsWebService.AuthenticateUser(username, password, new WsServiceEventHandler(UIRegisterServiceLoginEventHandler), null);
	}
	
	public void RegisterParent(string appName, string email, string password, string childName, string culture, object inUserData, GameObject messageObject)
	{
		mMessageObject = messageObject;
		WsWebService.RegisterParent(appName, email, password, childName, culture, new WsServiceEventHandler(OnRegisterDone), null);
	}
	
	public void UiLoginServiceLoginEventHandler(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData)
	{
		ArrayList returnArray = new ArrayList();
		returnArray.Add(inType);
		returnArray.Add(inEvent);
		returnArray.Add(inProgress);
		returnArray.Add(inObject);
		returnArray.Add(inUserData);

		switch (inType)
		{
		case WsServiceType.LOGIN_PARENT:
			switch (inEvent)
			{
			case WsServiceEvent.COMPLETE:
				mParentInfo = (ParentLoginInfo)inObject;
				if(mMessageObject != null)
				{
					if(mMessageObject != null)
					{
						mMessageObject.SendMessage("OnServiceEvent_LoginParent_Complete",returnArray,SendMessageOptions.DontRequireReceiver);
					}
				}
				break;
			case WsServiceEvent.ERROR:
			
				if(mMessageObject != null)
				{
					mMessageObject.SendMessage("OnServiceEvent_LoginParent_Error",returnArray,SendMessageOptions.DontRequireReceiver);
				}
				break;
			}
			break;
		
		case WsServiceType.LOGIN_GUEST:
			switch (inEvent)
			{
			case WsServiceEvent.COMPLETE:
				mParentInfo = (ParentLoginInfo)inObject;
				if(mMessageObject != null)
				{
					mMessageObject.SendMessage("OnServiceEvent_LoginGuest_Complete",returnArray,SendMessageOptions.DontRequireReceiver);
				}
				break;
			case WsServiceEvent.ERROR:
				if(mMessageObject != null)
				{
					mMessageObject.SendMessage("OnServiceEvent_LoginGuest_Error",returnArray,SendMessageOptions.DontRequireReceiver);
				}
				break;
			}
			break;
		
		case WsServiceType.LOGOFF_PARENT:
			
			switch (inEvent)
			{
			case WsServiceEvent.COMPLETE:
				if(mMessageObject != null)
				{
					mMessageObject.SendMessage("OnServiceEvent_LogoffParent_Complete",returnArray,SendMessageOptions.DontRequireReceiver);
				}
				
				if(inObject!=null)
				{
					GUI.enabled = true;
				}
				break;
			case WsServiceEvent.ERROR:
				if(mMessageObject != null)
				{
					mMessageObject.SendMessage("OnServiceEvent_LogoffParent_Error",returnArray,SendMessageOptions.DontRequireReceiver);
				}
				GUI.enabled = true;
				break;
			}
			break;

		case WsServiceType.SET_PARENT_IMMEDIATE_PLAY_CHILD:
			if(inEvent == WsServiceEvent.COMPLETE)
			{
				if(mMessageObject != null)
				{
					mMessageObject.SendMessage("OnServiceEvent_GetFriendCode_Complete",returnArray,SendMessageOptions.DontRequireReceiver);
				}
			}
			break;		
		}
	}
	
	public void UiLoginServiceEventHandler(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData)
	{
		switch(inType)
		{
		case WsServiceType.CHECK_PRODUCT_VERSION :
			{
				switch (inEvent)
				{
				case WsServiceEvent.COMPLETE:
		
						VersionStatus versionStatus = (VersionStatus)((int)inObject);
						
		                if (versionStatus == VersionStatus.MUST_UPGRADE)
						{
							if(mMessageObject != null)
							{
								mMessageObject.SendMessage("ShowProductMustUpgradeDialog");
							}
						
							mError = ErrorType.MUST_UPGRADE;
		                }
						else if (versionStatus == VersionStatus.UPGRADE_RECOMMENDED)
						{
			                mError = ErrorType.UPGRADE_RECOMMENDED;
						
							if(mMessageObject != null)
							{
								mMessageObject.SendMessage("ShowProductUpgradeRecommendedDialog");
							}
		                }
					break;
				case WsServiceEvent.ERROR:
					mIsProductVersionCheckDone = false;
					break;
				}
			}
			break;
		}
	}
	
	
	public void UIChildLoginServiceEventHandler(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData)
	{
		string userName = (string)inUserData;
		
		switch (inType)
		{
		case WsServiceType.LOGIN_CHILD :
			{
				switch (inEvent)
				{
				case WsServiceEvent.COMPLETE :
					if(inObject != null)
					{
						string childCredentialToken = (string)inObject;
						if(childCredentialToken != string.Empty)
						{
							ProductConfig.pToken = (string)inObject;
							WsWebService.SetToken(ProductConfig.pToken);
							
							WsWebService.GetUserInfoByApiToken(new WsServiceEventHandler(UserInfo.WsGetEventHandler), null);
							WsWebService.GetAvatarByUserID(userName, new WsServiceEventHandler(UIChildLoginServiceEventHandler), userName);
							
							CommonInventoryData.Init();
							
							UtUtilities.ShowExclusiveLoadingGear(false);
							mIsLoggedIn = true;
							mIsUpdatedUserInfo = false;
							
							if(mMessageObject != null)
							{
								mMessageObject.SendMessage("OnServiceEvent_LoginChild_Complete",childCredentialToken,SendMessageOptions.DontRequireReceiver);
							}
						}
						else
						{
							if(mMessageObject != null)
							{
								mMessageObject.SendMessage("OnServiceEvent_LoginChild_Error",SendMessageOptions.DontRequireReceiver);
							}
						}
					}
					else
					{
						if(mMessageObject != null)
						{
							mMessageObject.SendMessage("OnServiceEvent_LoginChild_Error",SendMessageOptions.DontRequireReceiver);
						}
					}
					break;
				case WsServiceEvent.ERROR :
					if(mMessageObject != null)
					{
						mMessageObject.SendMessage("OnServiceEvent_LoginChild_Error",SendMessageOptions.DontRequireReceiver);
					}
					break;
				}
			}
			break;	
			
		case WsServiceType.SET_PARENT_IMMEDIATE_PLAY_CHILD:
			if(inEvent == WsServiceEvent.COMPLETE)
			{
				if(mMessageObject != null)
				{
					mMessageObject.SendMessage("OnServiceEvent_GetFriendCode_Complete",null,SendMessageOptions.DontRequireReceiver);
				}
			}
			break;	

		case WsServiceType.GET_AVATAR:
			{
				switch (inEvent)
				{
				case WsServiceEvent.COMPLETE :
					if(inObject != null)
					{
						if(mMessageObject != null)
						{
							mMessageObject.SendMessage("OnServiceEvent_GetAvatarByUserID_Complete",inObject,SendMessageOptions.DontRequireReceiver);
						}
					}
					else
					{
						if(mMessageObject != null)
						{
							UtUtilities.ShowExclusiveLoadingGear(false);
							mMessageObject.SendMessage("OnServiceEvent_GetAvatarByUserID_Complete",null,SendMessageOptions.DontRequireReceiver);
						}
						
						AvatarData newAvatarData = 	AvatarData.CreateDefault();
						WsWebService.SetAvatarData(newAvatarData, new WsServiceEventHandler(UIChildLoginServiceEventHandler), inUserData);
					}
					break;
				case WsServiceEvent.ERROR :
					if(mMessageObject != null)
					{
						UtUtilities.ShowExclusiveLoadingGear(false);
						mMessageObject.SendMessage("OnServiceEvent_GetAvatarByUserID_Error",null,SendMessageOptions.DontRequireReceiver);
					}
					break;
				}
			}
			break;
		case WsServiceType.SET_AVATAR:
			{
				switch(inEvent)
				{
				case WsServiceEvent.COMPLETE :
					if(mMessageObject != null)
					{
						UtUtilities.ShowExclusiveLoadingGear(false);
						mMessageObject.SendMessage("OnServiceEvent_SetAvatar_Complete",null,SendMessageOptions.DontRequireReceiver);
					}
					
					WsWebService.GetAvatarByUserID(userName, new WsServiceEventHandler(UIChildLoginServiceEventHandler), userName);
					break;
				}
			}
			break;
		}
		
	}
	
	public void OnRegisterDone(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData)
	{
		switch (inType)
		{
			case WsServiceType.REGISTER_PARENT:
			{
				switch (inEvent)
				{
				case WsServiceEvent.COMPLETE:
					if(inObject != null)
					{
						if(mMessageObject != null)
						{
							mMessageObject.SendMessage("OnServiceEvent_RegisterParent_Complete",inObject,SendMessageOptions.DontRequireReceiver);
						}
					}
					else
					{
						if(mMessageObject != null)
						{
							mMessageObject.SendMessage("OnServiceEvent_RegisterParent_Complete",null,SendMessageOptions.DontRequireReceiver);
						}
					}
					break;
				case WsServiceEvent.ERROR:
					if(mMessageObject != null)
					{
						mMessageObject.SendMessage("OnServiceEvent_RegisterParent_Error",null,SendMessageOptions.DontRequireReceiver);
					}
					break;
				}
			}
			break;
		}
	}
	
	public void UIRegisterServiceLoginEventHandler(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData)
	{

		switch (inType)
		{
		case WsServiceType.AUTHENTICATE_USER:
			{
				switch (inEvent)
				{
				case WsServiceEvent.COMPLETE:
					if(inObject != null)
					{
						if(mMessageObject != null)
						{
							mMessageObject.SendMessage("OnServiceEvent_AuthenticateUser_Complete",inObject,SendMessageOptions.DontRequireReceiver);
						}
					}
					break;
				case WsServiceEvent.ERROR:
					
					if(mMessageObject != null)
					{
						mMessageObject.SendMessage("OnServiceEvent_AuthenticateUser_Error",inObject,SendMessageOptions.DontRequireReceiver);
					}
					break;
				}
			}
			break;
		}
	}
	
	public void UIAddChildOnRegisterDone(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData)
	{
		switch (inType)
		{
		case WsServiceType.AUTHENTICATE:
		case WsServiceType.REGISTER_CHILD:
			{
				switch (inEvent)
				{
				case WsServiceEvent.COMPLETE:
					if(mMessageObject != null)
					{
						ArrayList arr = new ArrayList();
						arr.Add(inObject);
						arr.Add(inType);
						
						if(mMessageObject != null)
						{
							mMessageObject.SendMessage("OnServiceEvent_RegisterChild_Complete",arr,SendMessageOptions.DontRequireReceiver);
						}
					}
					break;
				case WsServiceEvent.ERROR:
					if(mMessageObject != null)
					{
						mMessageObject.SendMessage("OnServiceEvent_RegisterChild_Error",null,SendMessageOptions.DontRequireReceiver);
					}
					break;
				}
			}
			break;
		}
	}
	
	public void RecoverPasswordServiceEventHandler(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData)
	{
		
		switch (inType)
		{
		case WsServiceType.RECOVER_PASSWORD:
			switch (inEvent)
			{
			case WsServiceEvent.COMPLETE:
				if(inObject != null)
				{
					if(mMessageObject != null)
					{
						mMessageObject.SendMessage("OnServiceEvent_RecoverPassword_Complete",inObject,SendMessageOptions.DontRequireReceiver);
					}
				}
				break;
			}
			break;
		}
	}
	
	
	private void SetGameCurrencyServiceEventHandler(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData)
	{
		if(inEvent != WsServiceEvent.COMPLETE && inEvent != WsServiceEvent.ERROR)
		{
			return;
		}
		
		switch(inType)
		{
		case WsServiceType.SET_GAME_CURRENCY:
			switch (inEvent)
   			{
			case WsServiceEvent.COMPLETE:
				if(mMessageObject != null)
				{
					mMessageObject.SendMessage("OnServiceEvent_SetGameCurrency_Complete",inObject,SendMessageOptions.DontRequireReceiver);
				}
				break;
			case WsServiceEvent.ERROR:
				if(mMessageObject != null)
				{
					mMessageObject.SendMessage("OnServiceEvent_SetGameCurrency_Error",inObject,SendMessageOptions.DontRequireReceiver);
				}
				break;
			}
			break;
		}
	}
	
	void OnApplicationQuit()
	{

	}

	public bool HasUserLoggedInBeforeAppQuit()
	{
		return PlayerPrefs.GetInt(IS_PLAYER_LOGGEDIN_BEFORE_APP_QUIT) == 1;
	}
	
	void OnApplicationPause( bool pauseStatus )
	{
	}
	
	void OnApplicationFocus(bool focusStatus)
	{
	}
	
	void Update()
	{
		if(UserInfo.pIsReady && !mIsUpdatedUserInfo)
		{
			mIsUpdatedUserInfo = true;
			
			GameSettings.pInstance.LoadPairData();
			
			pInstance.RewardParentForFirstLogin();
			
			ObjRefManager.pInstance._KAUiParents.UpdatedCreditsEarned();
		}
	}
	
	public void RewardParentForFirstLogin()
	{
		UtDebug.Log("RewardParentForFirstLogin");
		
		if(pParentInfo != null && pUserName != null && PlayerPrefs.GetInt(pUserName + "REG_PARENT") == 1 && !IsRegBonusRewarded())
		{
			UtDebug.Log("IsRegBonusRewarded");
			
			AdManager.pInstance.ShowAd(AdEventType.TYPE_ON_REWARD_REG_PARENT,AdOption.TYPE_FORCE_LOAD);
		}
	}
	
	private bool IsRegBonusRewarded()
	{
		if(UserInfo.pInstance != null && PlayerPrefs.GetInt(UserInfo.pInstance.UserID + "REG_BONUS") != 1)
		{
			return false;
		}
		
		return true;
	}
	
	public void OnRewardGiven()
	{
		if(UserInfo.pInstance != null)
		{
			UtDebug.Log("OnRewardGiven LoginManager");
			
			PlayerPrefs.SetInt(UserInfo.pInstance.UserID + "REG_BONUS",1);
			PlayerPrefs.Save();
			
			GameSettings.pInstance.AddCoins(500);
		}
	}
}
