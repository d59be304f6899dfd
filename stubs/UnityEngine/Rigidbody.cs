// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// No physics runs: a force changes the velocity, which moves nothing; the body always sleeps.
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }

		// Acceleration: the force is a change of speed per second, over one fixed step (a frame here).
		public void AddForce(Vector3 a0, ForceMode a1) { velocity += a0 * Time.deltaTime; }
		public bool IsSleeping() { return true; }
		public void WakeUp() { }
	}
}
