/*
 * Clip equality that counts two clips with the same name as equal and a null clip as unequal.
 */
using System;
using UnityEngine;

public static class SnUtility
{
	public static bool SafeClipCompare(AudioClip inClip1, AudioClip inClip2)
	{
		if (inClip1 == null || inClip2 == null)
			return false;
		return inClip1 == inClip2 || inClip1.name == inClip2.name;
	}
}
