using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class KAEtcetera
{
	// Reads a PNG or JPEG file through WWW (a frame later) into a texture named after the file;
	// onFailed, when given, hears why it could not.
	public static IEnumerator textureFromFileAtPath(string filePath, EceteraTextureDelegate onLoaded, EceteraTextureFailedDelegate onFailed)
	{
		WWW www = new WWW("file://" + filePath);
		yield return www;
		Texture2D texture = string.IsNullOrEmpty(www.error) ? www.texture : null;
		if (texture == null)
		{
			if (onFailed != null)
				onFailed(www.error ?? "not an image: " + filePath);
		}
		else
		{
			texture.name = Path.GetFileName(filePath);
			if (onLoaded != null)
				onLoaded(texture);
		}
	}

	public delegate void EceteraTextureDelegate(Texture2D texture);

	public delegate void EceteraTextureFailedDelegate(string error);
}
