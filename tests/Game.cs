using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

// Starts the program as the host does, on a fresh data folder, and keeps what it prints.
public static class Game
{
	public static readonly List<string> Lines = new List<string>();
	public static string DataPath;

	public static void Start(bool inNetwork = true, bool inPermissions = true, string inServerVersion = "1.0.0", bool inExpansionFile = true, string inDataPath = null)
	{
		DataPath = inDataPath ?? Path.Combine(Path.GetTempPath(), "abcbook-tests", Guid.NewGuid().ToString());
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
		Engine.Reset();
		UserInfo.Destroy();
		Money.pIsReady = false;
		KAUI.SetExclusive(null, null);
		SnChannel._MuteDefaultPools = SnChannel._MuteMusicPools = SnChannel._MuteSFXPools = SnChannel._MuteTutorialPools = SnChannel._MuteVOPools = false;
		// Nor muted by name: a test that ends in ABCBook's tutorial (OnTutStart) leaves VO_Pool muted.
		((HashSet<string>)typeof(SnChannel).GetField("mMutedPools", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
		// As in a fresh process, no one listens on the game's static events (the reset skips OnDisable).
		foreach (Type lType in typeof(PhotoManager).Assembly.GetTypes())
			foreach (EventInfo lEvent in lType.GetEvents(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				lType.GetField(lEvent.Name, BindingFlags.Static | BindingFlags.NonPublic)?.SetValue(null, null);
		Lines.Clear();
		Engine.Output = Lines.Add;
		AndroidPermissionsManager._PermissionsGranted = inPermissions;
		WsWebService.pServerVersion = inServerVersion;
		if (inExpansionFile)
		{
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			GooglePlayDownloader.FetchOBB();
		}
		Application.internetReachability = inNetwork ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		Engine.LoadFirstLevel(Program.FirstLevel);
		Engine.Step();
	}

	public static void Do(params string[] inCommands)
	{
		foreach (string lCommand in inCommands) Program.Command(lCommand);
	}

	public static bool Printed(string inLine) { return Lines.Contains(inLine); }

	// A PNG of that size in the data folder, as the game saves its pictures.
	public static void WritePng(string inName, int inWidth, int inHeight)
	{
		File.WriteAllBytes(Path.Combine(DataPath, inName), new Texture2D(inWidth, inHeight).EncodeToPNG());
	}

	public static string Level { get { return Application.loadedLevelName; } }
}
