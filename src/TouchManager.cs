using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class TouchManager
{
	public static void AddListener(ITouchCallback inListener, TouchDetected.ControlType inType) { throw new System.NotImplementedException(); }
	public static void AddListener(ITouchCallback inListener, TouchType inTypes) { throw new System.NotImplementedException(); }
}
