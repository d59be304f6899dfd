// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// There is no download cache: cleaning it deletes nothing.
	public static class Caching
	{
		public static bool enabled { get; set; } = true;
		public static bool CleanCache() { return true; }

		internal static void Reset() { enabled = true; }
	}
}
