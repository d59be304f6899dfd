// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Game time moves only when the host steps frames (Engine.Step), by a fixed delta.
	public static class Time
	{
		internal const float FrameDelta = 1f / 30f;
		internal static double sTime;
		internal static double sLevelLoadTime;
		internal static double sRealTime;
		internal static float sDeltaTime = FrameDelta;
		static float sTimeScale = 1f;

		public static float deltaTime { get { return sDeltaTime; } }
		public static int frameCount { get; internal set; }
		public static float time { get { return (float)sTime; } }
		public static float timeSinceLevelLoad { get { return (float)(sTime - sLevelLoadTime); } }
		public static float realtimeSinceStartup { get { return (float)sRealTime; } }
		public static float timeScale { get { return sTimeScale; } set { sTimeScale = value < 0f ? 0f : value; } }

		internal static void Reset()
		{
			sTime = 0; sLevelLoadTime = 0; sRealTime = 0;
			sDeltaTime = FrameDelta; sTimeScale = 1f; frameCount = 0;
		}

		internal static void Advance()
		{
			frameCount++;
			sDeltaTime = FrameDelta * sTimeScale;
			sTime += sDeltaTime;
			// Real time moves by the fixed delta per step here, unlike Unity, where it follows the
			// wall clock.
			sRealTime += FrameDelta;
		}
	}
}
