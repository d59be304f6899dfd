// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// The device has no camera here.
	public sealed class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices { get { return new WebCamDevice[0]; } }
	}
}
