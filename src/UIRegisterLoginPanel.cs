using UnityEngine;

/******************************************************************************
 *	UIRegisterLoginPanel.cs
 * 
 * 	Script to control the Registration and Login
 *	
 *****************************************************************************/
public class UIRegisterLoginPanel : KAUI
{
	private KAWidget mBtnLoginTab = null;
	private KAWidget mBtnRegisterTab = null;
	private KAWidget mBtnClose = null;
	private KAWidget mBtnPlayasGuest = null;


	protected override void Awake()
	{
		base.Awake();

		// Relies on ObjRefManager having already woken up; otherwise pInstance is null and this
		// line throws.
		ObjRefManager.pInstance._UIRegisterLoginPanel = this ;
	}

	protected override void Start()
	{
		base.Start();

		// Find references to components and constituent widgets
		mBtnLoginTab = FindItem("BtnLoginTab");		
		mBtnRegisterTab = FindItem("BtnRegisterTab");
		mBtnClose = FindItem("BtnClose");
		mBtnPlayasGuest = FindItem("BtnPlayasGuest");
	}

	protected override void Update()
	{
		base.Update();
	}

	public void ShowPanel(bool visibilityFlagBasePanel = true, bool visibilityFlagRegisterPanel = true, bool visibilityFlagLoginPanel = false)
	{
		
		// The register flag wins when both panel flags are true, so the login panel only opens
		// when register is false.
		if(visibilityFlagRegisterPanel)
		{
			
			ObjRefManager.pInstance._KAUiTitle._IsPlayButtonPressed = false;
			// Reparenting under the register or login UI lets this panel move with whichever form
			// it is shown beside.
			this.transform.parent = ObjRefManager.pInstance._UiRegister.transform;
			mBtnRegisterTab.OnClick();
			
		}
		else if(visibilityFlagLoginPanel)
		{
			
			ObjRefManager.pInstance._KAUiTitle._IsPlayButtonPressed = true;
			this.transform.parent = ObjRefManager.pInstance._UiLogIn.transform;
			ObjRefManager.pInstance._UiRegister.SetVisibility(false);
			mBtnLoginTab.OnClick();
		}
		else
		{
			this.transform.parent = null;
		}
		
		if(visibilityFlagBasePanel)
		{
			
			ObjRefManager.pInstance._KAUiTitle.SetPlayNote(false);	
		}
		// Offline, the guest button is always shown, even when the base panel is hidden or a
		// parent is logged in, so there is still a way to continue without the server.
		if(UtUtilities.IsConnectedToWWW())
		{
			mBtnPlayasGuest.SetVisibility(visibilityFlagBasePanel && ( ! LoginManager.pInstance.pIsParentLoggedIn ));
		}
		else
		{
			mBtnPlayasGuest.SetVisibility(true);	
		}
		SetVisibility(visibilityFlagBasePanel);
		
		ObjRefManager.pInstance._UiRegister.SetVisibility(visibilityFlagRegisterPanel);
		ObjRefManager.pInstance._UiLogIn.SetVisibility(visibilityFlagLoginPanel);
		
	}

	public override void OnClick(KAWidget item)
	{
		base.OnClick(item); //play your standard button click sound

		if(item == mBtnLoginTab)
		{
			ObjRefManager.pInstance._KAUiTitle._IsPlayButtonPressed = true;
			ShowPanel(true, false, true);
		}
		else if(item == mBtnRegisterTab)
		{
			ObjRefManager.pInstance._KAUiTitle._IsPlayButtonPressed = false;
			ShowPanel();
		}
		else if(item == mBtnClose)
		{
			// Hides everything first, then logs out, then restores whichever screen the panel was
			// opened from: the parents page, the main page, or the play page.
			ShowPanel(false, false, false);
			ObjRefManager.pInstance._UiRegister.reset();
			this.transform.parent = null;
			LogOutPlayer();
			ObjRefManager.pInstance._KAUiTitle.SetPlayNote(true);
			if(KAUiParents._IsInParentsPage)
			{
				ObjRefManager.pInstance._KAUiParents.SetVisibility(true);
			}
			else if(ObjRefManager.pInstance._KAUiTitle.IsInMainPage())
			{
				ObjRefManager.pInstance._KAUiTitle.ShowMainPage(true);	
			}
			else
			{
				ObjRefManager.pInstance._KAUiTitle.ShowPlayPage(true);
			}
		}
		else if(item == mBtnPlayasGuest)
		{
			// user might have logged in with register window so we need to logout
			// to ensure play as guest flow is not dependent on the fact the user flow.
			ObjRefManager.pInstance._UiRegister.reset();
			// The guest choice is saved to PlayerPrefs as well as to LoginManager, so it survives
			// a restart; each guest play counts one more.
			LoginManager.pInstance._IsPlayAsGuestChecked = true;
			LoginManager.pInstance._PlayAsGuestCount++;
			PlayerPrefs.SetInt("IS_PLAY_AS_GUEST_CHECKED", 1);
			PlayerPrefs.SetInt("PLAY_AS_GUEST_COUNT", LoginManager.pInstance._PlayAsGuestCount);
			PlayerPrefs.Save();
			// Logging out before hiding the panel means a login made through the register window
			// does not carry into guest play.
			LogOutPlayer();
			
			// user clicked registration and then clicked the play as guest button
			if(KAUiParents._IsInParentsPage)
			{
				KAUiParents._IsInParentsPage = false;
				ObjRefManager.pInstance._KAUiParents.SetVisibility(false);
			}
			ShowPanel(false, false, false);
			
			// will have to do this when not in the middle of the game to give option of player change
			ObjRefManager.pInstance._KAUiTitle.SetVisibility(true);
			ObjRefManager.pInstance._KAUiTitle.ShowPlayPage(true);
		}
	}
	
	
	/// <summary>
	/// Clears the login flags, the child selection, the cached login fields and the user info, then
	/// reloads pair data for the default pair ID.
	/// </summary>
	private void LogOutPlayer()
	{
		PlayerPrefs.SetInt("IS_PLAYER_LOGGEDIN_BEFORE_APP_QUIT", 0);
		PlayerPrefs.Save();
		
		LoginManager.pInstance.pIsLoggedIn = false;
		LoginManager.pInstance._IsUnauthorizedUser = false;
		UiChildSelection.mCurrentChildButtonWidget = null;
		ObjRefManager.pInstance._UiLogIn.ResetLoginInformation();
		UiChildSelection._IsChildSelectedFirstTime = false;
		ObjRefManager.pInstance._KAUiTitle._IsPlayButtonPressed = false;
		
		// No player has logged In
		if(UserInfo.pInstance != null)
		{
			UserInfo.Destroy();
		}
		LoginManager.pInstance.pParentInfo = null;
		PairData.Load(GameSettings.pInstance._PairDataID, new PairDataEventHandler(GameSettings.pInstance.PairDataLoaded), null);
	}
	
	public void ClickPlayAsGuestBtn()
	{
		OnClick(mBtnPlayasGuest);
	}

}
