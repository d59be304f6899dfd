// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Color
	{
		public Color(float r, float g, float b, float a) { throw new System.NotImplementedException(); }
		public float a;
		public float b;
		public static Color blue { get; set; }
		public float g;
		public static Color Lerp(Color a, Color b, float t) { throw new System.NotImplementedException(); }
		public float r;
		public static Color white { get; set; }
		public static Color yellow { get; set; }
	}
}
