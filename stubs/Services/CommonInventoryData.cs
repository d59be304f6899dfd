// Stand-in for the maker's game server: the player's common inventory.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class CommonInventoryData
{
	public static void Init() { throw new System.NotImplementedException(); }
}
