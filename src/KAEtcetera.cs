using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class KAEtcetera
{
	public static IEnumerator textureFromFileAtPath(string filePath, EceteraTextureDelegate onLoaded, EceteraTextureFailedDelegate onFailed) { throw new System.NotImplementedException(); }

	public delegate void EceteraTextureDelegate(Texture2D texture);

	public delegate void EceteraTextureFailedDelegate(string error);
}
