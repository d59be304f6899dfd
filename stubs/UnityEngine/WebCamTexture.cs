// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// The device has one camera unless the environment variable GAME_CAMERA is "none" (or "0").
	public sealed class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices
		{
			get
			{
				string setting = (Environment.GetEnvironmentVariable("GAME_CAMERA") ?? "").Trim().ToLowerInvariant();
				return new WebCamDevice[setting == "none" || setting == "0" ? 0 : 1];
			}
		}
	}
}
