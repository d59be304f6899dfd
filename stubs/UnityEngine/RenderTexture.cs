// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Nothing is rendered into it.
	public class RenderTexture : Texture
	{
	}
}
