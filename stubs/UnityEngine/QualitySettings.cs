// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class QualitySettings
	{
		// Unity's default levels are Fastest 0, Fast 1, Simple 2, Good 3, Beautiful 4, Fantastic 5.
		public static int GetQualityLevel() { return 2; }
	}
}
