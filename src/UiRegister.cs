/*
 * Runs the parent registration panel. Update enables the register button only while email,
 * password and player name are all non-empty. A click checks connectivity and validates the
 * fields, then calls LoginManager.RegisterParent with this object as the receiver. The
 * OnServiceEvent_ handlers take the results: success stores flags and credentials and then logs
 * the parent in, a duplicate email becomes an authenticate-then-login attempt, and other statuses
 * show an error dialog. The SetState override mirrors every state change to the shared
 * register/login panel.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public class UiRegister : KAUI
{
	KAWidget mTxtEmail		= null;
	KAWidget mTxtPassword	= null;
	KAWidget mTxtPlayerName	= null;
	KAWidget mBtnWhyRegister = null;
	KAUiGenericDB mUiGenericDB = null;
	KAWidget mBtnRegister = null;
	string 		  mPlayerName	= null;

	public int _PasswordMaxCharCount = 20;
	#region Register Panel

	/// <summary>
	/// Registers in ObjRefManager during Awake, so other panels can reach it before any Start runs.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		ObjRefManager.pInstance._UiRegister = this;
	}

	/// <summary>
	/// The password limit comes from the inspector field and the name limit from LoginManager. The
	/// button starts disabled until Update sees all three fields filled.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		mTxtEmail = FindItem("TxtEmail");
		mTxtPassword = FindItem("TxtPassword");
		mTxtPlayerName = FindItem("TxtPlayerName");
		mBtnWhyRegister = FindItem("BtnWhyRegister");
		mBtnRegister = FindItem("BtnRegister");
		mBtnRegister.SetState(KAUIState.DISABLED);
		
		((KAEditBox)mTxtPassword)._MaxCharacterCount = _PasswordMaxCharCount;
		((KAEditBox)mTxtPlayerName)._MaxCharacterCount = LoginManager.pInstance._MaxNameChar;
		reset();
	}
	protected override void Update()
	{
		if(((KAEditBox)mTxtEmail).GetText().Length > 0 && ((KAEditBox)mTxtPassword).GetText().Length > 0 
				&& ((KAEditBox)mTxtPlayerName).GetText().Length > 0)
		{
			// State is set only on a transition, not on every frame.
			if(mBtnRegister.GetState() != KAUIState.INTERACTIVE)
				mBtnRegister.SetState(KAUIState.INTERACTIVE);
		}
		else if(mBtnRegister.GetState() != KAUIState.DISABLED)
			mBtnRegister.SetState(KAUIState.DISABLED);	
	}
	/// <summary>
	/// The null checks let reset run before Start has looked up the fields.
	/// </summary>
	public void reset()
	{
		if (mTxtEmail != null)
		{
			((KAEditBox)mTxtEmail).SetText(string.Empty);
		}
		if (mTxtPassword != null)
		{
			((KAEditBox)mTxtPassword).SetText(string.Empty);
		}
		
		if (mTxtPlayerName != null)
		{
			((KAEditBox)mTxtPlayerName).SetText(string.Empty);
		}		
	}
	public override void OnClick( KAWidget inItem )
	{
		base.OnClick(inItem);
		string name = inItem.name;
		if (name == "BtnRegister")
		{
			if (ObjRefManager.pInstance._UiLogIn.CheckForConnection(ConnectivityErrorLocation.LOGIN_SCENE))
			{
				// Both panels stay disabled after a failed check; the error dialog targets this
				// object, and OnDBClose sets them back to interactive.
				SetState (KAUIState.DISABLED);
				ObjRefManager.pInstance._UIRegisterLoginPanel.SetState (KAUIState.DISABLED);
				string userName = mTxtEmail.GetText();
				if (string.IsNullOrEmpty(userName) || !(userName.IsValidEmail()))
				{
					UiLogIn.ShowDB(UiLogIn.GetStrings()._InvalidEmail.GetLocalizedString(), gameObject);
					return;
				}

				string password = mTxtPassword.GetText();
				// At least 6 characters are needed: "abc12" fails and "abc123" passes. Spaces
				// count.
				if (password == null || password.Length < 6)
				{
					UiLogIn.ShowDB(UiLogIn.GetStrings()._InvalidPasswordLength.GetLocalizedString(), gameObject);
					return;
				}

				// The name is trimmed first, so " ab_1 " becomes "ab_1" and passes.
				mPlayerName = mTxtPlayerName.GetText().Trim();
				if (!IsValidPlayerName(mPlayerName))
				{
					UiLogIn.ShowDB(UiLogIn.GetStrings()._InvalidFirstName.GetLocalizedString(), gameObject);
					return;
				}
			

				UtUtilities.ShowExclusiveLoadingGear (true);
				LoginManager.pInstance.RegisterParent (LoginManager.pInstance.pProductName, userName, password, mPlayerName, LoginManager.pInstance.pLocale,null, gameObject);
			}
		}
		else if (inItem == mBtnWhyRegister)
		{
			ShowWhyRegisterDialog();
		}

	}
	/// <summary>
	/// Every state change, including calls made inside this class, is copied to the shared
	/// register/login panel.
	/// </summary>
	public override void SetState( KAUIState inState )
	{
		base.SetState(inState);
		ObjRefManager.pInstance._UIRegisterLoginPanel.SetState(inState);
	}
	/// <summary>
	/// Shows the explanation dialog exclusively over a dark backdrop and makes this panel
	/// non-interactive. Both the OK and the close message name OnWhyRegisterDialogClose.
	/// </summary>
	public void ShowWhyRegisterDialog()
	{
		GameObject goDialog = (GameObject)Instantiate(RsResourceManager.LoadAssetFromResources("PfUiGenericDBReg"));
		goDialog.name = "PfUiGenericDBReg";
		mUiGenericDB = goDialog.GetComponent<KAUiGenericDB>();
		KAUI.SetExclusive(mUiGenericDB,new Color(0f,0f,0f,0.75f));
		mUiGenericDB.SetButtonVisibility(false,false,true,true);
		mUiGenericDB._MessageObject = gameObject;
		mUiGenericDB._OKMessage = "OnWhyRegisterDialogClose";
		mUiGenericDB._CloseMessage = "OnWhyRegisterDialogClose";
		mUiGenericDB.SetText(UiLogIn.GetStrings()._WhyToRegister.GetLocalizedString(),false);
		mUiGenericDB.SetHeader(UiLogIn.GetStrings()._WhyRegisterHeader.GetLocalizedString());
		SetState(KAUIState.NOT_INTERACTIVE);
	}
	/// <summary>
	/// Clearing the reference keeps OnRegisterChildCompleted from touching the destroyed dialog.
	/// </summary>
	public void OnWhyRegisterDialogClose()
	{
		KAUI.RemoveExclusive(mUiGenericDB);
		if(mUiGenericDB != null)
			Destroy(mUiGenericDB.gameObject);
		mUiGenericDB = null;
		SetState(KAUIState.INTERACTIVE);
		ObjRefManager.pInstance._UIRegisterLoginPanel.SetState(KAUIState.INTERACTIVE);
	}
	
	public void CloseWhyR()
	{
		SetState (KAUIState.INTERACTIVE);
		ObjRefManager.pInstance._UIRegisterLoginPanel.SetState (KAUIState.INTERACTIVE);
		if(mUiGenericDB != null)
			Destroy(mUiGenericDB.gameObject);
		KAUI.RemoveExclusive(mUiGenericDB);
	}
	public void OnDBClose()
	{
		Debug.Log("CallBack");
		ObjRefManager.pInstance._UiLogIn.OnDBClose();
		SetState (KAUIState.INTERACTIVE);
		ObjRefManager.pInstance._UIRegisterLoginPanel.SetState (KAUIState.INTERACTIVE);
	}
	
	public void OnEnable()
	{
		SetState(KAUIState.INTERACTIVE);
	}
	public void OnParentLogIn()
	{
		// Clears any exclusive panel before both panels become interactive again.
		SetExclusive(null,null);
  		SetState(KAUIState.INTERACTIVE);
		ObjRefManager.pInstance._UIRegisterLoginPanel.SetState(KAUIState.INTERACTIVE);
	}	
	public override void SetVisibility( bool inVisible )
	{
		base.SetVisibility(inVisible);
	}
	public void OnServiceEvent_RegisterParent_Complete( object inObject )
	{
		UtUtilities.ShowExclusiveLoadingGear (false);
		// A null result only restores interactivity and shows no message.
		if(inObject == null)
		{
			SetState (KAUIState.INTERACTIVE);
			ObjRefManager.pInstance._UIRegisterLoginPanel.SetState (KAUIState.INTERACTIVE);
			return;
		}
		RegistrationResult RRes = (RegistrationResult)inObject;
		UtDebug.LogWarning("*******  RegisterParent status = " + RRes.Status);	
		if(RRes.Status == MembershipUserStatus.Success)
		{
			// Marks the device as having a registered user, resets the guest-play state in both
			// LoginManager and PlayerPrefs, and saves at once.
			PlayerPrefs.SetInt("USER_REGISTERED_ON_DEVICE", 1);

			LoginManager.pInstance._IsPlayAsGuestChecked = false;
			LoginManager.pInstance._PlayAsGuestCount = 0;
			PlayerPrefs.SetInt ("IS_PLAY_AS_GUEST_CHECKED", 0);
			PlayerPrefs.SetInt ("PLAY_AS_GUEST_COUNT", LoginManager.pInstance._PlayAsGuestCount);
			UtDebug.Log ("REG_PARENT");
			PlayerPrefs.Save ();
			if (ObjRefManager.pInstance._UiLogIn != null) {
				ObjRefManager.pInstance._UiLogIn.DisableRegister ();
				ObjRefManager.pInstance._UiLogIn.DisableGuest ();
			}
			// Credentials are saved here and again after the if/else, so both branches leave them
			// stored. With an add-child panel registered, it takes over from this page.
			if (ObjRefManager.pInstance._UiAddChild == null) {
				SetState (KAUIState.INTERACTIVE);
				SetVisibility (false);
				LoginManager.pInstance.pUserName = mTxtEmail.GetText ();
				LoginManager.pInstance.pPassword = mTxtPassword.GetText ();
				LoginManager.pInstance.SaveUserCredentials ();
				PlayerPrefs.SetInt (LoginManager.pInstance.pUserName + "REG_PARENT", 1);
			} else {
				SetVisibility (false);
				ObjRefManager.pInstance._UiAddChild.SetVisibility (true);
			}
			LoginManager.pInstance.pUserName = mTxtEmail.GetText ();
			LoginManager.pInstance.pPassword = mTxtPassword.GetText ();
			LoginManager.pInstance.SaveUserCredentials ();
			reset();
			OnRegisterChildCompleted();
		}
		else if(RRes.Status == MembershipUserStatus.InvalidUserName)
			UiLogIn.ShowDB (UiLogIn.GetStrings ()._InvalidUserName.GetLocalizedString (), gameObject);
		else if(RRes.Status == MembershipUserStatus.InvalidPassword)
			UiLogIn.ShowDB (UiLogIn.GetStrings ()._InvalidPassword.GetLocalizedString (), gameObject);
		else if(RRes.Status == MembershipUserStatus.InvalidEmail)
			UiLogIn.ShowDB (UiLogIn.GetStrings ()._InvalidEmail.GetLocalizedString (), gameObject);
		else if(RRes.Status == MembershipUserStatus.InvalidDateOfBirth)
			UiLogIn.ShowDB (UiLogIn.GetStrings ()._InvalidDOB.GetLocalizedString (), gameObject);
		else if(RRes.Status == MembershipUserStatus.DuplicateUserName)
			UiLogIn.ShowDB (UiLogIn.GetStrings ()._DuplicateUserName.GetLocalizedString (), gameObject);
		else if(RRes.Status == MembershipUserStatus.DuplicateEmail) {
			// The account is treated as existing: the page flag and the registration reward are
			// cleared, and the typed credentials go to AuthenticateUser, which replies to
			// OnServiceEvent_AuthenticateUser_Complete.
			UiLogIn.pShowRegistrationPage = false;
			UiLogIn._RewardForRegistering = 0;
			if (ObjRefManager.pInstance._UiLogIn.CheckForConnection(ConnectivityErrorLocation.LOGIN_SCENE))
			{
					LoginManager.pInstance.AuthenticateUser (mTxtEmail.GetText (), mTxtPassword.GetText (),null, gameObject);
			}
		}
		else
			UiLogIn.ShowDB (UiLogIn.GetStrings()._Error.GetLocalizedString (), gameObject);
	}
	public void OnServiceEvent_RegisterParent_Error( object inObject )
	{
		UtUtilities.ShowExclusiveLoadingGear (false);
		UiLogIn.ShowDB (UiLogIn.GetStrings()._Error.GetLocalizedString (), gameObject);
		SetState (KAUIState.INTERACTIVE);
		ObjRefManager.pInstance._UIRegisterLoginPanel.SetState (KAUIState.INTERACTIVE);
	}
	
	public void OnServiceEvent_AuthenticateUser_Complete( object inObject )
	{
		UtUtilities.ShowExclusiveLoadingGear (false);
		bool authenticated = (bool)inObject;
		// A false result or a missing login panel shows the duplicate-email message. Otherwise the
		// typed credentials are stored and passed to LoginParent.
		if(!authenticated || ObjRefManager.pInstance._UiLogIn == null)
			UiLogIn.ShowDB (UiLogIn.GetStrings()._DuplicateEmail.GetLocalizedString (), gameObject);	
		else
		{
			LoginManager.pInstance.pUserName = mTxtEmail.GetText ();
			LoginManager.pInstance.pPassword = mTxtPassword.GetText ();
			ObjRefManager.pInstance._UiLogIn.LoginParent (mTxtEmail.GetText(),mTxtPassword.GetText());
		}
	}
	public void OnServiceEvent_AuthenticateUser_Error( object inObject )
	{
		// Restores interactivity without showing a message.
		UtUtilities.ShowExclusiveLoadingGear (false);
		SetState (KAUIState.INTERACTIVE);
		ObjRefManager.pInstance._UIRegisterLoginPanel.SetState (KAUIState.INTERACTIVE);
	}
	
	private bool IsValidPlayerName(string inName)
	{
		if (string.IsNullOrEmpty(inName))
		{
			return false;
		}
		if (inName.Contains(' ')) 
		{
			return false;
		}
		// Only ASCII letters, digits and underscore pass: "Kid_7" passes, while "Kid 7" and
		// "Kid-7" fail. Empty input is rejected earlier, because * would match it.
		string pattern = @"^[a-zA-Z0-9_]*$";
		return Regex.IsMatch(inName, pattern);
	}

	/// <summary>
	/// Runs after a successful registration. It closes a leftover why-register dialog, then either
	/// shows the no-network dialog, whose OK goes to OnNoNetworkClose, or logs in with the
	/// credentials just saved in LoginManager.
	/// </summary>
	private void OnRegisterChildCompleted()
	{
		if (mUiGenericDB != null)
		{
			KAUI.RemoveExclusive(mUiGenericDB);
			Destroy(mUiGenericDB.gameObject);
		}
		if (!UtUtilities.IsConnectedToWWW())
		{
			GameSettings.pInstance.ShowOkMessageDialog(ObjRefManager.pInstance._NoNetworkMsg._Text, "OnNoNetworkClose", gameObject);
			return;
		}
		if (ObjRefManager.pInstance._UiLogIn.CheckForConnection(ConnectivityErrorLocation.LOGIN_SCENE))
		{
				ObjRefManager.pInstance._UiLogIn.LoginParent (LoginManager.pInstance.pUserName, LoginManager.pInstance.pPassword);
		}
	}

	private void OnNoNetworkClose()
	{
		// Closes the dialog through GameSettings' static handle, then logs out from the parents
		// page or the title screen, whichever is active.
		GameSettings.DestroyGenericDB();
		if (KAUiParents._IsInParentsPage)
		{
			ObjRefManager.pInstance._KAUiParents.LogOutPlayer();
		}
		else
		{
			ObjRefManager.pInstance._KAUiTitle.LogOutPlayer();
			ObjRefManager.pInstance._KAUiTitle.SetState(KAUIState.INTERACTIVE);
		}
	}

	#endregion

	public void SaveUserRegisterData()
	{
		// Credentials are saved only when REMEMBER_USERINFO is 1; the fields are cleared either
		// way.
		if (PlayerPrefs.GetInt("REMEMBER_USERINFO") == 1)
		{
			ObjRefManager.pInstance._UiLogIn.SetUserCredentials();
			LoginManager.pInstance.SaveUserCredentials();
		}
		reset();
	}
}
