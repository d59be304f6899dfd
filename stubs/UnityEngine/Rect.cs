// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Rect
	{
		public Rect() { }
		public Rect(float x, float y, float width, float height) { throw new System.NotImplementedException(); }
		public bool Contains(Vector2 point) { throw new System.NotImplementedException(); }
		public float height { get; set; }
		public float width { get; set; }
		public float x { get; set; }
		public float xMax { get; set; }
		public float xMin { get; set; }
		public float y { get; set; }
		public float yMax { get; set; }
		public float yMin { get; set; }
	}
}
