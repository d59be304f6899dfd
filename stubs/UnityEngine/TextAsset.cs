// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal byte[] mBytes;

		public string text { get; internal set; }
		public byte[] bytes { get { return mBytes ?? System.Text.Encoding.UTF8.GetBytes(text ?? ""); } }
	}
}
