/*
 * Tests dialogs, news, more games, prefetching, notifications and sound switches by starting the
 * whole game with Game.Start, driving it through Game.Do commands, and reading printed lines and
 * found objects. Receiver records the callback messages that dialogs send by name, so each test
 * compares the exact list and order of calls. Tests that set environment variables, static fields
 * or PlayerPrefs reset them in finally blocks, so later tests begin with defaults.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Gets the dialogs' and panels' messages by name.
public class Receiver : MonoBehaviour
{
	/// <summary>
	/// Holds each message name in arrival order; tests compare the whole list, so an extra or
	/// repeated callback fails them.
	/// </summary>
	public List<string> Got = new List<string>();
	void OnYes() { Got.Add("OnYes"); }
	void OnNo() { Got.Add("OnNo"); }
	void OnOK() { Got.Add("OnOK"); }
	void OnUIUpsellClosed() { Got.Add("OnUIUpsellClosed"); }

	public static Receiver Make() { return new GameObject("Receiver").AddComponent<Receiver>(); }
}

public class ServicesTests
{
	[Fact]
	public void UpsellCloseTellsItsObjectAndCloses()
	{
		Game.Start();
		// Two seconds lets startup reach the title before the upsell page is opened.
		Game.Do("wait 2", "open KAUIUpSellWebSite");
		Receiver lTarget = Receiver.Make();
		// The message object is set after the page opens, so the close callback goes to the
		// receiver.
		Engine.FindActive("KAUIUpSellWebSite").GetComponent<KAUIUpSellWebSite>()._MessageObject = lTarget.gameObject;
		Game.Do("click BtnClose");
		Assert.Equal(new[] { "OnUIUpsellClosed" }, lTarget.Got);
		Assert.Null(Engine.FindActive("KAUIUpSellWebSite"));
	}

	[Fact]
	public void MessageBoxShowsItsTextAndLabelledButtonsAndSendsTheCallback()
	{
		Game.Start();
		Game.Do("wait 2");
		Receiver lTarget = Receiver.Make();
		// "Save" labels the yes button and the no label is empty; OnYes and OnNo are the message
		// names sent to the receiver.
		GameUtilities.DisplayMBMessage(null, new LocaleString("Save this page?"), "Save", "", "OnYes", "OnNo", lTarget.gameObject);
		Game.Do("show", "click YesBtn");
		Assert.True(Game.Printed("show TxtMessage \"Save this page?\""));
		Assert.True(Game.Printed("show YesBtn \"Save\""));
		// With an empty label NoBtn is not listed by "show".
		Assert.False(Game.Printed("show NoBtn"));
		Assert.Equal(new[] { "OnYes" }, lTarget.Got);
		Assert.Null(Engine.FindActive("UiGenericDB"));
	}

	[Fact]
	public void ToolkitDialogsSendTheirCallbackAndGoAway()
	{
		Game.Start();
		Game.Do("wait 2");
		Receiver lTarget = Receiver.Make();
		// The No click sends OnNo and removes UiGenericDB before the next dialog opens.
		GameUtilities.DisplayYesNoMessage("PfUiGenericDB", "Delete the picture?", lTarget.gameObject, "OnYes", "OnNo");
		Game.Do("click NoBtn");
		Assert.Null(Engine.FindActive("UiGenericDB"));

		GameSettings.pInstance.ShowOkMessageDialog("No network.", "Oops", "OnOK", lTarget.gameObject);
		Assert.Equal("Oops", Engine.FindActive("TxtHeader").GetComponent<UILabel>().text);
		Game.Do("click OKBtn");
		GameSettings.DestroyGenericDB();
		Game.Do("wait 0.1");
		// The order is the No callback first, then OK, and both dialogs are gone afterwards.
		Assert.Equal(new[] { "OnNo", "OnOK" }, lTarget.Got);
		Assert.Null(Engine.FindActive("PfUiGenericDB"));
		// Closing the dialogs also clears the global exclusive UI.
		Assert.Null(KAUI._GlobalExclusiveUI);
	}

	[Fact]
	public void ExerciseDialogsSendTheirButtonsMessages()
	{
		Game.Start();
		Receiver lTarget = Receiver.Make();
		UiXsQuitConfirmDB lDB = new GameObject("QuitDB").AddComponent<UiXsQuitConfirmDB>();
		string[] lNames = { "OKBtn", "CloseBtn", "YesBtn", "NoBtn" };
		// Four buttons at x 0, 100, 200 and 300, y 400, named in this order.
		for (int i = 0; i < lNames.Length; i++) lDB.AddButton(new Texture2D(64, 64), 100 * i, 400, 0).SetName(lNames[i]);
		lDB.AddItem(new UiText { _Name = "TxtArea" });
		// With this visibility the OK click sends nothing, and only the No click reaches the
		// receiver.
		lDB.SetButtonVisibility(false, false, true, true);
		lDB.SetText("Leave the exercise?", false);
		lDB._MessageObject = lTarget.gameObject;
		lDB._NoMessage = "OnNo";
		Game.Do("click OKBtn", "click NoBtn");
		Assert.Equal(new[] { "OnNo" }, lTarget.Got);
	}

	[Fact]
	public void PromptFrequencyAndTimeFormats()
	{
		Game.Start();
		bool[] lReached = new bool[6];
		for (int i = 0; i < 6; i++) lReached[i] = GameUtilities.HasPromptFrequencyReached("RateApp", 3);
		// With a frequency of 3, six calls are true on the third and sixth.
		Assert.Equal(new[] { false, false, true, false, false, true }, lReached);
		// 125.5 s gives 2 minutes, 5 seconds and 50 hundredths.
		Assert.Equal("02:05:50", GameUtilities.TimeFormatMS(125.5f));
		// 59.9 s shows as 59, not 60: the fraction is dropped.
		Assert.Equal("00:59", GameUtilities.TimeFormat(59.9f));
		Assert.Equal("125", GameUtilities.FormatCount(125));
	}

	[Fact]
	public void NewsListsARowPerMessageCutsLongAlertsAndOpensTheDescription()
	{
		Game.Start();
		Game.Do("wait 2", "open KAUiNotificationNews");
		KAUiParents lParents = ObjRefManager.pInstance._KAUiParents;
		// The parent buttons are hidden first, so that closing the news can be seen showing BtnBuy
		// again.
		lParents.ShowButtons(false);
		KAUiNotificationScroll lScroll = Engine.FindActive("NewsScroll").GetComponent<KAUiNotificationScroll>();
		KAWidget[] lRows = lScroll.GetItems();
		Assert.Equal(3, lRows.Length);
		// The first message is too long, so its row text is cut and ends in "...".
		Assert.Equal("New stickers are waiting for every letter of the alphabet: open the book...", lRows[0].FindChildItem("TxtMessage").GetText());
		Assert.Equal("Save your pages to the album.", lRows[1].FindChildItem("TxtMessage").GetText());
		Assert.Equal("IconNewsLetters", lRows[0].FindChildItem("IconMessage").GetTexture().name);
		Assert.Equal("IconNewsAlbum", lRows[1].FindChildItem("IconMessage").GetTexture().name);
		// The third row has no icon texture.
		Assert.Null(lRows[2].FindChildItem("IconMessage").GetTexture());

		Game.Do("click news_1");
		// Clicking news_1, the second row, opens its full description text.
		Assert.Equal("Tap Save on a page you made: it goes to My Album, where you can see it again.", Engine.FindActive("TxtDescription").GetComponent<UILabel>().text);
		Game.Do("click BtnOK", "key Escape");
		Assert.Null(Engine.FindActive("KAUiNotificationDescription(Clone)"));
		Assert.Null(Engine.FindActive("KAUiNotificationNews"));
		Assert.True(lParents.FindItem("BtnBuy").GetVisibility());

		// The description's Close shuts the whole news screen.
		Game.Do("open KAUiNotificationNews", "wait 1", "click news_0", "click KAUiNotificationDescription(Clone)/BtnClose", "wait 1");
		Assert.Null(Engine.FindActive("KAUiNotificationDescription(Clone)"));
		Assert.Null(Engine.FindActive("KAUiNotificationNews"));
	}

	[Fact]
	public void NewsWithoutMessagesSaysSo()
	{
		Game.Start();
		// The variable is set after startup but before the news screen opens, and it points at a
		// file that yields no messages.
		System.Environment.SetEnvironmentVariable("GAME_NEWS_FILE", System.IO.Path.Combine(Game.DataPath, "none.xml"));
		try { Game.Do("wait 2", "open KAUiNotificationNews"); }
		finally { System.Environment.SetEnvironmentVariable("GAME_NEWS_FILE", null); }
		Assert.Empty(Engine.FindActive("NewsScroll").GetComponent<KAUiNotificationScroll>().GetItems());
		Assert.True(Engine.FindActive("TxtNoMessages").GetComponent<UILabel>().enabled);
	}

	[Fact]
	public void MoreGamesSelectsThePressedGameAndAHoldLaunchesTheInstalledPartnerApp()
	{
		System.Environment.SetEnvironmentVariable("GAME_INSTALLED_APPS", "com.example.hyperblast");
		try
		{
			Game.Start();
			Game.Do("wait 2", "open UIMoreGamesScroll");
			UIMoreGamesScroll lList = Engine.FindActive("GameList").GetComponent<UIMoreGamesScroll>();
			List<string> lSelected = new List<string>();
			// Each selection is recorded by widget name.
			lList.onItemSelected = (inWidget, inList) => lSelected.Add(inWidget.name);
			Game.Do("click BtnAllGames", "hold BtnHyperBlast 0.2");
			// A 0.2 s hold is too short to launch the installed app.
			Assert.False(Game.Printed("android currentActivity.LaunchApp com.example.hyperblast"));
			Game.Do("hold BtnHyperBlast 1");
			// The list has two entries for the click and two for each hold.
			Assert.Equal(new[] { "BtnAllGames", "BtnAllGames", "BtnHyperBlast", "BtnHyperBlast", "BtnHyperBlast", "BtnHyperBlast" }, lSelected);
			Assert.Equal("BtnHyperBlast", lList.mSelectedItem.name);
			Assert.True(Game.Printed("android currentActivity.LaunchApp com.example.hyperblast"));
		}
		finally { System.Environment.SetEnvironmentVariable("GAME_INSTALLED_APPS", null); }
		// Once the installed apps variable is cleared, a long hold on BtnAllGames over the login
		// panels opens the store URL.
		Assert.False(Game.Printed("url https://apps.example/google/moregames"));
		Game.Do("open PfUIRegisterLoginPanel", "open PfUiLogIn", "hold BtnAllGames 1");
		Assert.True(Game.Printed("url https://apps.example/google/moregames"));
	}

	[Fact]
	public void PrefetchFetchesTheTitlesBundlesInOrderTwoAtATimeAndLockedOnesForMembersOnly()
	{
		foreach (bool lMember in new[] { false, true })
		{
			// The prefetch list is static: a start of the program reads it afresh.
			foreach (string lField in new[] { "mPrefetchData", "mCurrentLevelData" })
				typeof(PrefetchManager).GetField(lField, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			((List<PrefetchDataLevel>)typeof(PrefetchManager).GetField("mList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
			// Prefetching runs once as a non-member and once as a member; the flag is reset in
			// finally.
			SubscriptionInfo.pIsMember = lMember;
			try
			{
				Game.Start();
				Game.Do("wait 3");
			}
			finally { SubscriptionInfo.pIsMember = false; }
			string[] lFetched = Game.Lines.Where(l => l.StartsWith("^^^^^^Prefetching ") && l.Contains(" CurrentIndex ")).ToArray();
			// A non-member gets 10 fetches and a member 52, because locked bundles are fetched
			// only for members.
			Assert.Equal(lMember ? 52 : 10, lFetched.Length);
			Assert.StartsWith("^^^^^^Prefetching RS_DATA/PfUiReadLetterA.unity3d CurrentIndex 0 PendingCount 0", lFetched[0]);
			// The second fetch starts with one still pending, and the third after both finish: at
			// most two run at once.
			Assert.StartsWith("^^^^^^Prefetching RS_DATA/PfUiStickersLetterA.unity3d CurrentIndex 1 PendingCount 1", lFetched[1]);
			Assert.StartsWith("^^^^^^Prefetching RS_DATA/PfUiReadLetterB.unity3d CurrentIndex 2 PendingCount 0", lFetched[2]);
			// Every fetch that starts has a matching completed line.
			Assert.Equal(lFetched.Length, Game.Lines.Count(l => l.EndsWith(".unity3d completed *******")));
		}
	}

	[Fact]
	public void APushNotificationShowsAsAnAlertAndARegistrationErrorIsLogged()
	{
		Game.Start();
		Game.Do("wait 2");
		// Writing Notifications.txt into the data path after startup delivers a push shown as an
		// alert.
		System.IO.File.WriteAllText(System.IO.Path.Combine(Game.DataPath, "Notifications.txt"), "New stickers in the book!\n");
		Game.Do("wait 0.1");
		Assert.True(Game.Printed("alert Notification: New stickers in the book!"));

		// With no network, push registration fails and the error is logged.
		Game.Start(inNetwork: false);
		Game.Do("wait 1");
		Assert.True(Game.Printed("Notification error = push registration failed: no network"));
	}

	[Fact]
	public void SoundSwitchesKeptInPlayerPrefsMuteTheirPools()
	{
		Game.Start();
		Game.Do("wait 2");
		AudioClip lClip = Engine.FindActive("PfUiTitle").GetComponent<UiTitle>()._MenuMusic;
		// A stored 0 for TOMP before Init mutes the music pool, so only the SFX play is printed.
		PlayerPrefs.SetInt("TOMP", 0);
		try
		{
			SoundTurnOffManager.Init();
			SnChannel.Play(lClip, "Music_Pool", true);
			SnChannel.Play(lClip, "SFX_Pool", true);
		}
		finally { SoundTurnOffManager.pIsMusicOn = true; }
		SnChannel.Play(lClip, "Ambient_Pool", true);
		Assert.Equal(new[] { "sound MenuMusic on SFX_Pool", "sound MenuMusic on Ambient_Pool" }, Game.Lines.Where(l => l.StartsWith("sound MenuMusic")));
		// Setting pIsMusicOn back to true leaves TOMP at 1 afterwards.
		Assert.Equal(1, PlayerPrefs.GetInt("TOMP", 0));
	}
}
