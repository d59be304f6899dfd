// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// Finds the project's Assets folder: GAME_ASSETS_PATH (the Assets folder or the folder holding
	// it), else the nearest folder with an Assets folder above the current directory or the program.
	internal static class AssetFiles
	{
		static string sRoot;
		static bool sLooked;

		internal static void Reset()
		{
			sRoot = null;
			sLooked = false;
		}

		internal static string Root
		{
			get
			{
				if (!sLooked)
				{
					sLooked = true;
					sRoot = Locate();
				}
				return sRoot;
			}
		}

		static string Locate()
		{
			string env = Environment.GetEnvironmentVariable("GAME_ASSETS_PATH");
			if (!string.IsNullOrEmpty(env))
			{
				if (Directory.Exists(Path.Combine(env, "Assets"))) return Path.GetFullPath(Path.Combine(env, "Assets"));
				if (Directory.Exists(env)) return Path.GetFullPath(env);
			}
			foreach (string start in new string[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) return Path.Combine(d.FullName, "Assets");
			return null;
		}

		// Assets/FOLDER/NAME, or NAME with any extension there.
		internal static string Find(string folder, string name)
		{
			if (Root == null || string.IsNullOrEmpty(name)) return null;
			string path = Path.Combine(Root, folder, name.Replace('\\', '/'));
			if (File.Exists(path)) return path;
			string dir = Path.GetDirectoryName(path);
			if (!Directory.Exists(dir)) return null;
			string[] matches = Directory.GetFiles(dir, Path.GetFileName(path) + ".*");
			Array.Sort(matches, StringComparer.Ordinal);
			return matches.Length > 0 ? matches[0] : null;
		}

		// The path as shown in messages: from the Assets folder on.
		internal static string Shown(string file)
		{
			string full = Path.GetFullPath(file);
			if (Root != null)
			{
				string parent = Path.GetDirectoryName(Root);
				if (parent != null && full.StartsWith(parent + Path.DirectorySeparatorChar))
					return full.Substring(parent.Length + 1).Replace('\\', '/');
			}
			return full;
		}
	}
}
