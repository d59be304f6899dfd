// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip { get; set; }
		public void CrossFade(string animation, float fadeLength) { throw new System.NotImplementedException(); }
		public AnimationState this[string name] { get { throw new System.NotImplementedException(); } }
		public WrapMode wrapMode { get; set; }
		public IEnumerator GetEnumerator() { throw new System.NotImplementedException(); }
	}
}
