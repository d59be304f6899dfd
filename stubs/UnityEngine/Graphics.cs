// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Graphics
	{
		// Nothing is drawn.
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}
}
