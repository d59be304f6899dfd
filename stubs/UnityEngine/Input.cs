// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 acceleration { get; set; }
		public static bool GetKeyDown(KeyCode key) { throw new System.NotImplementedException(); }
		public static bool GetKeyUp(KeyCode key) { throw new System.NotImplementedException(); }
		public static bool GetKeyUp(string name) { throw new System.NotImplementedException(); }
		public static bool GetMouseButton(int button) { throw new System.NotImplementedException(); }
		public static bool GetMouseButtonUp(int button) { throw new System.NotImplementedException(); }
		public static Vector3 mousePosition { get; set; }
		public static void ResetInputAxes() { throw new System.NotImplementedException(); }
	}
}
