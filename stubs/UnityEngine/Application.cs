// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static void CaptureScreenshot(string filename) { throw new System.NotImplementedException(); }
		public static void ExternalCall(string functionName, params object[] args) { throw new System.NotImplementedException(); }
		public static NetworkReachability internetReachability { get; set; }
		public static bool isEditor { get; set; }
		public static bool isLoadingLevel { get; set; }
		public static void LoadLevel(string name) { throw new System.NotImplementedException(); }
		public static void OpenURL(string url) { throw new System.NotImplementedException(); }
		public static string persistentDataPath { get; set; }
		public static RuntimePlatform platform { get; set; }
		public static int targetFrameRate { get; set; }
	}
}
