using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// One step of a widget's scale animation: the scale reached and the seconds it takes.
[Serializable]
public class AnimScaleKey
{
	public Vector3 _ScaleValue;
	public float _Duration;

	public AnimScaleKey(Vector3 inScale, float inDuration)
	{
		_ScaleValue = inScale;
		_Duration = inDuration;
	}
}
