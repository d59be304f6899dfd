/*
 * Tests the title's register and log-in panel and LoginManager by starting the game, driving
 * widgets with Game.Do commands (type, click, wait, console), then checking PlayerPrefs keys,
 * LoginManager and UserInfo state, widget visibility and files under Game.DataPath. The Register
 * and LogOut helpers bring the panel back before each use, so one test can register, log out and
 * register again. A second Game.Start given Game.DataPath is how the tests check what survives a
 * restart. Inbox stands in for a caller of LoginManager and records each answer in the order it
 * arrives.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class AccountTests
{
	// The title with the panel, the log-in page and the register page opened on it.
	static void OpenPanel(bool inNetwork = true, string inDataPath = null)
	{
		Game.Start(inNetwork: inNetwork, inDataPath: inDataPath);
		// The three opens stack the panel with both pages; the BtnLoginTab and BtnRegisterTab
		// clicks later pick which page is visible.
		Game.Do("wait 2", "open PfUIRegisterLoginPanel", "open PfUiLogIn", "open PfUiRegister");
	}

	// The register page as the title shows it, filled in and sent.
	static void Register(string inEmail, string inPassword, string inName)
	{
		// A successful registration hides the panel, as the first test asserts, so it is shown
		// again before the fields are typed into.
		ObjRefManager.pInstance._UIRegisterLoginPanel.ShowPanel();
		ObjRefManager.pInstance._UiRegister.reset();
		// The trailing wait 1 runs before any caller reads the result.
		Game.Do("type TxtEmail " + inEmail, "type TxtPassword " + inPassword, "type TxtPlayerName " + inName, "click BtnRegister", "wait 1");
	}

	// The panel again, as the title shows it, and its Close.
	static void LogOut()
	{
		ObjRefManager.pInstance._UIRegisterLoginPanel.ShowPanel();
		ObjRefManager.pInstance._UiRegister.reset();
		// Close is the log-out path; later tests expect pIsLoggedIn false and UserInfo.pInstance
		// null after it.
		Game.Do("click BtnClose");
	}

	/// <summary>
	/// Reads whichever TxtDialog is active; the tests dismiss it with OKBtn before the next step.
	/// </summary>
	static string Dialog() { return Engine.FindActive("TxtDialog").GetComponent<UILabel>().text; }

	static LoginManager Login { get { return LoginManager.pInstance; } }

	[Fact]
	public void RegisterStoresTheParentRemembersItAndLogsTheChildIn()
	{
		OpenPanel();
		Game.Do("click BtnRegisterTab", "type TxtEmail mom@example.com", "type TxtPassword secret1");
		// With e-mail and password filled in but no player name, the register button stays
		// disabled; typing the name makes it interactive.
		Assert.Equal(KAUIState.DISABLED, Engine.FindActive("BtnRegister").GetComponent<KAWidget>().GetState());
		Game.Do("type TxtPlayerName Kid_1");
		Assert.Equal(KAUIState.INTERACTIVE, Engine.FindActive("BtnRegister").GetComponent<KAWidget>().GetState());
		Game.Do("click BtnWhyRegister");
		Assert.Equal("Registered players keep their coins and progress.", Dialog());
		// The why-register dialog has to be closed with OKBtn before BtnRegister is clicked.
		Game.Do("click OKBtn", "click BtnRegister", "wait 1");

		// The key is the e-mail with REG_PARENT appended.
		Assert.Equal(1, PlayerPrefs.GetInt("mom@example.comREG_PARENT"));
		// A password is remembered, but never as its plain text.
		Assert.DoesNotContain("secret1", PlayerPrefs.GetString("REM_PASSWORD"));
		Assert.True(Login.pIsLoggedIn && UserInfo.pIsReady);
		Assert.True(Login.CheckUserRegisteredOnDeviceStatus() && Login.HasUserLoggedInBeforeAppQuit());
		Assert.Equal("Kid_1", Login.GetLastPlayedChildName());
		Assert.False(ObjRefManager.pInstance._UIRegisterLoginPanel.GetVisibility());
		// The child's name appears as a quoted JSON string in accounts.json.
		Assert.Contains("\"Kid_1\"", File.ReadAllText(Path.Combine(Game.DataPath, "accounts.json")));
	}

	/// <summary>
	/// Each row breaks exactly one rule: an e-mail with no @, a five-character password, and a name
	/// holding a hyphen.
	/// </summary>
	[Theory]
	[InlineData("mom.example.com", "secret1", "Kid", "Please enter a valid e-mail address.")]
	[InlineData("mom@example.com", "five5", "Kid", "The password must be at least 6 characters long.")]
	[InlineData("mom@example.com", "secret1", "Kid-1", "The player name may hold only letters, digits and _.")]
	public void AnInvalidEntryShowsItsMessageAndRegistersNothing(string inEmail, string inPassword, string inName, string inMessage)
	{
		OpenPanel();
		Register(inEmail, inPassword, inName);
		Assert.Equal(inMessage, Dialog());
		Assert.False(File.Exists(Path.Combine(Game.DataPath, "accounts.json")));
		Game.Do("click OKBtn");
		// After OK, the register page is interactive again so the entry can be corrected.
		Assert.Equal(KAUIState.INTERACTIVE, ObjRefManager.pInstance._UiRegister.GetState());
	}

	[Fact]
	public void AKnownEmailLogsInWithItsPasswordElseShowsTheDuplicateMessage()
	{
		OpenPanel();
		Register("mom@example.com", "secret1", "Kid");
		LogOut();
		Assert.False(Login.pIsLoggedIn);

		// Registering a known e-mail with the wrong password shows the duplicate message; with its
		// own password it logs that parent in instead.
		Register("mom@example.com", "wrong12", "Kid2");
		Assert.Equal("This e-mail is already registered. Log in with its password.", Dialog());
		Game.Do("click OKBtn");
		Register("mom@example.com", "secret1", "Kid2");
		Assert.True(Login.pIsLoggedIn);
		Assert.Equal("mom@example.com", Login.pmParentEmailID);
	}

	[Fact]
	public void AServerErrorShowsTheErrorMessage()
	{
		OpenPanel();
		// Reachability is switched off only after the panel is open, so start-up runs with the
		// default setting.
		Application.internetReachability = NetworkReachability.NotReachable;
		// Calling RegisterParent directly skips the form checks and makes the register page's
		// GameObject the target of the answer.
		Login.RegisterParent(Login.pProductName, "mom@example.com", "secret1", "Kid", "en-US", null, ObjRefManager.pInstance._UiRegister.gameObject);
		Game.Do("wait 1");
		Assert.Equal("Something went wrong. Please try again.", Dialog());
	}

	[Fact]
	public void PanelTabsSwitchPagesGuestPlaysAndCloseLogsOut()
	{
		OpenPanel();
		Game.Do("click BtnLoginTab");
		Assert.True(ObjRefManager.pInstance._UiLogIn.GetVisibility());
		Assert.False(ObjRefManager.pInstance._UiRegister.GetVisibility());
		Game.Do("click BtnRegisterTab");
		Assert.False(ObjRefManager.pInstance._UiLogIn.GetVisibility());

		// Each press of Play as Guest raises PLAY_AS_GUEST_COUNT by one: it reads 1, then 2 after
		// the panel is shown again.
		Game.Do("click BtnPlayasGuest");
		Assert.Equal(1, PlayerPrefs.GetInt("IS_PLAY_AS_GUEST_CHECKED"));
		Assert.Equal(1, PlayerPrefs.GetInt("PLAY_AS_GUEST_COUNT"));
		Assert.False(ObjRefManager.pInstance._KAUiTitle.IsInMainPage());
		Assert.False(ObjRefManager.pInstance._UIRegisterLoginPanel.GetVisibility());
		ObjRefManager.pInstance._UIRegisterLoginPanel.ShowPanel();
		Game.Do("click BtnPlayasGuest");
		Assert.Equal(2, PlayerPrefs.GetInt("PLAY_AS_GUEST_COUNT"));

		Register("mom@example.com", "secret1", "Kid");
		LogOut();
		Assert.False(Login.pIsLoggedIn);
		Assert.Null(UserInfo.pInstance);

		// The count is saved as 3, yet after a restart on the same data it reads 0 and the guest
		// flag is false.
		PlayerPrefs.SetInt("PLAY_AS_GUEST_COUNT", 3);
		PlayerPrefs.Save();
		OpenPanel(inDataPath: Game.DataPath);
		Assert.Equal(0, PlayerPrefs.GetInt("PLAY_AS_GUEST_COUNT"));
		Assert.False(Login._IsPlayAsGuestChecked);
	}

	// Records the answers LoginManager sends, by the names the file gives them.
	class Inbox : MonoBehaviour
	{
		public List<string> mGot = new List<string>();
		public object mLast;
		void Got(string inName, object inObject) { mGot.Add(inName); mLast = inObject; }
		/// <summary>
		/// The ArrayList handlers keep a single element, index 3 here and for log-off and index 0
		/// for child registration, which the test then casts.
		/// </summary>
		void OnServiceEvent_LoginGuest_Complete(ArrayList a) { Got("LoginGuest", a[3]); }
		void OnServiceEvent_LoginChild_Complete(string t) { Got("LoginChild", t); }
		void OnServiceEvent_GetAvatarByUserID_Complete(object o) { Got("GetAvatar", o); }
		void OnServiceEvent_SetAvatar_Complete() { Got("SetAvatar", null); }
		void OnServiceEvent_LogoffParent_Complete(ArrayList a) { Got("LogOff", a[3]); }
		void OnServiceEvent_LogoffParent_Error(ArrayList a) { Got("LogOffError", null); }
		void OnServiceEvent_RegisterChild_Complete(ArrayList a) { Got("RegisterChild", a[0]); }
		void OnServiceEvent_RecoverPassword_Complete(object o) { Got("Recover", o); }
		void OnServiceEvent_SetGameCurrency_Complete(object o) { Got("Currency", o); }
	}

	[Fact]
	public void LoginManagersCallsAreAnsweredByTheServer()
	{
		OpenPanel();
		// The Inbox's GameObject is passed as the answer target to every LoginManager call below.
		Inbox inbox = new GameObject("Inbox").AddComponent<Inbox>();
		GameObject go = inbox.gameObject;
		Login.LoginGuest(Login.pProductName, "Guesty", go);
		string token = ((ParentLoginInfo)inbox.mLast).ApiToken;
		Assert.Equal(token, Login.pParentInfo.ApiToken);

		Login.LoginChild(token, "Guesty", "en-US", "Guesty", go);
		// No wait comes between these calls and their checks, so each call has answered before it
		// returns. A child log-in produces two avatar fetches and one avatar save before its own
		// answer.
		Assert.Equal(new[] { "LoginGuest", "GetAvatar", "SetAvatar", "GetAvatar", "LoginChild" }, inbox.mGot);
		// The child log-in's answer is the token that ProductConfig keeps.
		Assert.Equal(inbox.mLast, ProductConfig.pToken);
		Assert.NotNull(AvatarData.pInstance);
		Assert.True(UserInfo.pIsReady && Login.pIsLoggedIn);

		// Guesty is already the guest's own name, so it comes back as a duplicate; Sis succeeds,
		// and logging in as that Female child makes the avatar a girl.
		Login.RegisterChild(Login.pProductName, token, "Guesty", 1, 1, 2015, "Male", null, go);
		Assert.Equal(MembershipUserStatus.DuplicateUserName, ((RegistrationResult)inbox.mLast).Status);
		Login.RegisterChild(Login.pProductName, token, "Sis", 1, 1, 2016, "Female", null, go);
		Assert.Equal(MembershipUserStatus.Success, ((RegistrationResult)inbox.mLast).Status);
		Login.LoginChild(token, "Sis", "en-US", "Sis", go);
		Assert.Equal("LoginChild", inbox.mGot[inbox.mGot.Count - 1]);
		Assert.Equal(Gender.Girl, AvatarData.GetGender());

		// Only the currency call is followed by a wait before its answer, 7, is read.
		Login.SetGameCurrency(7, null, go);
		Game.Do("wait 1");
		Assert.Equal(7, inbox.mLast);

		// An unregistered address gets no answer; the same call answers once the address is
		// registered.
		Login.RecoverPassword("nobody@example.com", null, go);
		Assert.DoesNotContain("Recover", inbox.mGot);
		Register("mom@example.com", "secret1", "Kid");
		Login.RecoverPassword("mom@example.com", null, go);
		Assert.Contains("Recover", inbox.mGot);

		Login.LogOffParent(go);
		// A second log-off in a row answers with an error, recorded right after the first one's
		// completion.
		Login.LogOffParent(go);
		Assert.Equal("LogOffError", inbox.mGot[inbox.mGot.Count - 1]);
		Assert.Equal("LogOff", inbox.mGot[inbox.mGot.Count - 2]);
	}

	[Fact]
	public void TheRegistrationBonusIsGivenOncePerUser()
	{
		OpenPanel();
		Register("mom@example.com", "secret1", "Kid");
		// The registration bonus of 500 also appears as text in TxtCredits.
		Assert.Equal(500, GameSettings.pInstance.pCoins);
		Assert.Equal("500", ObjRefManager.pInstance._KAUiParents.FindItem("TxtCredits").GetText());

		LogOut();
		ObjRefManager.pInstance._UiLogIn.LoginParent("mom@example.com", "secret1");
		Game.Do("wait 1");
		Assert.True(UserInfo.pIsReady);
		Assert.Equal(500, GameSettings.pInstance.pCoins);
		// Across the registration and the later log-in, the reward line is printed exactly once.
		Assert.Single(Game.Lines.FindAll(l => l == "OnRewardGiven LoginManager"));
	}

	[Fact]
	public void CoinsGoToPairDataForAUserAndToPlayerPrefsForAGuest()
	{
		OpenPanel();
		Game.Do("console add money 10");
		// Before log-in the console refuses money, while AddCoins writes to the PlayerPrefs payout
		// key.
		Assert.True(Game.Printed("ERROR: Money object isn't ready."));
		GameSettings.pInstance.AddCoins(3);
		Assert.Equal(3, PlayerPrefs.GetInt(GameSettings.PAYOUT_PREFS_KEY));

		Register("mom@example.com", "secret1", "Kid");
		GameSettings.pInstance.AddCoins(4);
		// Pair data holds 500 + 4 = 504, and pCoins reads 507, three more, matching the 3 added
		// before log-in.
		Assert.Equal(504, GameSettings.pInstance.pPairData.GetIntValue(GameSettings.PAYOUT_PREFS_KEY, 0));
		Assert.Equal(507, GameSettings.pInstance.pCoins);

		Game.Do("console add money 10", "wait 1", "console add money 5");
		// The console total counts only its own amounts: 10 + 5 = 15.
		Assert.True(Game.Printed("New Money Total is 15"));
	}

	[Fact]
	public void ConsoleRunsTheCommandNamedByTheLineElseListsTheCommands()
	{
		Game.Start();
		PlayerPrefs.SetInt("ABCBookTutorialPlayed", 1);
		Game.Do("wait 2", "console Tutorial Reset");
		Assert.True(Game.Printed("--- Tutorial play status reset."));
		Assert.False(PlayerPrefs.HasKey("ABCBookTutorialPlayed"));
		Assert.Equal("Reset", PlayerPrefs.GetString("ResetTutorial"));

		// Tutorial alone names no complete command, so the console prints its list of commands.
		Game.Do("console Tutorial");
		Assert.True(Game.Printed("Add Money <amount> - adds amount to the current total"));
		Assert.True(Game.Printed("Tutorial Reset"));
	}

	[Fact]
	public void CredentialsRoundTripEncryptedAndAreDeleted()
	{
		Game.Start();
		Game.Do("wait 2");
		// Remember-me is on right after start-up, so SaveUserCredentials stores both fields.
		Assert.True(Login.CheckRememberMeStatus());
		Login.pUserName = "dad@example.com";
		Login.pPassword = "hunter22";
		Login.SaveUserCredentials();
		Assert.NotEqual("hunter22", PlayerPrefs.GetString("REM_PASSWORD"));

		// Restarting on the same data path reads the stored password back in plain form.
		Game.Start(inDataPath: Game.DataPath);
		Game.Do("wait 2");
		Assert.True(Login.IsUserInfoSaved());
		Assert.Equal("hunter22", Login.pPassword);
		Assert.Equal("dad@example.com", Login.pStoredUserName);

		Login.DeleteUserCredentials();
		Assert.Equal("", PlayerPrefs.GetString("REM_USER_NAME"));
		// After the call with true, no credentials count as saved and the remember-me value is 0.
		Login.DeleteUserCredentials(true);
		Assert.False(Login.IsUserInfoSaved());
		Assert.Equal(0, Login.GetRememberMeInfo());
	}
}
