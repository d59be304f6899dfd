/*
 * Tests the letter tracing mode: helpers start the game, open TraceMode on a chosen letter, read
 * the saved trace history back from pair data, and list the sticker children. Tests trace by
 * dragging StartMarker; a drag of 0, -200 completes B's stroke, while other drags count as wrong
 * traces. Tests check the stickers laid, sounds, saved counts and the order of finishing modes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TraceTests
{
	static void Start()
	{
		Game.Start();
		Game.Do("wait 2");
	}

	// The title, then the trace mode on a letter as the book's trace button opens it; the
	// stroke's markers are shown and the finger starts its first demo.
	static UiTraceMode Open(char inLetter)
	{
		Start();
		// The static letter code must be set before the level loads, so the mode opens on it.
		UiTraceMode._StartLetterCode = inLetter;
		Application.LoadLevel("TraceMode");
		Game.Do("wait 1");
		return Engine.FindActive("PfUiTraceMode").GetComponent<UiTraceMode>();
	}

	static TraceData Saved(char inLetter)
	{
		// Pair data is loaded again before reading, so the history returned is what was saved.
		PairData.Load(GameSettings.pInstance._PairDataID, null, null);
		TraceHistory lHistory = UtSerialization.DeserializeXML<TraceHistory>(GameSettings.pInstance.pPairData.GetValue("TraceHistory"));
		// Find gives null when no record exists for the letter.
		return lHistory._TraceData.Find(d => d._Letter == inLetter);
	}

	static Vector3 Position(string inName) { return Engine.FindActive(inName).transform.position; }

	/// <summary>
	/// The stickers are the children of TraceStickers, in child order.
	/// </summary>
	static List<Transform> Stickers() { return Engine.FindActive("TraceStickers").transform.Cast<Transform>().ToList(); }

	[Fact]
	public void TracingAOneStrokeLetterFromTheBookRecordsItAndMovesOn()
	{
		Start();
		// Reaches trace mode through the book: read, skip, letters, B, then the trace icon.
		Game.Do("click BtnRead", "wait 1", "click BtnSkip", "wait 1", "click BtnABCLetterIcon", "wait 1", "click B", "wait 1", "click BtnABCTraceIcon", "wait 1");
		Assert.Equal("B", Engine.FindActive("UpperCase").GetComponent<UILabel>().text);
		Assert.True(Game.Printed("sound MarkerAppear on DEFAULT_POOL"));
		Game.Do("wait 2", "drag StartMarker 0 -200", "wait 1");
		Assert.True(Game.Printed("sound LetterBVO on VO_Pool"));
		TraceData lData = Saved('B');
		// One finished trace gives a count of 1 and one mode, bouncing stickers, in the history.
		Assert.Equal(1, lData._Count);
		Assert.Equal(1, lData._NumTraceModesCompleted);
		Assert.Equal(new List<TraceMode> { TraceMode.BOUNCING_STICKERS }, lData._Last3ModesPlayed);
		Game.Do("wait 1.5", "click StickerSong");
		Assert.True(Game.Printed("sound SongBVO on VO_Pool"));
		Game.Do("wait 3");
		// After the sticker song the mode moves on to C.
		Assert.Equal("C", Engine.FindActive("UpperCase").GetComponent<UILabel>().text);
		Game.Do("click BtnBack", "wait 1");
		Assert.Equal("ABCBook", Game.Level);
	}

	[Fact]
	public void WrongTracesStartTheStrokeAgainAndGiveTheirHints()
	{
		Open('B');
		KAWidget lFinger = Engine.FindActive("IndexFinger").GetComponent<KAWidget>();
		Game.Do("wait 2", "drag StartMarker 200 0");
		// A sideways drag sends the marker back to its start at (0, 100, 0) and lays no stickers.
		Assert.Equal(new Vector3(0, 100, 0), Position("StartMarker"));
		Assert.Empty(Stickers());
		Assert.False(lFinger.GetVisibility());
		Game.Do("wait 1", "drag StartMarker 0 -20");
		// A short drag of 20 then shows the finger's hint animation.
		Assert.True(lFinger.GetVisibility());
		Assert.True(lFinger.GetComponent<AnimPosition>().enabled);
		// A correct trace then stops the finger.
		Game.Do("drag StartMarker 0 -200");
		Assert.False(lFinger.GetVisibility());
		Assert.True(Game.Printed("sound LetterBVO on VO_Pool"));
	}

	[Fact]
	public void TheConsoleTMCommandShowsTheNextLetterALowerCaseLetterAndRewardsCoins()
	{
		Open('B');
		Game.Do("console TM next", "wait 1");
		Assert.Equal("C", Engine.FindActive("UpperCase").GetComponent<UILabel>().text);
		// A letter changed while its markers are still appearing leaves them behind.
		Game.Do("console TM next", "console TM ltr b", "wait 1");
		Assert.DoesNotContain(Game.Lines, l => l.StartsWith("exception"));
		Assert.Equal("b", Engine.FindActive("LowerCase").GetComponent<UILabel>().text);
		// Showing lower case b hides the upper case label.
		Assert.False(Engine.FindActive("UpperCase").GetComponent<KAWidget>().GetVisibility());
		// The free version opens A to E only.
		Game.Do("console TM ltr z", "wait 1");
		// z is outside the free letters, so b stays shown.
		Assert.Equal("b", Engine.FindActive("LowerCase").GetComponent<UILabel>().text);
		Game.Do("console TM reward 5");
		// Rewarding 5 sets the Coins pref to 5.
		Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
		Game.Do("console help");
		Assert.True(Game.Printed("TM < ltr >"));
	}

	[Fact]
	public void FinishedStickersBounceOrFlyOffAndEndHidden()
	{
		UiTraceMode lTrace = Open('B');
		Game.Do("wait 2", "drag StartMarker 0 -200");
		List<Transform> lStickers = Stickers();
		Game.Do("wait 0.5");
		// Half a second after finishing, the first sticker has risen above y = 100.
		Assert.True(lStickers[0].position.y > 100);
		Game.Do("wait 2");
		Assert.All(lStickers, s => Assert.NotNull(s.GetComponent<StickerBounce>()));
		Assert.All(lStickers, s => Assert.Equal(0f, s.GetComponent<UISprite>().color.a));
		// Bouncing stickers end transparent at -2 × Screen.height.
		Assert.All(lStickers, s => Assert.Equal(-2 * Screen.height, s.position.y, 0.01));

		lTrace.ShowLetter('B');
		Game.Do("wait 1", "drag StartMarker 0 -200");
		lStickers = Stickers();
		Game.Do("wait 2.5");
		Assert.All(lStickers, s => Assert.NotNull(s.GetComponent<StickerFlyAround>()));
		Assert.All(lStickers, s => Assert.Equal(0f, s.GetComponent<UISprite>().color.a));
		// Flying stickers end transparent at least 50 beyond the screen width or height.
		Assert.All(lStickers, s => Assert.True(Mathf.Abs(s.position.x) >= Screen.width + 50 || Mathf.Abs(s.position.y) >= Screen.height + 50));
		Assert.Equal(new List<TraceMode> { TraceMode.BOUNCING_STICKERS, TraceMode.FLYING_STICKERS }, Saved('B')._Last3ModesPlayed);

		// Then the least recently played: bouncing, then flying, whose last play is the older.
		for (int i = 0; i < 2; i++)
		{
			lTrace.ShowLetter('B');
			Game.Do("wait 1", "drag StartMarker 0 -200", "wait 2.5");
		}
		// The history keeps the last three modes; the two oldest plays are dropped.
		Assert.Equal(new List<TraceMode> { TraceMode.FLYING_STICKERS, TraceMode.BOUNCING_STICKERS, TraceMode.FLYING_STICKERS }, Saved('B')._Last3ModesPlayed);
	}

	[Fact]
	public void ThePainterLaysAStickerEveryIntervalAlongTheStroke()
	{
		Open('A');
		Game.Do("wait 2", "drag StartMarker -60 -200");
		List<Transform> lStickers = Stickers();
		// A drag of -60, -200 on A lays 10 stickers, each 18 to 36 from the one before.
		Assert.Equal(10, lStickers.Count);
		for (int i = 1; i < lStickers.Count; i++)
			Assert.InRange(Vector3.Distance(lStickers[i - 1].position, lStickers[i].position), 17.99f, 36f);
	}

	[Fact]
	public void TheFingerMovesThroughTheMarkersWithTheStartMarkerThenLeavesItAtTheStart()
	{
		Start();
		UiTraceMode._StartLetterCode = 'B';
		Application.LoadLevel("TraceMode");
		List<Vector3> lPath = new List<Vector3>();
		for (int i = 0; i < 90; i++)
		{
			// Stepping one frame at a time records the finger path while the finger is visible.
			Engine.Step();
			GameObject lFinger = Engine.FindActive("IndexFinger");
			if (lFinger != null && lFinger.GetComponent<KAWidget>().GetVisibility())
			{
				// The start marker follows a frame behind.
				if (lPath.Count > 0)
					Assert.True(Vector3.Distance(lPath.Last(), Position("StartMarker")) < 0.01f);
				lPath.Add(lFinger.transform.position);
			}
		}
		foreach (Vector3 lMarker in new[] { new Vector3(0, 100, 0), new Vector3(0, 0, 0) })
			Assert.Contains(lPath, p => Vector3.Distance(p, lMarker) < 0.01f);
		// The demo ends at y = -110; then the finger hides and the marker returns to its start.
		Assert.Equal(-110f, lPath.Last().y, 0.01);
		Assert.False(Engine.FindActive("IndexFinger").GetComponent<KAWidget>().GetVisibility());
		Assert.Equal(new Vector3(0, 100, 0), Position("StartMarker"));
	}
}
