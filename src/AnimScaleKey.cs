using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimScaleKey
{
	public AnimScaleKey(Vector3 inScale, float inDuration) { throw new System.NotImplementedException(); }
	public float _Duration;
	public Vector3 _ScaleValue;
}
