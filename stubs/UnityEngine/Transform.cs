// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		public Vector3 forward { get; set; }
		public Vector3 InverseTransformDirection(Vector3 a0) { throw new System.NotImplementedException(); }
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; }
		public Vector3 localScale { get; set; }
		public Transform parent { get; set; }
		public Vector3 position { get; set; }
		public Transform root { get; set; }
		public void RotateAround(Vector3 a0, Vector3 a1, float a2) { throw new System.NotImplementedException(); }
		public Quaternion rotation { get; set; }
		public Vector3 TransformDirection(Vector3 direction) { throw new System.NotImplementedException(); }
		public Vector3 up { get; set; }
		public IEnumerator GetEnumerator() { throw new System.NotImplementedException(); }
	}
}
