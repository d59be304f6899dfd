// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// No physics runs; the setting is stored.
	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		internal static void Reset() { gravity = new Vector3(0f, -9.81f, 0f); }
	}
}
