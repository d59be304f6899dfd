// Stand-in for the maker's game server: a store link of an advertised game.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OtherGamesURLs
{
	public string mURL;
}
