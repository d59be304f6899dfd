/*
 * Checks the full-version purchase and the options panel: letters locked in the free version, a
 * refused, paid or offline upgrade, restore, mute toggles kept across starts, credits and the
 * privacy link. IAPManager.pInstance.pPaidByTest decides whether the store pays. A purchase is
 * stored as IS_FULL_VERSION and read back when OpenBook or Game.Start runs again on the same
 * Game.DataPath.
 */
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	static UiOptions OpenOptions(bool inNetwork = true)
	{
		Game.Start();
		Game.Do("wait 2", "open PfUiOptions");
		// The network is cut only after the start, so only the panel's own actions run offline.
		Application.internetReachability = inNetwork ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		return Engine.FindActive("PfUiOptions").GetComponent<UiOptions>();
	}

	// The book from the title, its tutorial played, the letter tray open.
	static ABCBook OpenBook(string inDataPath = null)
	{
		// Passing Game.DataPath reopens the last run's folder, while null starts a new one.
		Game.Start(inDataPath: inDataPath);
		PlayerPrefs.SetInt("ABCBookTutorialPlayed", 1);
		Game.Do("wait 2", "click BtnRead", "wait 1", "click BtnABCLetterIcon");
		return Object.FindObjectOfType(typeof(ABCBook)) as ABCBook;
	}

	static bool Locked(string inLetter)
	{
		KAWidget lLetter = Engine.FindActive(inLetter).GetComponent<KAWidget>();
		KAWidget lLock = lLetter.FindChildItem("LockIcon");
		// Locked needs a visible LockIcon child and the sprite at half alpha; 0.5 is exact as a
		// float, so == compares it reliably.
		return lLock != null && lLock.GetVisibility() && lLetter.GetComponent<UISprite>().color.a == 0.5f;
	}

	[Fact]
	public void BillingRefusesSoTheLettersStayLockedAndCancelClosesThePrompt()
	{
		ABCBook lBook = OpenBook();
		Assert.False(Locked("E"));
		Assert.True(Locked("F") && Locked("Z"));
		// Clicking a locked letter opens the upgrade prompt and makes the book not interactive.
		Game.Do("click F");
		Assert.Equal(KAUIState.NOT_INTERACTIVE, lBook.GetState());
		// With the store refusing, the failure is printed, the prompt closes, the book is
		// interactive again and IS_FULL_VERSION stays 0.
		Game.Do("click BtnUpgradeNow");
		Assert.True(Game.Printed("Store purchase of com.example.abcbook.fullversion failed: not paid"));
		Assert.Null(Engine.FindActive("BtnUpgradeNow"));
		Assert.Equal(KAUIState.INTERACTIVE, lBook.GetState());
		Assert.True(Locked("F"));
		Assert.Equal(0, PlayerPrefs.GetInt("IS_FULL_VERSION"));

		Game.Do("click F", "click BtnClose");
		Assert.Null(Engine.FindActive("BtnUpgradeNow"));
		Assert.Equal(KAUIState.INTERACTIVE, lBook.GetState());
		Assert.False(Game.Printed("alert InApp: Product Purchase Successfull."));

		// Nor does a restore, nor the next start, make it full.
		Game.Do("open PfUiOptions", "click BtnRestore");
		Assert.True(Game.Printed("OnRestoreSuccessfull"));
		Assert.False(UtUtilities.IsLoadingGearVisible());
		OpenBook(Game.DataPath);
		Assert.False(GameSettings.pInstance._IsFullVersion);
		Assert.True(Locked("F"));
	}

	[Fact]
	public void APaymentSetByTheTestUnlocksTheLettersAndIsStoredForTheNextStart()
	{
		OpenBook();
		IAPManager.pInstance.pPaidByTest = true;
		// With payment set, the purchase succeeds, the flag is stored, and F and Z unlock at full
		// alpha; F then opens with no prompt.
		Game.Do("click F", "click BtnUpgradeNow");
		Assert.True(Game.Printed("alert InApp: Product Purchase Successfull."));
		Assert.Equal(1, PlayerPrefs.GetInt("IS_FULL_VERSION"));
		Assert.False(Locked("F") || Locked("Z"));
		Assert.Equal(1.0f, Engine.FindActive("F").GetComponent<UISprite>().color.a);
		Game.Do("click F", "wait 1");
		Assert.Null(Engine.FindActive("BtnUpgradeNow"));
		Assert.Equal("F", Engine.FindActive("ReadLetter(Clone)").GetComponent<UILabel>().text);

		OpenBook(Game.DataPath);
		Assert.True(GameSettings.pInstance._IsFullVersion);
		Assert.False(Locked("F"));
	}

	[Fact]
	public void UpgradeWithNoNetworkShowsTheDialogInsteadOfAskingBilling()
	{
		ABCBook lBook = OpenBook();
		// Offline, no paid line is printed even though payment is set; the lost-connection dialog
		// shows, OK closes it and F stays locked.
		Application.internetReachability = NetworkReachability.NotReachable;
		IAPManager.pInstance.pPaidByTest = true;
		Game.Do("click F", "click BtnUpgradeNow");
		Assert.False(Game.Printed("Store purchase of com.example.abcbook.fullversion paid"));
		Assert.Equal("Oops! You have lost connection to the server! Please check your connection and retry again.", Engine.FindActive("TxtDialog").GetComponent<UILabel>().text);
		Game.Do("click OKBtn");
		Assert.Null(Engine.FindActive("TxtDialog"));
		Assert.Equal(KAUIState.INTERACTIVE, lBook.GetState());
		Assert.True(Locked("F"));
	}

	[Fact]
	public void OptionsTogglesMuteAndAreSavedOnCloseThenReadBackAtTheNextStart()
	{
		OpenOptions();
		// Music mutes the music pools and Sound the voice pools; Close removes the panel and shows
		// the parents' UI.
		Game.Do("click BtnMusic", "click BtnSound");
		Assert.True(SnChannel._MuteMusicPools);
		Assert.True(SnChannel._MuteVOPools);
		Assert.True(Game.Printed("analytics event Parents - Options - Music"));
		Game.Do("click BtnClose");
		Assert.Null(Engine.FindActive("PfUiOptions"));
		Assert.True(ObjRefManager.pInstance._KAUiParents.GetVisibility());

		// The second start on the same folder reads both settings as off, and a checked Music
		// toggle stands for music off.
		Game.Start(inDataPath: Game.DataPath);
		Game.Do("wait 2", "open PfUiOptions");
		Assert.False(GameSettings.pInstance.pIsMusicOn);
		Assert.False(GameSettings.pInstance.pIsSFXOn);
		Assert.True(Engine.FindActive("BtnMusic").GetComponent<KAToggleButton>().IsChecked());

		// A change made elsewhere while the panel is open is not saved by its close.
		GameSettings.pInstance.pIsMusicOn = true;
		Game.Do("click BtnClose");
		Game.Start(inDataPath: Game.DataPath);
		Game.Do("wait 2");
		Assert.False(GameSettings.pInstance.pIsMusicOn);

		// The book's first tutorial mutes the voices while Sound is off; Sound on brings them back.
		Game.Do("click BtnRead", "wait 12");
		// Turning Sound on after the tutorial lets the letter's voice clip play.
		GameSettings.pInstance.pIsSFXOn = true;
		Game.Do("click ReadLetter(Clone)");
		Assert.True(Game.Printed("sound LetterAVO on VO_Pool"));
	}

	[Fact]
	public void OptionsOfTheFreeVersionTakeAPaidPurchaseAndHideRestoreAndBuy()
	{
		OpenOptions();
		IAPManager.pInstance.pPaidByTest = true;
		// Buying directly through IAPManager with payment set makes the version full and hides
		// Restore and the parents' Buy button.
		IAPManager.pInstance.PurchaseProduct(IAPManager.pInstance.pIAPStrings[0], 1);
		Assert.Equal(1, PlayerPrefs.GetInt("IS_FULL_VERSION"));
		Assert.True(GameSettings.pInstance._IsFullVersion);
		Assert.False(Engine.FindActive("BtnRestore").GetComponent<KAWidget>().GetVisibility());
		Assert.False(ObjRefManager.pInstance._KAUiParents.FindItem("BtnBuy").GetVisibility());
	}

	[Fact]
	public void CreditsHideThePanelUntilTheirScrollEnds()
	{
		UiOptions lOptions = OpenOptions();
		// Credits hide the options until their clone goes away, within 10 s.
		Game.Do("click BtnCredits");
		Assert.False(lOptions.GetVisibility());
		Assert.NotNull(Engine.FindActive("PfUiCredits(Clone)"));
		Game.Do("wait 10");
		Assert.Null(Engine.FindActive("PfUiCredits(Clone)"));
		Assert.True(lOptions.GetVisibility());
	}

	[Fact]
	public void PrivacyOpensThePolicyOrWithNoNetworkTheDialogWhoseOkBringsThePanelBack()
	{
		UiOptions lOptions = OpenOptions(false);
		// Offline, no URL opens; the panel hides behind the dialog, and OK brings it back and
		// clears the global exclusive UI.
		Game.Do("click BtnPrivacyPolicy");
		Assert.False(Game.Printed("url " + lOptions._PrivacyPolicyURL));
		Assert.False(lOptions.GetVisibility());
		Assert.Equal("Oops! You have lost connection to the server! Please check your connection and try again.", Engine.FindActive("TxtDialog").GetComponent<UILabel>().text);
		Game.Do("click OKBtn");
		Assert.True(lOptions.GetVisibility());
		Assert.Null(KAUI._GlobalExclusiveUI);

		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Game.Do("click BtnPrivacyPolicy");
		Assert.True(Game.Printed("url " + lOptions._PrivacyPolicyURL));
	}
}
