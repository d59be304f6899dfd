/*
 * Drives the program from its title into the ABC book through Game.Start and scripted Game.Do
 * commands, and checks the book's tutorial, restored pages, letters, trays, stickers and clear
 * prompt. Printed lines gather in Game.Lines, so presence is checked with Game.Printed and order
 * by comparing their indexes. Open must come first in each test, since Game.Start resets the
 * engine. PlayerPrefs and pair data are set before the BtnRead click so the book finds them when
 * it opens.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BookTests
{
	// From the title into the book; the tutorial counts as played unless asked for.
	static ABCBook Open(bool inTutorialPlayed = true, params string[] inPairData)
	{
		// Each start resets the engine and clears Lines on a new data folder, so no earlier test
		// shows through.
		Game.Start();
		Game.Do("wait 2");
		if (inTutorialPlayed) PlayerPrefs.SetInt("ABCBookTutorialPlayed", 1);
		PlayerPrefs.Save();
		// inPairData is flat key, value, key, value: ("CurrentLetter", "C", "LetterC", xml) stores
		// two entries, and an odd length throws IndexOutOfRangeException on its last key.
		for (int i = 0; i < inPairData.Length; i += 2) GameSettings.pInstance.pPairData.SetValue(inPairData[i], inPairData[i + 1]);
		Game.Do("click BtnRead", "wait 1");
		return Object.FindObjectOfType(typeof(ABCBook)) as ABCBook;
	}

	// The stickers on the page, by name.
	static List<string> Page()
	{
		List<string> lNames = new List<string>();
		// Only direct children are listed, in child order, so whole-list checks also test the
		// order of placing.
		foreach (Transform t in Engine.FindActive("ABCBook").transform)
		{
			KAButton lButton = t.GetComponent<KAButton>();
			// A visible KAButton whose name does not start with Btn counts as a sticker, which
			// leaves out the book's own buttons.
			if (lButton != null && lButton.GetVisibility() && !t.name.StartsWith("Btn")) lNames.Add(t.name);
		}
		return lNames;
	}

	static string Letter() { return Engine.FindActive("ReadLetter(Clone)").GetComponent<UILabel>().text; }

	/// <summary>
	/// Gives -1 for a line never printed, so Index(a) &lt; Index(b) also holds when a is missing.
	/// </summary>
	static int Index(string inLine) { return Game.Lines.IndexOf(inLine); }

	[Fact]
	public void FirstOpenRunsTheTutorialStepsOnceWithVOMutedThenTheAdAndTheIdleClip()
	{
		ABCBook lBook = Open(false);
		Assert.Equal(KAUIState.NOT_INTERACTIVE, lBook.GetState());
		Assert.Equal(KAUIState.DISABLED, lBook.FindItem("BtnABCClearIcon").GetState());
		Assert.True(Engine.FindActive("BtnSkip").GetComponent<UILabel>().enabled);
		// Played straight onto VO_Pool; its missing print shows that the pool is muted while the
		// tutorial runs.
		SnChannel.Play(lBook._ConfirmClearPageVO, "VO_Pool", true);
		Assert.False(Game.Printed("sound ConfirmClearPageVO on VO_Pool"));
		Game.Do("wait 12");
		// By 12 s, step 0 Letters has ended before step 1 Stickers starts, and the ad is asked for
		// only after step 2 ClearPage ends.
		Assert.True(Index("Started : 0, Letters") < Index("Ended : 0, Letters"));
		Assert.True(Index("Ended : 0, Letters") < Index("Started : 1, Stickers"));
		Assert.True(Index("Ended : 2, ClearPage") < Index("Ad requested: READ_AD (ALWAYS), no ad server to show it"));
		Assert.True(Game.Printed("sound TutLettersVO on Tutorial_Pool"));
		Assert.Equal(KAUIState.INTERACTIVE, lBook.GetState());
		Assert.False(Game.Printed("sound IdleTutorialVO on VO_Pool"));
		Game.Do("wait 20");
		Assert.True(Game.Printed("sound IdleTutorialVO on VO_Pool"));

		// A second opening starts no tutorial step but asks for the ad again, so the ad follows
		// every opening.
		Game.Do("click BtnBack", "wait 1", "click BtnRead", "wait 1");
		Assert.Single(Game.Lines.FindAll(l => l == "Started : 0, Letters"));
		Assert.Equal(2, Game.Lines.FindAll(l => l.StartsWith("Ad requested")).Count);
	}

	[Fact]
	public void SkippingEndsTheTutorialForGoodWithoutTheIdleClip()
	{
		Open(false);
		Game.Do("click BtnSkip", "wait 1");
		Assert.True(Index("Ad requested: READ_AD (ALWAYS), no ad server to show it") > Index("Started : 0, Letters"));
		Assert.False(Game.Printed("Started : 1, Stickers"));
		Game.Lines.Clear();
		Game.Do("click ReadLetter(Clone)", "wait 21");
		Assert.True(Game.Printed("sound LetterAVO on VO_Pool"));
		Assert.False(Game.Printed("sound IdleTutorialVO on VO_Pool"));
		Assert.Equal(1, PlayerPrefs.GetInt("ABCBookTutorialPlayed", 0));
	}

	[Fact]
	public void OpeningRestoresTheSavedLetterStickersAndUnlockedStickers()
	{
		SavedStickers lSaved = new SavedStickers();
		lSaved._Stickers.Add(new SavedStickerData { _WidgetName = "StickerC1", _SpriteName = "StickerC1", _Position = new Vector3(300, 400, 0) });
		lSaved._Stickers.Add(new SavedStickerData { _WidgetName = "StarC", _SpriteName = "StarC", _IsUnlockedSticker = true, _Position = new Vector3(200, 300, 0) });
		// The stickers go in as the text ProcessSendObject makes, under the key Letter plus the
		// letter; UnlockedStickers is a comma list.
		ABCBook lBook = Open(true, "CurrentLetter", "C", "LetterC", WsWebService.ServiceCall.ProcessSendObject(lSaved), "UnlockedStickers", "StarC,StarD");
		Assert.Equal("C", Letter());
		Assert.Equal(new List<string> { "StickerC1", "StarC" }, Page());
		Assert.Equal(300f, Engine.FindActive("ABCBook/StickerC1").transform.localPosition.x);
		Assert.Equal("StarC", Engine.FindActive("ABCBook/StarC").GetComponent<KAWidget>().GetTexture().name);
		// StarD is listed as unlocked but is not in the tray on letter C.
		Assert.NotNull(Engine.FindActive("StickerMenu/Grid/StarC"));
		Assert.Null(Engine.FindActive("StickerMenu/Grid/StarD"));
		Assert.Equal(KAUIState.INTERACTIVE, lBook.FindItem("BtnABCClearIcon").GetState());
	}

	[Fact]
	public void LettersChangeByTrayAndFlickAndTheLetterAlternatesItsClips()
	{
		ABCBook lBook = Open();
		Texture lBackground = lBook._BackgroundWidget.GetTexture();
		Game.Do("click BtnABCLetterIcon", "click D", "wait 1");
		Assert.Equal("D", Letter());
		Assert.NotEqual(lBackground, lBook._BackgroundWidget.GetTexture());
		// Taps on the letter alternate LetterDVO and PronounceDVO, so three taps give two and one;
		// SongDVO and PoemDVO play in click order.
		Game.Do("wait 2", "click ReadLetter(Clone)", "click ReadLetter(Clone)", "wait 3", "click ReadLetter(Clone)", "click BtnABCSongIcon", "click BtnABCPoemIcon");
		Assert.Equal(2, Game.Lines.FindAll(l => l == "sound LetterDVO on VO_Pool").Count);
		Assert.Single(Game.Lines.FindAll(l => l == "sound PronounceDVO on VO_Pool"));
		Assert.True(Index("sound SongDVO on VO_Pool") < Index("sound PoemDVO on VO_Pool"));
		Game.Do("drag FlickObject -300 0", "wait 1");
		Assert.Equal("E", Letter());
		Assert.True(Game.Printed("sound PageSwipeSFX on SFX_Pool"));
	}

	[Fact]
	public void FlicksWrapAtTheEndsAndTheFreeVersionKeepsToAToE()
	{
		Open(true, "CurrentLetter", "Z");
		// Left from Z wraps to A, right from A goes to E as the free version's last letter, and
		// left from E wraps back to A.
		Game.Do("drag FlickObject -300 0", "wait 1");
		Assert.Equal("A", Letter());
		Game.Do("drag FlickObject 300 0", "wait 1");
		Assert.Equal("E", Letter());
		Game.Do("drag FlickObject -300 0", "wait 1");
		Assert.Equal("A", Letter());
		// A 100-unit flick is too short to turn the page, and picking F keeps A while offering the
		// upgrade.
		Game.Do("drag FlickObject -100 0", "wait 1");
		Assert.Equal("A", Letter());
		Game.Do("click BtnABCLetterIcon", "click F", "wait 1");
		Assert.Equal("A", Letter());
		Assert.NotNull(Engine.FindActive("BtnUpgradeNow"));
	}

	[Fact]
	public void TrayButtonsShowTheirTrayAndThePanelSlidesByClickAndDrag()
	{
		ABCBook lBook = Open();
		Game.Do("click BtnABCLetterIcon");
		// _MenuList[0] is the letter tray and [1] the sticker tray; each button shows its own
		// tray, hides the other and plays its voice clip.
		Assert.True(lBook._MenuList[0].GetVisibility());
		Assert.False(lBook._MenuList[1].GetVisibility());
		Assert.True(Game.Printed("sound LetterButtonVO on VO_Pool"));
		Game.Do("click BtnABCStickerIcon");
		Assert.True(lBook._MenuList[1].GetVisibility());
		Assert.False(lBook._MenuList[0].GetVisibility());
		Assert.True(Game.Printed("sound StickerButtonVO on VO_Pool"));

		// A tap slides the panel out past x 1099 within 8 s, and a 60-unit drag to the left slides
		// it back below 901.
		Game.Do("click BtnABCSlidingPanel", "wait 8");
		Assert.True(Game.Printed("sound PanelSlideOutSFX on SFX_Pool"));
		Assert.True(lBook._SlidingPanel.transform.localPosition.x > 1099);
		Game.Do("drag BtnABCSlidingPanel -60 0", "wait 8");
		Assert.True(Game.Printed("sound PanelSlideInSFX on SFX_Pool"));
		Assert.True(lBook._SlidingPanel.transform.localPosition.x < 901);
	}

	[Fact]
	public void StickersArePlacedDraggedTappedAndSavedWithThePage()
	{
		Open();
		Vector3 lFirstSlot = Engine.FindActive("StickerA1").transform.position;
		// A tap places StickerA1, and two drags put StickerA2 on the page with its x between 630
		// and 650.
		Game.Do("click StickerA1", "drag StickerA2 -300 0", "drag StickerA2 -60 0");
		Assert.Equal(new List<string> { "StickerA1", "StickerA2" }, Page());
		Assert.InRange(Engine.FindActive("ABCBook/StickerA2").transform.localPosition.x, 630, 650);
		Game.Do("drag ABCBook/StickerA2 0 -100");
		Assert.InRange(Engine.FindActive("ABCBook/StickerA2").transform.localPosition.y, 534, 554);
		Game.Do("drag ABCBook/StickerA2 400 0");
		Assert.Equal(new List<string> { "StickerA1" }, Page());
		Game.Lines.Clear();
		Game.Do("click ABCBook/StickerA1");
		Assert.True(Game.Printed("sound StickerA1VO on VO_Pool"));
		Assert.True(Engine.FindActive("ABCBook/StickerA1").GetComponent<StickerAnimation>().enabled);
		// Changing letter empties the page and stores A's stickers as XML under LetterA.
		Game.Do("click BtnABCLetterIcon", "click B", "wait 1");
		Assert.Empty(Page());
		Assert.Contains("<_WidgetName>StickerA1</_WidgetName>", GameSettings.pInstance.pPairData.GetValue("LetterA"));
		// The new letter's tray starts at the first slot, as A's did.
		Assert.Equal(lFirstSlot, Engine.FindActive("StickerB1").transform.position);
	}

	[Fact]
	public void AtTheStickerLimitTheOldestStickerGoes()
	{
		ABCBook lBook = Open();
		// Lowered to 2 so a third sticker reaches the limit: StickerA1, placed first, goes, and
		// the newest comes last.
		lBook._StickerLimit = 2;
		Game.Do("click StickerA1", "click StickerA2", "click Song");
		Assert.Equal(new List<string> { "StickerA2", "Song" }, Page());
	}

	[Fact]
	public void ClearPageAsksFirstAndNoKeepsThePage()
	{
		ABCBook lBook = Open();
		Game.Do("click BtnABCClearIcon");
		Assert.Null(Engine.FindActive("YesBtn"));
		Game.Do("click StickerA1", "click BtnABCClearIcon");
		Assert.Equal("Are you sure you want to clear this page?", Engine.FindActive("TxtDialog").GetComponent<UILabel>().text);
		// No keeps the sticker; Yes clears the page with ClearPageSFX and disables the icon again.
		Game.Do("click NoBtn");
		Assert.Equal(new List<string> { "StickerA1" }, Page());
		Game.Do("click BtnABCClearIcon", "click YesBtn");
		Assert.Empty(Page());
		Assert.True(Game.Printed("sound ClearPageSFX on SFX_Pool"));
		Assert.Equal(KAUIState.DISABLED, lBook.FindItem("BtnABCClearIcon").GetState());
	}

	[Fact]
	public void LeavingSavesThePageAndASecondRunRestoresIt()
	{
		Open();
		// The trace icon loads TraceMode starting on C, which is passed as its character code.
		Game.Do("click BtnABCLetterIcon", "click C", "wait 1", "click BtnABCStickerIcon", "click StickerC2", "click BtnABCTraceIcon", "wait 1");
		Assert.Equal("TraceMode", Game.Level);
		Assert.Equal((int)'C', UiTraceMode._StartLetterCode);

		// A new start on the same DataPath stands for the next run; C and StickerC2 come back, so
		// leaving for trace saved the page.
		Game.Start(inDataPath: Game.DataPath);
		Game.Do("wait 2", "click BtnRead", "wait 1");
		Assert.Equal("C", Letter());
		Assert.Equal(new List<string> { "StickerC2" }, Page());
		Game.Do("click BtnABCGalleryIcon", "wait 1");
		Assert.Equal("Gallery", Game.Level);
		Game.Start(inDataPath: Game.DataPath);
		Game.Do("wait 2", "click BtnRead", "wait 1", "click BtnBack", "wait 1");
		Assert.Equal("MainMenu", Game.Level);
	}
}
