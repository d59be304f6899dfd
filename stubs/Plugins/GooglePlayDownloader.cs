// Stand-in for an Android plug-in: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GooglePlayDownloader
{
	public static void FetchOBB() { throw new System.NotImplementedException(); }
	public static string GetExpansionFilePath() { throw new System.NotImplementedException(); }
	public static string GetMainOBBPath(string a0) { throw new System.NotImplementedException(); }
	public static string GetPatchOBBPath(string a0) { throw new System.NotImplementedException(); }
	public static bool RunningOnAndroid() { throw new System.NotImplementedException(); }
}
