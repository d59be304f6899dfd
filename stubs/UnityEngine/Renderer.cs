// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool castShadows { get; set; }
		public bool enabled { get; set; }
		public Material material { get; set; }
	}
}
