// Stand-in for the maker's game server: the other games to advertise and their store links.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class MonetizationData
{
	public static string GetDefaultGameURL() { throw new System.NotImplementedException(); }
	public static OtherGames[] GetOtherGameData() { throw new System.NotImplementedException(); }
}
