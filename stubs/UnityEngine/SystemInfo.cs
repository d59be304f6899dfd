// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static int graphicsShaderLevel { get; set; }
		public static bool supportsShadows { get; set; }
	}
}
