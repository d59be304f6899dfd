// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Renders nothing; screen and world points are the same.
	public class Camera : Behaviour
	{
		public CameraClearFlags clearFlags { get; set; }

		// The first enabled camera on an active object, or null.
		public static Camera main { get { return Engine.FirstCamera(); } }
		public static Camera current { get { return Engine.FirstCamera(); } }

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}
}
