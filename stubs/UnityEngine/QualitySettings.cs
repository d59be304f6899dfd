// Stand-in for the Unity engine: see README.
using System;

namespace UnityEngine
{
	// The device's quality level: GAME_QUALITY (a level name or number, read again by Engine.Reset), else Simple.
	public static class QualitySettings
	{
		// Unity's default levels are Fastest 0, Fast 1, Simple 2, Good 3, Beautiful 4, Fantastic 5.
		static readonly string[] sNames = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int sLevel = 2;

		public static int GetQualityLevel() { return sLevel; }
		public static void SetQualityLevel(int index) { sLevel = Mathf.Clamp(index, 0, sNames.Length - 1); }

		internal static void Reset()
		{
			string env = (Environment.GetEnvironmentVariable("GAME_QUALITY") ?? "").Trim();
			int level = Array.FindIndex(sNames, n => n.Equals(env, StringComparison.OrdinalIgnoreCase));
			if (level < 0 && !int.TryParse(env, out level)) level = 2;
			SetQualityLevel(level);
		}
	}
}
