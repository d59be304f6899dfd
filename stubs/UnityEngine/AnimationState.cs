// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationState
	{
		public string name { get; set; }
		public float speed { get; set; } = 1f;
	}
}
