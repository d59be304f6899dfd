// Stand-in for the maker's game server: the table of user rank attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UserRankData
{
	public static T GetAttribute<T>(int a0, string a1, T a2) { throw new System.NotImplementedException(); }
}
