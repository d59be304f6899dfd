// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Material(Shader shader) { throw new System.NotImplementedException(); }
		public Texture mainTexture { get; set; }
		public void SetFloat(string propertyName, float value) { throw new System.NotImplementedException(); }
		public void SetTexture(string propertyName, Texture texture) { throw new System.NotImplementedException(); }
	}
}
