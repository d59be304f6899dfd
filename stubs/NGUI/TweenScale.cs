// Stand-in for the NGUI UI toolkit: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TweenScale : UITweener
{
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale) { throw new System.NotImplementedException(); }
}
