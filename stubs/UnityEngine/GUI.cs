// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Immediate-mode GUI draws nothing here.
	public static class GUI
	{
		public static Color contentColor { get; set; } = Color.white;
		public static bool enabled { get; set; } = true;
		public static void Label(Rect position, string text) { }

		internal static void Reset()
		{
			contentColor = Color.white;
			enabled = true;
		}
	}
}
