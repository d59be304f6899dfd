// Stand-in for the maker's servers and outside services: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PairData
{
	public bool GetBoolValue(string a0, bool a1) { throw new System.NotImplementedException(); }
	public int GetIntValue(string a0, int a1) { throw new System.NotImplementedException(); }
	public string GetValue(string a0) { throw new System.NotImplementedException(); }
	public static void Load(int inPairID, PairDataEventHandler inCallback, object inUserData) { throw new System.NotImplementedException(); }
	public static void Save(int a0) { throw new System.NotImplementedException(); }
	public void SetValue(string a0, string a1) { throw new System.NotImplementedException(); }
}
