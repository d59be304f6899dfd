// Stand-in for the maker's servers and outside services: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class CommonInventoryData
{
	public static void Init() { throw new System.NotImplementedException(); }
}
