/*
 * Tests single components by writing a small scene description to a temporary file, loading it
 * through Engine, then moving time on with Game.Do commands and checking transforms, render
 * settings and printed lines. Load resets the engine and empties the shared Game.Lines list before
 * each load, so Printed checks and line searches see only that run's output. Several tests set
 * static state such as AvAvatar, RsResourceManager, QualitySettings, Physics.gravity or Input
 * before stepping. CutSceneListener turns cut scene messages into printed lines, so the order of
 * events can be compared.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// Issue 13: components that no level of the game holds, each started on a view written for the test.
public class ScriptsTests
{
	// Starts the engine on the view, as `dotnet run --project example FILE` does.
	static void Load(string inView)
	{
		// Each call writes a new GUID-named file under the temp folder, so views written by
		// different tests never overwrite each other.
		string lFile = Path.Combine(Path.GetTempPath(), "abcbook-tests", "view" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.GetDirectoryName(lFile));
		File.WriteAllText(lFile, inView);
		// Reset comes first, then the list is emptied and Output is pointed at it, so every line
		// printed while the level loads lands in an empty list.
		Engine.Reset();
		Game.Lines.Clear();
		Engine.Output = Game.Lines.Add;
		Engine.LoadFirstLevel(lFile);
	}

	// Only the settings it uses, as a saved scene holds them: Unity's loading makes the rest.
	static readonly string CutScene = "object Cam\n\tcomponent Camera\nobject Avatar\nobject Cam2\n\tactive = false\n\tcomponent Camera\n"
		+ "object Listener\n\tcomponent CutSceneListener\nobject Intro\n\tcomponent CsCutScene\n\t\t_MessageObject = @Listener\n"
		+ "\t\t_Actors[0]._ActorName = \"Avatar\"\n\t\t_Actors[0]._Times[0]._Sound = clip:Wind:2\n\t\t_Actors[0]._Times[0]._Animation._Name = \"Walk\"\n"
		+ "\t\t_Actors[0]._Times[0]._Transform._UsePosition = true\n\t\t_Actors[0]._Times[1]._Time = 1\n\t\t_Actors[0]._Times[1]._Transform._UsePosition = true\n"
		+ "\t\t_Actors[0]._Times[1]._Transform._Position = (4, 0, 0)\n"
		+ "\t\t_Actors[1]._Actor = @Cam2\n\t\t_Actors[1]._Times[0]._Action = OFF\n\t\t_Actors[1]._Times[1]._Time = 0.5\n";

	/// <summary>
	/// Engine.FindActive returns null for an object that is not active, as other tests assert, so
	/// Find throws on such a name instead of returning a transform.
	/// </summary>
	static Transform Find(string inName) { return Engine.FindActive(inName).transform; }

	[Fact]
	public void PopFadeInScalesAndFadesByItsKeysThenCompletes()
	{
		// A Panel with PopFadeIn whose child Icon has a sprite: the panel's scale and the child's
		// alpha are both driven.
		Load("object Panel\n\tcomponent PopFadeIn\n\tobject Icon\n\t\tcomponent UISprite\n");
		Game.Do("wait 0.1");
		// At 0.1 s the scale is about halfway (0.5 to 0.6) and the child's alpha is 0.4 to 0.5.
		Assert.InRange(Find("Panel").localScale.x, 0.5f, 0.6f);
		Assert.InRange(Find("Icon").GetComponent<UISprite>().color.a, 0.4f, 0.5f);
		Game.Do("wait 0.2");
		// At 0.3 s the scale goes past 1 (1.05 to 1.18), and completion has not yet been printed.
		Assert.InRange(Find("Panel").localScale.x, 1.05f, 1.18f);
		Assert.False(Game.Printed("PopFadeIn complete on Panel"));
		Game.Do("wait 0.2");
		// At 0.5 s the scale is back at exactly 1 to three places, and only then is completion
		// printed.
		Assert.Equal(1f, Find("Panel").localScale.x, 3);
		Assert.True(Game.Printed("PopFadeIn complete on Panel"));
	}

	[Fact]
	public void CutScenePlaysItsActorsOnOneClockThenLoadsTheNextLevel()
	{
		// The Avatar actor has keys at 0 s (sound, Walk animation, position) and 1 s (x = 4); the
		// Cam2 actor is turned OFF at 0 s and has a last key at 0.5 s.
		Load(CutScene + "\t\t_NextLevelName = \"MainMenu\"\n");
		AvAvatar.pObject = Engine.FindActive("Avatar");
		Game.Do("wait 0.5");
		// The avatar is paused while the cut scene plays.
		Assert.Equal(AvAvatarState.PAUSED, AvAvatar.pState);
		// Halfway between the keys at 0 s and 1 s the avatar should be near x = 4 × 0.5 = 2; the
		// range allows for frame steps.
		Assert.InRange(Find("Avatar").position.x, 1.9f, 2.3f);
		Assert.True(Game.Printed("sound Wind on DEFAULT_POOL"));
		// By 0.5 s the first camera is no longer found active.
		Assert.Null(Engine.FindActive("Cam"));
		Game.Do("wait 1");
		// Only lifecycle lines and the level load are kept; a line beginning "ACTOR_END" does not
		// begin with "END", so the two filters never catch the same line.
		List<string> lOrder = Game.Lines.FindAll(l => l.StartsWith("START") || l.StartsWith("ACTOR_END") || l.StartsWith("END") || l == "level MainMenu");
		// Cam2 ends at its last key (0.5 s) before Avatar (1 s), and the scene's END comes before
		// the next level loads.
		Assert.Equal(new[] { "START Intro", "ACTOR_END Cam2", "ACTOR_END Avatar", "END Intro", "level MainMenu" }, lOrder);
	}

	[Fact]
	public void SpaceSkipsTheCutSceneToThePreviousLevel()
	{
		// With the previous-level marker as the next level and pLastLevel set to MainMenu,
		// skipping should land on MainMenu.
		Load(CutScene + "\t\t_NextLevelName = \"__PREVIOUS_LEVEL__\"\n");
		RsResourceManager.pLastLevel = "MainMenu";
		// Space at 0.2 s comes before the Avatar's last key at 1 s, so the scene ends without an
		// ACTOR_END for Avatar.
		Game.Do("wait 0.2", "key Space");
		Assert.True(Game.Printed("END Intro"));
		Assert.Equal("MainMenu", Game.Level);
		Assert.False(Game.Printed("ACTOR_END Avatar"));
	}

	[Fact]
	public void BlobShadowBelowTheQualityLevelRealShadowAtIt()
	{
		// Two shadow setups: an avatar with a blob projector, and a tree with its own shadow
		// projector.
		Load("object PfAvatar\n\tcomponent Renderer\n\tobject Blob\n\t\tcomponent Projector\n\t\tcomponent BlobToAvatar\n"
			+ "object Tree\n\tcomponent Renderer\n\tobject TreeShadow\n\t\tcomponent Projector\n\t\tcomponent ActivateShadow\n");
		// At the "Simple" quality level both projectors are on and the avatar casts no real
		// shadow.
		QualitySettings.SetQualityLevel(UtUtilities.GetQualityByName("Simple"));
		Game.Do("wait 0.1");
		Assert.True(Find("Blob").GetComponent<Projector>().enabled);
		Assert.False(Find("PfAvatar").renderer.castShadows);
		Assert.True(Find("TreeShadow").GetComponent<Projector>().enabled);

		// Shadow support and the "Good" quality level together switch every projector off and turn
		// on real shadows for both renderers.
		SystemInfo.supportsShadows = true;
		QualitySettings.SetQualityLevel(UtUtilities.GetQualityByName("Good"));
		Game.Do("wait 0.1");
		Assert.False(Find("Blob").GetComponent<Projector>().enabled);
		Assert.True(Find("PfAvatar").renderer.castShadows);
		Assert.False(Find("TreeShadow").GetComponent<Projector>().enabled);
		Assert.True(Find("Tree").renderer.castShadows);
	}

	[Fact]
	public void TiltSetsGravityAndPushesTheBall()
	{
		Load("object Ball\n\tcomponent Rigidbody\n\tcomponent RollAccelerometer\n");
		// Gravity starts at (0, 0, -10); its z stays at -10 after tilting.
		Physics.gravity = new Vector3(0f, 0f, -10f);
		Input.acceleration = new Vector3(0.5f, -0.2f, 0f);
		Game.Do("wait 0.1");
		// From the tilt (0.5, -0.2) the expected gravity x and y are -25 × 0.5 = -12.5 and -25 ×
		// -0.2 = 5.
		Assert.Equal(new Vector3(-12.5f, 5f, -10f), Physics.gravity);
		// The expected ball velocity x is 4 × 3000 / 30 = 400, checked to one decimal.
		Assert.Equal(4 * 3000f / 30f, Find("Ball").rigidbody.velocity.x, 1);
	}

	[Fact]
	public void LevelDataAnswersByQuestLevelId()
	{
		// Uninit before Init makes the level data load again within this test.
		Engine.Reset();
		CoLevelData.Uninit();
		Assert.Equal(UtStatus.SUCCESS, CoLevelData.Init());
		Assert.Equal(3, CoLevelData.GetRecordCount());
		// The record with id 2 sits at index 1; its quest name and the quest level of the record
		// at index 2 are then read.
		Assert.Equal(1, CoLevelData.GetRecordIndex(2));
		Assert.Equal("TraceLetters", CoLevelData.GetValueByID<string>(CoLevelData.tsQuestKey, 2));
		Assert.Equal(3u, CoLevelData.GetValueByIndex<uint>(CoLevelData.tfQuestLevelKey, 2));
		// An unknown id gives index -1, and a value lookup by it gives null rather than throwing.
		Assert.Equal(-1, CoLevelData.GetRecordIndex(9));
		Assert.Null(CoLevelData.GetValueByID<string>(CoLevelData.tsStoreKey, 9));
	}

	[Fact]
	public void LogEventIsPostedToTheHostOfItsUrl()
	{
		// The processor's URL names no port, so for http the request goes to port 80 on loopback.
		TcpListener lListener = new TcpListener(IPAddress.Loopback, 80);
		lListener.Start();
		try
		{
			// The constructed processor is not kept: the queue and stop calls below are static.
			new WsLogEventProcessor("http://127.0.0.1/log/event", "127.0.0.1");
			// An event that fails to go (a null string) is dropped, and the next one still goes.
			WsLogEventProcessor.SendLogEventToQueue(LeEventType.NONE, null);
			WsLogEventProcessor.SendLogEventToQueue(LeEventType.NONE, "user=7&évent=start");
			// The first accepted connection is awaited and not read; the request that is checked
			// comes from the second.
			Assert.True(lListener.AcceptTcpClientAsync().Wait(5000));
			Task<TcpClient> lAccept = lListener.AcceptTcpClientAsync();
			Assert.True(lAccept.Wait(5000));
			MemoryStream lRequest = new MemoryStream();
			// CopyTo reads until the sender closes the connection, so the whole request is in hand
			// before it is decoded.
			lAccept.Result.GetStream().CopyTo(lRequest);
			string lText = Encoding.UTF8.GetString(lRequest.ToArray());
			Assert.StartsWith("POST /log/event HTTP/1.1\r\nHost: 127.0.0.1\r\n", lText);
			Assert.Contains("Content-Length: 19\r\n\r\nuser=7&évent=start\0", lText);
		}
		finally
		{
			// Stopping both in finally frees the port and the event processing even if an
			// assertion fails.
			WsLogEventProcessor.StopEventProcessing();
			lListener.Stop();
		}
	}

	[Fact]
	public void Md5IsLowercaseHexOfTheUtf8Bytes()
	{
		Assert.Equal("5d41402abc4b2a76b9719d911017c592", WsMD5Hash.GetMd5Hash("hello"));
		// The second input holds a non-ASCII letter, so its digest depends on the text encoding
		// used.
		Assert.Equal("be50e8478cf24ff3595bc7307fb91b50", WsMD5Hash.GetMd5Hash("héllo"));
	}

	[Fact]
	public void StickerPlaysARandomMotionThenComesBackToItsPose()
	{
		// Min equals max in each range, so idle time, flick scale and wobble move are fixed values
		// rather than random ones.
		string lView = "object Sticker\n\tposition = (1, 2, 0)\nobject Template\n\tcomponent StickerAnimation\n\t\tenabled = false\n"
			+ "\t\t_IdleTime._Min = 5\n\t\t_IdleTime._Max = 5\n\t\t_FlickAnimation._ScaleFactor._Min = 0.2\n\t\t_FlickAnimation._ScaleFactor._Max = 0.2\n"
			+ "\t\t_WobbleAnimation._MoveFactor._Min = 0.5\n\t\t_WobbleAnimation._MoveFactor._Max = 0.5\n";
		// All four motions are enabled with speed 90 and a one-second run, so whichever one is
		// picked at random ends within 1 s.
		foreach (string lMotion in new[] { "_FlickAnimation", "_WobbleAnimation", "_RotateAnimation", "_Rotate3DAnimation" })
			lView += "\t\t" + lMotion + "._Enable = true\n\t\t" + lMotion + "._Speed._Min = 90\n\t\t" + lMotion + "._Speed._Max = 90\n\t\t" + lMotion + "._Time._Min = 1\n\t\t" + lMotion + "._Time._Max = 1\n";
		Load(lView);
		Transform lSticker = Find("Sticker");
		// A new component on Sticker copies the disabled Template's settings; only the copy runs.
		StickerAnimation lAnim = lSticker.gameObject.AddComponent<StickerAnimation>();
		lAnim.CopyConstructor(Find("Template").GetComponent<StickerAnimation>());
		lAnim.PlayRandomAnim();
		Game.Do("wait 0.3");
		// At 0.3 s at least one of position, scale and rotation has left the rest pose; which one
		// depends on the random motion.
		Assert.False(lSticker.localPosition == new Vector3(1f, 2f, 0f) && lSticker.localScale == Vector3.one && lSticker.rotation == Quaternion.identity);
		Game.Do("wait 1");
		// After 1.3 s in all, past the one-second run, the sticker is back at (1, 2, 0) with unit
		// scale and no rotation.
		Assert.Equal(new Vector3(1f, 2f, 0f), lSticker.localPosition);
		Assert.Equal(Vector3.one, lSticker.localScale);
		Assert.Equal(Quaternion.identity, lSticker.rotation);

		lAnim.SwitchState(StickerAnimation.AnimationType.ROTATE_3D);
		Game.Do("wait 0.3");
		Assert.NotEqual(Quaternion.identity, lSticker.rotation);
		lAnim.StopAnimation();
		// StopAnimation resets the rotation at once, without waiting for a frame.
		Assert.Equal(Quaternion.identity, lSticker.rotation);
	}

	[Fact]
	public void SearchItemSparklesWhileSeenAndTheLensFollowsThePointerUntilT()
	{
		// The camera is at z = -10 and the item is at (2, 3, 0); the Lens binoculars use that
		// camera with an offset of (1, 0).
		Load("object Cam\n\tposition = (0, 0, -10)\n\tcomponent Camera\nobject Search\n\tcomponent UiSearchMode\n\t\t_SparkleParticles = @Sparkle\n"
			+ "object Sparkle\n\tcomponent ParticleEmitter\nobject Item\n\tposition = (2, 3, 0)\n\tcomponent Renderer\n\tcomponent UiSearchItem\n"
			+ "object Lens\n\tcomponent Binoculars\n\t\t_Camera = @Cam\n\t\t_Offset = (1, 0)\n");
		UiSearchItem lItem = Find("Item").GetComponent<UiSearchItem>();
		lItem._SearchMode = Find("Search").GetComponent<UiSearchMode>();
		lItem.Init(new Texture2D(2, 2), null, "Apple");
		// The engine sends OnBecameInvisible and OnBecameVisible as the item goes and comes back.
		lItem.gameObject.SetActive(false);
		// Turning the item off and on again makes it visible, which spawns a sparkle clone.
		lItem.gameObject.SetActive(true);
		Assert.True(lItem.pIsVisible);
		// The sparkle clone is placed at the item and put on the "Collectibles" layer.
		Assert.Equal(new Vector3(2f, 3f, 0f), Find("Sparkle(Clone)").position);
		Assert.Equal(LayerMask.NameToLayer("Collectibles"), Find("Sparkle(Clone)").gameObject.layer);
		lItem.gameObject.SetActive(false);
		Game.Do("wait 0.1");
		// One frame after the item is hidden, its sparkle clone is gone.
		Assert.Null(Engine.FindActive("Sparkle(Clone)"));

		Input.mousePosition = new Vector3(3f, 4f, 0f);
		Engine.SetMouseButton(0, true);
		Game.Do("wait 0.1");
		// With the pointer at (3, 4) and button 0 held, the lens x is the pointer's 3 plus the
		// offset's 1.
		Assert.Equal(new Vector3(4f, 4f, 10f), Find("Lens").position);
		Game.Do("key T");
		Input.mousePosition = new Vector3(7f, 7f, 0f);
		Game.Do("wait 0.1");
		// After T the lens no longer follows: moving the pointer to (7, 7) leaves it at (4, 4,
		// 10).
		Assert.Equal(new Vector3(4f, 4f, 10f), Find("Lens").position);
	}

	[Fact]
	public void RankDressesTheAvatarInItsOutfitAndColourWithTheGauntletFromItsMinimumRank()
	{
		// The gauntlet needs rank 5 and starts inactive; R_Elb_J is the bone it is placed under.
		Load("object PfAvatar\n\tcomponent AvAvatarRank\n\t\t_Gauntlet = @Gauntlet\n\t\t_MinGauntletRank = 5\n\tobject Body\n\t\tcomponent Renderer\n"
			+ "\t\tobject R_Elb_J\nobject Gauntlet\n\tactive = false\n");
		Transform lAvatar = Find("PfAvatar");
		AvAvatar.pObject = lAvatar.gameObject;
		AvatarData.pInstance = AvatarData.CreateDefault();
		// Clearing the rank data leaves SetAvatarRank to supply its own.
		AvRankManager.pRankData = null;
		AvRankManager.SetAvatarRank(1);
		Game.Do("wait 0.1");
		Assert.Equal("Rank/PfBoyTopCadet", AvatarData.pInstance.Parts["Top"]);
		Assert.Equal(new Color(0.2f, 0.4f, 1f), lAvatar.Find("Top").renderer.material.color);
		Assert.Equal(new Color(0.2f, 0.4f, 1f), Find("Body").renderer.material.color);
		// At rank 1, below the minimum of 5, no gauntlet is placed under the elbow.
		Assert.Equal(0, Find("R_Elb_J").childCount);

		AvRankManager.SetAvatarRank(5);
		Game.Do("wait 0.1");
		Assert.Equal("Rank/PfBoyTopCaptain", AvatarData.pInstance.Parts["Top"]);
		// At rank 5 only the top changes to the captain outfit; the legs stay the cadet part.
		Assert.Equal("Rank/PfBoyLegsCadet", AvatarData.pInstance.Parts["Legs"]);
		Assert.Equal(new Color(1f, 0.8f, 0f), lAvatar.Find("Top").renderer.material.color);
		Assert.Equal(1, Find("R_Elb_J").childCount);
		// A colour set for rank 3 turns the body white.
		AvRankManager.SetAvatarRankColor(lAvatar.gameObject, 3);
		Assert.Equal(Color.white, Find("Body").renderer.material.color);
		AvatarData.pInstance.GenderType = Gender.Girl;
		AvRankManager.SetAvatarRank(5);
		// For a girl, the same rank picks the girl's captain top, without a frame being stepped.
		Assert.Equal("Rank/PfGirlTopCaptain", AvatarData.pInstance.Parts["Top"]);
	}

	[Fact]
	public void PlayModePrintsTheClickedWidgetTheSwitcherCallsThePageAndFogComesAndGoes()
	{
		// A touch manager with one button, a product switcher for group 3, and a fog with red
		// colour and density 0.5.
		Load("object Cam\n\tcomponent Camera\nobject PlayMode\n\tcomponent PlayModeTouchManager\n\tobject BtnRocket\n\t\tcomponent KAButton\n\t\tcomponent UISprite\n"
			+ "object Switcher\n\tcomponent CoProductSwitcher\n\t\t_ProductGroupID = 3\nobject Fog\n\tcomponent GrFog\n\t\t_fogColor = (1, 0, 0)\n\t\t_fogDensity = 0.5\n");
		Game.Do("click BtnRocket");
		Assert.True(Game.Printed("BtnRocket"));
		Find("Switcher").SendMessage("OnTrigger");
		Assert.True(Game.Printed("external SwitchProductGroup(3)"));
		// The ambient light is saved before Activate, so Restore can be checked against it.
		Color lAmbient = RenderSettings.ambientLight;
		Find("Fog").GetComponent<GrFog>().Activate();
		Assert.True(RenderSettings.fog);
		Assert.Equal(0.5f, RenderSettings.fogDensity);
		Find("Fog").GetComponent<GrFog>().Restore();
		Assert.False(RenderSettings.fog);
		Assert.Equal(lAmbient, RenderSettings.ambientLight);
	}
}

// Prints the cut scene messages it gets.
public class CutSceneListener : MonoBehaviour
{
	/// <summary>
	/// Prints each message as type then actor name, as in "START Intro", which the cut scene tests
	/// look for.
	/// </summary>
	void OnCutSceneMessage(CsCutSceneEvent inEvent) { Debug.Log(inEvent._Type + " " + inEvent._ActorName); }
}
