using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// One step of a widget's fade: the alpha reached and the seconds it takes.
[Serializable]
public class AnimAlphaKey
{
	public float _AlphaValue;
	public float _Duration;

	public AnimAlphaKey(float inAlpha, float inDuration)
	{
		_AlphaValue = inAlpha;
		_Duration = inDuration;
	}
}
