// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// No physics: forces are ignored and the body always sleeps.
	public class Rigidbody : Component
	{
		public void AddForce(Vector3 a0, ForceMode a1) { }
		public bool IsSleeping() { return true; }
		public void WakeUp() { }
	}
}
