// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Caching
	{
		public static bool CleanCache() { throw new System.NotImplementedException(); }
		public static bool enabled { get; set; }
	}
}
