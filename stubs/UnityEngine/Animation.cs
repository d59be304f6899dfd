// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Nothing animates; states are kept by name so their settings stick.
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();

		public AnimationClip clip { get; set; }
		public WrapMode wrapMode { get; set; }

		public void CrossFade(string animation, float fadeLength) { }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!mStates.TryGetValue(name, out state))
				{
					state = new AnimationState();
					state.name = name;
					mStates[name] = state;
				}
				return state;
			}
		}

		public IEnumerator GetEnumerator() { return new List<AnimationState>(mStates.Values).GetEnumerator(); }
	}
}
