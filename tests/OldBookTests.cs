/*
 * Checks reading, the learn quiz and its stars, the one-time tutorial, saving to the album and the
 * ends of the alphabet in the older book, all through Game's scripted commands. Book, LearnMenu
 * and Letter look up their components on PfUiABCBook at each call, so they still work after the
 * level reloads. OpenBook comes first; Answer then reads the current letter to pick which quiz
 * decal to drag.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The older book (level UiABCBook, from the title's Learn button) on the old GUI.
public class OldBookTests
{
	static UiABCBook Book() { return Engine.FindActive("PfUiABCBook").GetComponent<UiABCBook>(); }
	static UiLearnMenu LearnMenu() { return Engine.FindActive("PfUiABCBook").GetComponent<UiLearnMenu>(); }
	static string Letter() { return Book().FindItem("BigLetterItem").GetTexture().name; }

	// From the title into the book; the read tutorial (two steps of 3 s) has played to its end.
	static void OpenBook()
	{
		Game.Start();
		// Eight seconds cover the tutorial's 6 s with 2 s to spare.
		Game.Do("wait 2", "click BtnLearn", "wait 8");
	}

	// Drags the decal of the quiz menu that is (or is not) the current letter's onto the answer.
	static void Answer(bool inRight)
	{
		// Index 6 is the character after Letter: LetterD gives 'D' - 'A' = 3 and the suffix _3,
		// which _13 does not end with.
		string lIndex = "_" + (Letter()[6] - 'A');
		foreach (UiItem lItem in Book().mABCMenu._Items)
		{
			// The first item whose suffix match equals inRight is dragged; if none matches,
			// nothing is dragged.
			if (lItem.GetName().EndsWith(lIndex) != inRight) continue;
			// The offset takes the decal from its screen position to 520, 250, the answer's spot,
			// and 2.5 s let the result show.
			Vector2 lBy = new Vector2(520, 250) - lItem.GetScreenPosition();
			Game.Do("drag " + lItem.GetName() + " " + lBy.x + " " + lBy.y, "wait 2.5");
			return;
		}
	}

	[Fact]
	public void ReadTurnsThePagesPlaysTheLetterAndKeepsADroppedDecal()
	{
		OpenBook();
		Assert.Equal("LetterA", Letter());
		Game.Do("click BtnABCArrowRight");
		Assert.Equal("LetterB", Letter());
		Game.Do("click BtnABCLetterD");
		Assert.Equal("LetterD", Letter());
		Game.Do("drag BigLetterItem -200 0");
		Assert.Equal("LetterE", Letter());
		Game.Do("drag BigLetterItem 200 0");
		Assert.Equal("LetterD", Letter());
		// Two taps on the big letter play both its sound clip and its VO clip, and the poem and
		// song buttons play theirs.
		Game.Do("click BigLetterItem", "click BigLetterItem", "click BtnABCPoem", "click BtnABCSong");
		Assert.True(Game.Printed("sound D_Sound on VO_Pool") && Game.Printed("sound D_VO on VO_Pool"));
		Assert.True(Game.Printed("sound D_Poem on VO_Pool") && Game.Printed("sound D_Song on VO_Pool"));

		// A decal dropped on the page turns up as DroppedDecalItemDog under BtnAllLetters at 445,
		// 242 and plays its sound.
		Game.Do("drag DecalItemDog 400 200", "wait 1");
		UiItem lLetters = Book().FindItem("BtnAllLetters");
		UiItem lDog = Book().FindItem("DroppedDecalItemDog");
		Assert.Same(lLetters, lDog.GetParentItem());
		Assert.True(Game.Printed("sound Dog on VO_Pool"));
		Assert.Equal(new Vector2(445, 242), lDog.GetScreenPosition());
		Assert.Equal(2, Book().mABCMenu.GetNumItems());
	}

	[Fact]
	public void LearnMarksRightAndWrongAndShowsTheStarsThenOkGoesToTheTitle()
	{
		OpenBook();
		// Learn asks first; Yes switches to LEARN with five decals to choose from.
		Game.Do("click BtnLearn", "click YesBtn", "wait 4");
		Assert.Equal(UiABCBook.Mode.LEARN, Book().pMode);
		Assert.Equal(5, Book().mABCMenu.GetNumItems());
		Answer(true);
		// Each question has an indicator whose child 0 marks a right answer and child 1 a wrong
		// one.
		UiItem lFirst = LearnMenu().FindItem("QuestionIndicator");
		Assert.True(lFirst.FindChildItemAt(0).IsVisible());
		Assert.False(lFirst.FindChildItemAt(1).IsVisible());
		Answer(false);
		Assert.True(Game.Printed("sound WrongAnswerSFX on SFX_Pool"));
		Assert.True(LearnMenu()._Items[2].FindChildItemAt(1).IsVisible());
		// Eight more right answers give nine of ten, so the result shows GOOD JOB and five stars,
		// and OK returns to MainMenu.
		for (int i = 0; i < 8; i++)
			Answer(true);
		Game.Do("wait 3");
		Assert.Equal(9, LearnMenu().pNumCorrectAnswers);
		UiResultScreen lResult = Engine.FindActive("PfUiResultScreen").GetComponent<UiResultScreen>();
		Assert.True(lResult._Visible);
		Assert.Equal("GOOD JOB!", lResult.FindItem("TxtCaption")._Text);
		Assert.Equal("You won stars.", lResult.FindItem("TxtDialog")._Text);
		for (int s = 1; s <= 5; s++)
			Assert.True(lResult.FindItem("AniStar" + s).IsVisible());
		Game.Do("click OKBtn", "wait 1");
		Assert.Equal("MainMenu", Game.Level);
	}

	[Fact]
	public void TheTutorialRunsOnceSkipsOnAHeldPressSetsItsKeyAndHelpRunsItAgain()
	{
		Game.Start();
		Game.Do("wait 2", "click BtnLearn", "wait 0.5");
		Assert.True(Game.Printed("sound ReadTutorial1 on VO_Pool"));
		Assert.True(ABCTutorial.pInstance.enabled);
		Assert.False(Book().FindItem("BtnSave")._Interactive);
		bool lFlickered = false;
		for (int i = 0; i < 10; i++, Engine.Step())
			lFlickered |= !Book().FindItem("BtnABCArrowRight").IsVisible();
		Assert.True(lFlickered);
		// A tap is no held press.
		Input.mousePosition = new Vector3(500, 100, 0);
		// A 0.05 s hold does not advance the tutorial, while a press held for 0.5 s does.
		Game.Do("hold 0.05", "wait 0.5");
		Assert.False(Game.Printed("sound ReadTutorial2 on VO_Pool"));
		Engine.SetMouseButton(0, true);
		Game.Do("wait 0.5");
		Engine.SetMouseButton(0, false);
		Assert.True(Game.Printed("sound ReadTutorial2 on VO_Pool"));
		// After step 2 the key holds the string true, the tutorial is off and Save can be used.
		Game.Do("wait 5");
		Assert.Equal("true", PlayerPrefs.GetString("ReadTutorialDone"));
		Assert.False(ABCTutorial.pInstance.enabled);
		Assert.True(Book().FindItem("BtnSave")._Interactive);

		Game.Do("click XsBtnBack", "wait 1", "click BtnLearn", "wait 4");
		Assert.Single(Game.Lines.FindAll(l => l == "sound ReadTutorial1 on VO_Pool"));
		Game.Do("click XsBtnHelp", "wait 0.5");
		Assert.Equal(2, Game.Lines.FindAll(l => l == "sound ReadTutorial1 on VO_Pool").Count);
	}

	[Fact]
	public void SaveWritesThePageAndItsThumbnailAsPngAndTheAlbumListsThem()
	{
		OpenBook();
		// With user 42, each saved file name begins with 42-.
		UserInfo.pInstance = new UserInfo { UserID = "42" };
		Game.Do("click BtnSave", "wait 1");
		Assert.Equal("The picture is saved to My Album. To see the picture tap My Album.", Engine.FindActive("TxtDialog").GetComponent<UILabel>().text);
		foreach (string lName in new string[] { "42-ScreenShot0.png", "42-Thumbnail0.png" })
		{
			byte[] lBytes = File.ReadAllBytes(Path.Combine(Game.DataPath, lName));
			// Only the first four bytes are compared; the image itself is not decoded.
			Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, lBytes[0..4]);
		}
		Game.Do("click OKBtn", "click BtnAlbum", "wait 1");
		Assert.Equal("Gallery", Game.Level);
		UiItem lSlot = Engine.FindActive("PfUiAlbum").GetComponent<UiAlbum>()._Items.Find(i => i.GetName() == "BkgImage" && i.IsVisible());
		Assert.NotNull(lSlot.FindChildItemAt(0).GetTexture());
		Game.Do("click BtnBack", "wait 1", "click XsBtnBack", "wait 1");
		Assert.Equal("MainMenu", Game.Level);
	}

	// The stars by the raw count of right answers: 8 or more 5, 7 gives 3, 5 or 6 gives 2, else 1.
	[Fact]
	public void TheStarsFollowTheCountOfRightAnswers()
	{
		OpenBook();
		UiLearnMenu lMenu = LearnMenu();
		foreach (int lRight in new int[] { 8, 7, 5, 4 })
		{
			lMenu.Restart();
			// OnAnswer returns true only on the tenth answer, and the first lRight answers are
			// right; an eleventh call also returns true.
			for (int i = 0; i < 10; i++)
				Assert.Equal(i == 9, lMenu.OnAnswer(i < lRight));
			Assert.True(lMenu.OnAnswer(true));
			Assert.Equal(lRight > 4 ? "You won stars." : "You won a star.", lMenu.GetResult());
			Assert.Equal(lRight >= 8 ? 5 : lRight == 7 ? 3 : lRight >= 5 ? 2 : 1, lMenu.pNumStarEarned);
		}
	}

	[Fact]
	public void ArrowsAndFlicksStopAtTheEndsAndADecalLetGoOffThePageIsDropped()
	{
		OpenBook();
		// On A the left arrow is hidden and a right flick stays on A; on Z the right arrow is
		// hidden and a left flick stays on Z.
		Assert.False(Book().FindItem("BtnABCArrowLeft").IsVisible());
		Game.Do("drag BigLetterItem 200 0");
		Assert.Equal("LetterA", Letter());
		Game.Do("click BtnABCLetterZ");
		Assert.False(Book().FindItem("BtnABCArrowRight").IsVisible());
		Game.Do("drag BigLetterItem -200 0");
		Assert.Equal("LetterZ", Letter());
		// A decal dragged 600 down leaves the page and is not kept, even after turning to Y.
		Game.Do("drag DecalItemZebra 0 600", "wait 1");
		Assert.Null(Book().FindItem("DroppedDecalItemZebra"));
		Game.Do("drag BigLetterItem 200 0");
		Assert.Equal("LetterY", Letter());
		Assert.Null(Book().FindItem("DroppedDecalItemZebra"));
		Assert.Equal(2, Engine.FindActive("PfUiXsAppButtons").GetComponent<UiXsAppButtons>().GetNumItems());
	}

	[Fact]
	public void NoKeepsTheModeAndTheSaveIsRefusedWhenTheTenSlotsAreFull()
	{
		OpenBook();
		Game.Do("click BtnLearn", "click NoBtn");
		Assert.Equal(UiABCBook.Mode.READ, Book().pMode);
		// Ten empty files fill the slots; their names carry no user prefix, since no user is set
		// here.
		for (int i = 0; i < 10; i++)
			File.WriteAllBytes(Path.Combine(Game.DataPath, "ScreenShot" + i + ".png"), new byte[0]);
		Game.Do("click BtnSave", "wait 1");
		Assert.Equal("Failed to save the image. Please delete old Images from My Album.", Engine.FindActive("TxtDialog").GetComponent<UILabel>().text);
		Assert.False(File.Exists(Path.Combine(Game.DataPath, "Thumbnail0.png")));
		Assert.False(Game.Printed("sound SavedPromptVO on VO_Pool"));
	}
}
