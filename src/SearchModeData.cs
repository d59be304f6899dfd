using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class SearchModeData
{
	public static Texture GetTexture(string inName) { throw new System.NotImplementedException(); }
	public static void Init() { throw new System.NotImplementedException(); }
}
