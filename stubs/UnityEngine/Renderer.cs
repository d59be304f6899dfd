// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Draws nothing; holds its material (made on first use) and its switches.
	public class Renderer : Component
	{
		Material mMaterial;
		bool mDisabled;
		// Seen by the cameras (Engine.UpdateSeen): OnBecameVisible was sent and OnBecameInvisible not yet.
		internal bool mSeen;

		public bool castShadows { get; set; }
		public bool enabled { get { return !mDisabled; } set { mDisabled = !value; } }
		public Material material
		{
			get
			{
				if (mMaterial == null) mMaterial = new Material(Shader.Find("Diffuse"));
				return mMaterial;
			}
			set { mMaterial = value; }
		}
	}
}
