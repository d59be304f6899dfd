// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static Color contentColor { get; set; }
		public static bool enabled { get; set; }
		public static void Label(Rect position, string text) { throw new System.NotImplementedException(); }
	}
}
