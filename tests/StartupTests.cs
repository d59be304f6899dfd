/*
 * Tests the startup chain, from the expansion file and permission checks through the version check
 * to the title screen, using Game.Start options for network, expansion file, server version,
 * permissions and data path. Each test starts the game afresh, waits, then checks the level,
 * dialog texts, PlayerPrefs and printed lines.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartupTests
{
	[Fact]
	public void ObbGateFetchesTheMissingExpansionFileThenStartsUp()
	{
		Game.Start(inExpansionFile: false);
		Game.Do("wait 2");
		// Without the expansion file at start, it is fetched during startup and its path is found
		// afterwards.
		Assert.NotNull(GooglePlayDownloader.GetMainOBBPath(GooglePlayDownloader.GetExpansionFilePath()));
		Assert.True(Game.Printed("level Startup"));
	}

	[Fact]
	public void ObbGateOfflineShowsTheMessageAndOkRetriesOnceOnline()
	{
		Game.Start(inNetwork: false, inExpansionFile: false);
		Game.Do("wait 1", "click OKBtn");
		// Offline, OK keeps the game on the Launch level showing the connection message.
		Assert.Equal("Launch", Game.Level);
		Assert.Equal("Could not connect to the server. You must have access to the Internet to continue the install.", Engine.FindActive("TxtDialog").GetComponent<UILabel>().text);

		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// Once reachable, OK retries the install; the dialog closes and Startup loads.
		Game.Do("click OKBtn", "wait 2");
		Assert.Null(Engine.FindActive("PfUiGenericDB(Clone)"));
		Assert.True(Game.Printed("level Startup"));
	}

	[Fact]
	public void StartupChecksTheVersionClearsTheCacheAndLoadsTheTitle()
	{
		Game.Start();
		Game.Do("wait 2");
		Assert.Equal("MainMenu", Game.Level);
		Assert.Equal("1.0.0", PlayerPrefs.GetString("BundleVersion"));
		// A first start records bundle version 1.0.0 and reports a version change.
		Assert.True(Game.Printed("app version changed"));
		Assert.Equal(ErrorType.NO_ERROR, GameSettings.pInstance.pError);
		Assert.False(LoginManager.pInstance.ShouldProductMustUpgrade());
		Assert.True(GameSettings.pInstance.pIsSFXOn);
		Assert.False(GameSettings.pInstance._IsFullVersion);
	}

	[Fact]
	public void ASecondStartKeepsTheCacheAndAppliesTheSavedSoundSettings()
	{
		Game.Start();
		Game.Do("wait 2");
		GameSettings.pInstance.pIsSFXOn = false;
		GameSettings.pInstance.SavePairData();

		// Reusing the data path keeps the saved settings and cache, so no version change is
		// reported and SFX stays off.
		Game.Start(inDataPath: Game.DataPath);
		Game.Do("wait 2");
		Assert.Equal("MainMenu", Game.Level);
		Assert.False(Game.Printed("app version changed"));
		Assert.False(GameSettings.pInstance.pIsSFXOn);
		// With SFX off the intro voice-over is not played.
		Assert.False(Game.Printed("sound IntroVO on VO_Pool"));
	}

	[Fact]
	public void VersionCheckFlagsAForcedOrRecommendedUpgrade()
	{
		// Against the app's 1.0.0, server 2.0.0 forces an upgrade while 1.2.0 only recommends one.
		Game.Start(inServerVersion: "2.0.0");
		Game.Do("wait 2");
		Assert.Equal(ErrorType.MUST_UPGRADE, GameSettings.pInstance.pError);

		Game.Start(inServerVersion: "1.2.0");
		Game.Do("wait 2");
		Assert.Equal(ErrorType.UPGRADE_RECOMMENDED, GameSettings.pInstance.pError);
	}

	[Fact]
	public void RefusedStoragePermissionShowsTheDialogAndOkAsksAgain()
	{
		Game.Start(inPermissions: false);
		Game.Do("wait 1");
		// A refused permission stops at Startup with its dialog.
		Assert.Equal("Startup", Game.Level);
		Assert.Equal("Permission to access photos, media and files is required to play the game.", Engine.FindActive("TxtDialog").GetComponent<UILabel>().text);

		AndroidPermissionsManager._PermissionsGranted = true;
		// Once permission is granted, OK asks again and startup goes on to MainMenu.
		Game.Do("click OKBtn", "wait 2");
		Assert.Equal("MainMenu", Game.Level);
	}

	[Fact]
	public void TitlePlaysTheIntroAndItsButtonsLeadOn()
	{
		Game.Start();
		Game.Do("wait 2");
		Assert.True(Game.Printed("sound IntroVO on VO_Pool"));
		Assert.True(Game.Printed("analytics session start"));
		UiAnim2D lMoreGames = (UiAnim2D)Engine.FindActive("PfUiTitle").GetComponent<UiTitle>().FindItem("BtnMoreGames");
		Assert.Equal("Flash", lMoreGames.pAnimName);
		Game.Do("click BtnMoreGames");
		Assert.True(Game.Printed("url https://moregames.example/apps/"));
		Game.Do("click BtnMyAlbum", "wait 1");
		Assert.Equal("Gallery", Game.Level);

		// Each title button leaves the title, so the game is restarted before the next button is
		// tried.
		Game.Start();
		Game.Do("wait 2", "click BtnLearn", "wait 1");
		Assert.Equal("UiABCBook", Game.Level);

		Game.Start();
		Game.Do("wait 2", "click BtnRead", "wait 1");
		Assert.Equal("ABCBook", Game.Level);
		Engine.Quit();
		Assert.True(Game.Printed("analytics session end"));
	}

	[Fact]
	public void OfflineTheWatchdogDialogShowsAndAfterOkMoreGamesAlerts()
	{
		Game.Start(inNetwork: false);
		Game.Do("wait 2");
		Assert.Equal("MainMenu", Game.Level);
		// The dialog object's name is "ConnetionError", spelled as it stands.
		UiGenericDB lDialog = Engine.FindActive("ConnetionError").GetComponent<UiGenericDB>();
		Assert.Equal("Connection Error!", lDialog.FindItem("TxtMessage")._Text);

		Game.Do("click BtnMoreGames");
		// The more-games alert is not shown while the connection dialog is up.
		Assert.False(Game.Printed("alert Connection Error!: No internet connection detected."));

		Game.Do("click OKBtn", "click BtnMoreGames");
		Assert.Null(Engine.FindActive("ConnetionError"));
		Assert.True(Game.Printed("alert Connection Error!: No internet connection detected."));
		// Even after OK, offline more games alerts instead of opening its URL.
		Assert.False(Game.Printed("url https://moregames.example/apps/"));
	}
}
