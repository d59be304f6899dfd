// Stand-in for the NGUI UI toolkit: its helper functions.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	public static Camera FindCameraForLayer(int layer) { throw new System.NotImplementedException(); }
}
