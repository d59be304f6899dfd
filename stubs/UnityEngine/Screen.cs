// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// 1024 x 768 unless the host sets otherwise.
	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;

		internal static void Reset()
		{
			width = 1024;
			height = 768;
		}
	}
}
