using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class KAEtcetera
{
	// Reads the image file into a texture, then tells onLoaded, or onFailed with the error.
	public static IEnumerator textureFromFileAtPath(string filePath, EceteraTextureDelegate onLoaded, EceteraTextureFailedDelegate onFailed)
	{
		WWW www = new WWW("file://" + filePath);
		yield return www;
		if (string.IsNullOrEmpty(www.error) && www.texture != null)
		{
			if (onLoaded != null)
				onLoaded(www.texture);
		}
		else if (onFailed != null)
			onFailed(string.IsNullOrEmpty(www.error) ? "not an image: " + filePath : www.error);
	}

	public delegate void EceteraTextureDelegate(Texture2D texture);

	public delegate void EceteraTextureFailedDelegate(string error);
}
