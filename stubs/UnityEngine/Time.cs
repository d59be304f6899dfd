// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; set; }
		public static int frameCount { get; set; }
		public static float time { get; set; }
		public static float timeSinceLevelLoad { get; set; }
	}
}
