// Stand-in for the maker's game server: the player's game currency.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Money
{
	public static void AddMoney(int a0, bool a1) { throw new System.NotImplementedException(); }
	public static int pGameCurrency { get; set; }
	public static bool pIsReady { get; set; }
}
