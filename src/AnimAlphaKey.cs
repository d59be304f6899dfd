using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimAlphaKey
{
	public AnimAlphaKey(float inAlpha, float inDuration) { throw new System.NotImplementedException(); }
	public float _AlphaValue;
	public float _Duration;
}
