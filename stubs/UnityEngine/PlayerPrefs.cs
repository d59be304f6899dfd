// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		public static void DeleteKey(string key) { throw new System.NotImplementedException(); }
		public static int GetInt(string key) { throw new System.NotImplementedException(); }
		public static int GetInt(string key, int defaultValue) { throw new System.NotImplementedException(); }
		public static string GetString(string key) { throw new System.NotImplementedException(); }
		public static string GetString(string key, string defaultValue) { throw new System.NotImplementedException(); }
		public static bool HasKey(string key) { throw new System.NotImplementedException(); }
		public static void Save() { throw new System.NotImplementedException(); }
		public static void SetInt(string key, int value) { throw new System.NotImplementedException(); }
		public static void SetString(string key, string value) { throw new System.NotImplementedException(); }
	}
}
