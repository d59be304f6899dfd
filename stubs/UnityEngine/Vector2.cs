// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public Vector2() { }
		public Vector2(float x, float y) { throw new System.NotImplementedException(); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { throw new System.NotImplementedException(); }
		public float x;
		public float y;
		public static Vector2 zero { get; set; }
	}
}
