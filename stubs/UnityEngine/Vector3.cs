// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public Vector3() { }
		public Vector3(float x, float y) { throw new System.NotImplementedException(); }
		public Vector3(float x, float y, float z) { throw new System.NotImplementedException(); }
		public static float Angle(Vector3 from, Vector3 to) { throw new System.NotImplementedException(); }
		public static Vector3 Cross(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
		public static float Distance(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
		public static float Dot(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
		public static Vector3 forward { get; set; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { throw new System.NotImplementedException(); }
		public float magnitude { get; set; }
		public Vector3 normalized { get { throw new System.NotImplementedException(); } }
		public static Vector3 one { get; set; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
		public static bool operator ==(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
		public static bool operator !=(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
		public static Vector3 operator *(Vector3 a, float d) { throw new System.NotImplementedException(); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t) { throw new System.NotImplementedException(); }
		public static Vector3 up { get; set; }
		public float x;
		public float y;
		public float z;
		public static Vector3 zero { get; set; }
	}
}
