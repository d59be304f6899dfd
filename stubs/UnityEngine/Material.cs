// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Holds its shader and the values set on it; nothing is drawn.
	public class Material : Object
	{
		readonly Dictionary<string, float> mFloats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();

		public Material(Shader shader) { this.shader = shader; }

		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		public void SetFloat(string propertyName, float value) { mFloats[propertyName] = value; }
		public float GetFloat(string propertyName) { float v; return mFloats.TryGetValue(propertyName, out v) ? v : 0f; }
		public void SetTexture(string propertyName, Texture texture) { mTextures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return mTextures.TryGetValue(propertyName, out t) ? t : null; }
	}
}
