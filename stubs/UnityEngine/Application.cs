// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// Settings come from the environment (read again by Engine.Reset): GAME_DATA_PATH for the
	// persistent data folder (default ./data), GAME_NETWORK ("unreachable" or "0": no network).
	public static class Application
	{
		static string sDataPath;
		static NetworkReachability sReachability;
		internal static string sLoadedLevelName = "";
		internal static bool sIsLoadingLevel;
		internal static string sPendingLevel;

		static Application() { Reset(); }

		internal static void Reset()
		{
			sDataPath = null;
			string net = (Environment.GetEnvironmentVariable("GAME_NETWORK") ?? "").Trim().ToLowerInvariant();
			sReachability = net == "unreachable" || net == "0" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
			sLoadedLevelName = "";
			sIsLoadingLevel = false;
			sPendingLevel = null;
			targetFrameRate = -1;
		}

		public static string persistentDataPath
		{
			get
			{
				if (sDataPath == null)
				{
					string env = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
					sDataPath = Path.GetFullPath(string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), "data") : env);
				}
				Directory.CreateDirectory(sDataPath);
				return sDataPath;
			}
		}

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		// Tests may set it; Engine.Reset reads GAME_NETWORK again.
		public static NetworkReachability internetReachability { get { return sReachability; } set { sReachability = value; } }
		public static int targetFrameRate { get; set; }

		public static string loadedLevelName { get { return sLoadedLevelName; } }
		public static bool isLoadingLevel { get { return sIsLoadingLevel; } }

		// The level changes at the end of the frame.
		public static void LoadLevel(string name)
		{
			sPendingLevel = name;
			sIsLoadingLevel = true;
		}

		public static void OpenURL(string url) { Engine.Print("url " + url); }

		public static void ExternalCall(string functionName, params object[] args)
		{
			Engine.Print("external " + functionName + "(" + string.Join(", ", Array.ConvertAll(args ?? new object[0], a => a == null ? "null" : a.ToString())) + ")");
		}

		// A blank PNG of the screen's size; a relative name goes to the persistent data folder.
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
			Texture2D shot = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
			string dir = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllBytes(path, shot.EncodeToPNG());
		}

		public static void Quit() { Engine.Quit(); }
	}
}
