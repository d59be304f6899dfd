// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Light : Behaviour
	{
		public Color color { get; set; }
		public float intensity { get; set; }
	}
}
