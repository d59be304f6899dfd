// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Immediate-mode GUI draws nothing here; the labels of a frame are kept as text.
	public static class GUI
	{
		public static Color contentColor { get; set; } = Color.white;
		public static bool enabled { get; set; } = true;
		internal static readonly List<string> sLabels = new List<string>();

		public static void Label(Rect position, string text) { sLabels.Add(text); }

		internal static void Reset()
		{
			contentColor = Color.white;
			enabled = true;
			sLabels.Clear();
		}
	}
}
