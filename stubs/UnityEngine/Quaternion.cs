// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Quaternion
	{
		public static Quaternion Euler(float x, float y, float z) { throw new System.NotImplementedException(); }
		public Vector3 eulerAngles { get; set; }
		public static Quaternion identity { get; set; }
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { throw new System.NotImplementedException(); }
	}
}
