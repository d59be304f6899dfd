// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public void AddForce(Vector3 a0, ForceMode a1) { throw new System.NotImplementedException(); }
		public bool IsSleeping() { throw new System.NotImplementedException(); }
		public void WakeUp() { throw new System.NotImplementedException(); }
	}
}
