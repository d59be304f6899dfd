using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class SnUtility
{
	public static bool SafeClipCompare(AudioClip a0, AudioClip a1) { throw new System.NotImplementedException(); }
}
