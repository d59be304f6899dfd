// Stand-in for the maker's servers and outside services: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class MonetizationData
{
	public static string GetDefaultGameURL() { throw new System.NotImplementedException(); }
	public static OtherGames[] GetOtherGameData() { throw new System.NotImplementedException(); }
}
