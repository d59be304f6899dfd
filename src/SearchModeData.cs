using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The stickers found in search mode, by name. Their art is missing: each is a blank texture named
// after its sticker, made once.
public static class SearchModeData
{
	static Dictionary<string, Texture> mTextures = null;

	public static void Init()
	{
		if (mTextures == null)
			mTextures = new Dictionary<string, Texture>();
	}

	public static Texture GetTexture(string inName)
	{
		Init();
		Texture lTexture;
		if (!mTextures.TryGetValue(inName, out lTexture) || lTexture == null)
		{
			lTexture = new Texture2D(128, 128);
			lTexture.name = inName;
			mTextures[inName] = lTexture;
		}
		return lTexture;
	}
}
