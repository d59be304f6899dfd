// Stand-in for the NGUI UI toolkit: its helper functions.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	// Every camera draws every layer here: the first enabled camera.
	public static Camera FindCameraForLayer(int layer)
	{
		return Engine.FirstCamera();
	}
}
