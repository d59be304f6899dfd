// Stand-in for the maker's game server: the other games to advertise (their app ids) and the default
// game's store links by StoreType, served from MonetizationData.xml beside this file.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonetizationData
{
	public OtherGames[] _OtherGames;
	public GameInfo _DefaultGame;

	// The game is built for Android's Google Play store.
	public static string GetDefaultGameURL()
	{
		MonetizationData data = Load();
		return data != null && data._DefaultGame != null ? data._DefaultGame._StoreUrl[(int)StoreType.GOOGLE] : null;
	}

	public static OtherGames[] GetOtherGameData()
	{
		MonetizationData data = Load();
		return data != null ? data._OtherGames : null;
	}

	static MonetizationData Load() { return ServiceDataFile.Read<MonetizationData>("MonetizationData.xml", null); }
}
