/*
 * Drives the options panel. Start finds the buttons and shows the music and sound settings on
 * toggles, where checked means off. It registers for purchase messages only when the game isn't
 * the full version. OnClick routes each button: close saves changed settings and destroys the
 * panel, restore shows a loading gear until a restore callback arrives, and credits hides the
 * panel until EndScroll. The toggles flip settings, and the privacy button opens a page or,
 * offline, shows an exclusive error dialog that OnConnectionErrorOk tears down.
 */
using UnityEngine;

public class UiOptions : KAUI
{
	private KAWidget	mBtnClose;
	private KAWidget	mBtnCredits;
	private KAWidget 	mBtnRestore;
	private KAWidget	BtnFaceBook;
	private KAToggleButton			mBtnMusic;
	private KAWidget	mBtnPrivacyPolicy;
	

	private KAToggleButton			mBtnSound;
	/// <summary>
	/// Set by either toggle, so closing writes settings only when something was clicked.
	/// </summary>
	private bool			mSettingsChanged	= false;
	public GameObject	    _Credits;
	private KAUiGenericDB	mUiGenericDB = null;
	private LocaleString	_NoNetworkMsg				= new LocaleString("Oops! You have lost connection to the server! Please check your connection and try again.");
	public string 		_PrivacyPolicyURL		= "http://www.publisher.example/customercare/privacy-policy";
	
	
	protected override void Start()
	{
		mBtnClose		= FindItem("BtnClose");
		mBtnCredits		= FindItem("BtnCredits");
		mBtnRestore		= FindItem("BtnRestore");
		// The explicit cast throws if the found item is not a KAToggleButton.
		mBtnMusic		= (KAToggleButton)FindItem("BtnMusic");
		mBtnPrivacyPolicy 	= FindItem("BtnPrivacyPolicy");
		mBtnSound		= (KAToggleButton)FindItem("BtnSound");
		base.Start();
		
		DisplaySoundSettings();
		
		// Registration is conditional, but OnDestroy removes the object from the list whenever the
		// manager exists.
		if(IAPManager.pInstance != null && !GameSettings.pInstance._IsFullVersion) { IAPManager.pInstance.AddToMsglist(gameObject); }
				
	}
	
	void OnDestroy()
	{
		if(IAPManager.pInstance != null)
		{
			IAPManager.pInstance.RemoveFromMsglist(gameObject);
		}
	}
	
	void DisplaySoundSettings()
	{
		if (mBtnMusic)
		{
			// The toggle is inverted: checked shows the setting as off.
			mBtnMusic.SetChecked(!GameSettings.pInstance.pIsMusicOn);
		}
		
		if (mBtnSound)
		{
			mBtnSound.SetChecked(!GameSettings.pInstance.pIsSFXOn);
		}
	}
	
	public override void OnClick(KAWidget inWidget)
	{
		base.OnClick(inWidget);
		
		// handle button here
		if (inWidget == mBtnClose)
		{
			if(mSettingsChanged)
			{
				// Persists settings only when a toggle changed them during this visit.
				GameSettings.pInstance.SavePairData();
			}
			
			Destroy(gameObject);
			// Shows the parent menu again as this panel goes away.
			ObjRefManager.pInstance._KAUiParents.SetVisibility(true);
		}
		else if (inWidget == mBtnRestore)
		{
			// The gear stays up until OnRestoreSuccessfull or OnRestoreFailed hides it.
			UtUtilities.ShowLoadingGear(true);
			IAPManager.pInstance.RestorePurchases();
		}
		else if (inWidget == mBtnCredits)
		{ 			
			if(_Credits != null)
			{
				GameObject gbj = Instantiate(_Credits) as GameObject;
				
				KAUiCreditsScroll creditScrolle = gbj.GetComponent<KAUiCreditsScroll>();
				
				if(creditScrolle != null)
				{
					// Makes this object the scroll's message target; EndScroll here is what makes
					// the panel visible again.
					creditScrolle._MessageObject = gameObject;
				}
	
				SetVisibility(false);
			}
		}
		else if (inWidget == mBtnMusic)
		{
			AnalyticAgent.LogEvent("Parents - Options - Music");
			
			// The new setting is the inverse of the toggle's checked state, which keeps the same
			// convention as DisplaySoundSettings.
			GameSettings.pInstance.pIsMusicOn = !mBtnMusic.IsChecked();
			mSettingsChanged = true;
		}
		else if (inWidget == mBtnSound)
		{
			AnalyticAgent.LogEvent("Parents - Options - Sound");
			
			GameSettings.pInstance.pIsSFXOn = !mBtnSound.IsChecked();
			mSettingsChanged = true;
		}
		else if (inWidget == mBtnPrivacyPolicy)
		{
			if(UtUtilities.IsConnectedToWWW())
			{
				Application.OpenURL(_PrivacyPolicyURL);	
			}
			else
			{
				// Offline path: the dialog is built from a resource prefab and wired back to this
				// object.
				GameObject dlg = Instantiate((GameObject)RsResourceManager.LoadAssetFromResources("PfUiGenericDB")) as GameObject;
				mUiGenericDB			= dlg.GetComponent<KAUiGenericDB>();
				mUiGenericDB._MessageObject	= gameObject;
				// Pressing OK on the dialog calls OnConnectionErrorOk on this object.
				mUiGenericDB._OKMessage = "OnConnectionErrorOk";
				mUiGenericDB.SetButtonVisibility(false, false, true, false);
				mUiGenericDB.SetText(_NoNetworkMsg.GetLocalizedString(), false);			
				// Makes the dialog exclusive behind a half-transparent white tint, and the panel
				// is hidden until the dialog is dismissed.
				KAUI.SetExclusive(mUiGenericDB, new Color(1f, 1f, 1f, 0.5f));
				SetVisibility(false);					
			}
		}
	}
	
	public void OnRestoreSuccessfull()
	{
		UtDebug.Log("OnRestoreSuccessfull");
		UtUtilities.ShowLoadingGear(false);
	}
	
	public void OnRestoreFailed()
	{
		UtDebug.Log("OnRestoreFailed");
		UtUtilities.ShowLoadingGear(false);
	}
	
	void OnPurchaseSuccessful(KAStoreTransaction inTransaction)
	{
		// Stores the full-version flag in PlayerPrefs and in memory, then hides restore and
		// refreshes the parent's buy button.
		PlayerPrefs.SetInt("IS_FULL_VERSION", 1);
		PlayerPrefs.Save ();
		GameSettings.pInstance._IsFullVersion = true;
		UtDebug.Log("Ui Options Product Purchase Successfull.");
		mBtnRestore.SetVisibility(false);
		ObjRefManager.pInstance._KAUiParents.SetBuyBtnVisibility();
	}
	
	public void EndScroll()
	{
		SetVisibility(true);
	}
	
	void OnConnectionErrorOk()
	{
		KAUI.RemoveExclusive(mUiGenericDB);// if we don't do this, no other exclusive can happen
		
		if(mUiGenericDB != null)
		{
			Destroy(mUiGenericDB.gameObject); 
		}
		// Cleared so a later offline click creates a fresh dialog.
		mUiGenericDB = null;
	
		SetVisibility(true);
		
	}
}
