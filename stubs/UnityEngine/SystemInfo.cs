// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// A plain device: shader level 30 (OpenGL ES 3), no shadows.
	public static class SystemInfo
	{
		public static int graphicsShaderLevel { get; set; } = 30;
		public static bool supportsShadows { get; set; }

		internal static void Reset()
		{
			graphicsShaderLevel = 30;
			supportsShadows = false;
		}
	}
}
