// Stand-in for the NGUI UI toolkit: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TweenColor : UITweener
{
	public static TweenColor Begin(GameObject go, float duration, Color color) { throw new System.NotImplementedException(); }
}
