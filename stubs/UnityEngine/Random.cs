// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Random
	{
		internal const int Seed = 12345;
		static System.Random sRandom = new System.Random(Seed);

		internal static void Reseed() { sRandom = new System.Random(Seed); }

		// Both ends can come out.
		public static float Range(float min, float max)
		{
			double u = sRandom.Next(0, 0x1000001) / (double)0x1000000;
			return (float)(min + (max - min) * u);
		}
		// max is never returned (unless max <= min, which gives min).
		public static int Range(int min, int max)
		{
			if (max <= min) return min;
			return sRandom.Next(min, max);
		}
	}
}
