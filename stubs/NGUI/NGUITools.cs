// Stand-in for the NGUI UI toolkit: its helper functions.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	// The first enabled camera that draws the layer.
	public static Camera FindCameraForLayer(int layer)
	{
		foreach (GameObject go in Engine.ActiveObjects())
		{
			Camera cam = go.GetComponent<Camera>();
			if (cam != null && cam.enabled && (cam.cullingMask & (1 << layer)) != 0)
				return cam;
		}
		return null;
	}
}
