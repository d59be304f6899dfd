// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Named blank art that views ask for (tex:NAME, clip:NAME): one shared asset per name.
	internal static class Placeholder
	{
		static readonly Dictionary<string, Texture2D> sTextures = new Dictionary<string, Texture2D>();
		static readonly Dictionary<string, AudioClip> sClips = new Dictionary<string, AudioClip>();

		internal static void Reset()
		{
			sTextures.Clear();
			sClips.Clear();
		}

		internal static Texture2D Texture(string name, int width, int height)
		{
			string key = name + ":" + width + "x" + height;
			Texture2D tex;
			if (!sTextures.TryGetValue(key, out tex))
			{
				tex = new Texture2D(width, height);
				tex.name = name;
				tex.mIsAsset = true;
				sTextures[key] = tex;
			}
			return tex;
		}

		internal static AudioClip Clip(string name, float length)
		{
			string key = name + ":" + length.ToString(System.Globalization.CultureInfo.InvariantCulture);
			AudioClip clip;
			if (!sClips.TryGetValue(key, out clip))
			{
				clip = AudioClip.Make(name, length);
				clip.mIsAsset = true;
				sClips[key] = clip;
			}
			return clip;
		}
	}
}
