// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public CameraClearFlags clearFlags { get; set; }
		public static Camera current { get; set; }
		public static Camera main { get; set; }
		public Vector3 ScreenToWorldPoint(Vector3 position) { throw new System.NotImplementedException(); }
		public Vector3 WorldToScreenPoint(Vector3 position) { throw new System.NotImplementedException(); }
	}
}
