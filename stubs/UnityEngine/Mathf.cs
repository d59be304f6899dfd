// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Ceil(float f) { throw new System.NotImplementedException(); }
		public static float Cos(float f) { throw new System.NotImplementedException(); }
		public static float Floor(float f) { throw new System.NotImplementedException(); }
		public static float Lerp(float a, float b, float t) { throw new System.NotImplementedException(); }
		public static float Max(float a, float b) { throw new System.NotImplementedException(); }
		public static int Max(int a, int b) { throw new System.NotImplementedException(); }
		public const float PI = 0;
	}
}
