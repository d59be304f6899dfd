using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class DontDestroyOnLoadObjList
{
	public static void MarkDontDestroyOnLoad(string a0, GameObject a1) { throw new System.NotImplementedException(); }
}
