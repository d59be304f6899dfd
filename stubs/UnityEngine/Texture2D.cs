// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { throw new System.NotImplementedException(); }
		public void Apply() { throw new System.NotImplementedException(); }
		public byte[] EncodeToPNG() { throw new System.NotImplementedException(); }
		public TextureFormat format { get; set; }
		public Color GetPixelBilinear(float u, float v) { throw new System.NotImplementedException(); }
		public Color[] GetPixels(int miplevel) { throw new System.NotImplementedException(); }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { throw new System.NotImplementedException(); }
		public void SetPixels(Color[] colors, int miplevel) { throw new System.NotImplementedException(); }
	}
}
