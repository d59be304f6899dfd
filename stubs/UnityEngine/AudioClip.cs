// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// A name and a length; there is no sound data.
	public class AudioClip : Object
	{
		float mLength;

		public float length { get { return mLength; } }

		internal static AudioClip Make(string name, float length)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.mLength = length;
			return clip;
		}
	}
}
