// Stand-in for the maker's game server: one advertised game.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OtherGames
{
	public OtherGamesURLs[] mURLs;
}
