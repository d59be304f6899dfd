// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		public string error { get; set; }
		public bool isDone { get; set; }
		public static WWW LoadFromCacheOrDownload(string url, int version) { throw new System.NotImplementedException(); }
		public float progress { get; set; }
		public void Dispose() { }
	}
}
