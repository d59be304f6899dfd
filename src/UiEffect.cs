using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiEffect
{
	public UiEffect(EffectStyle inStyle, UiItem inTarget, float inDuration) { throw new System.NotImplementedException(); }
	public float _HoldTime;
	public UiItem pTarget { get; set; }
	public void Start() { throw new System.NotImplementedException(); }
	public void Stop() { throw new System.NotImplementedException(); }
	public void Update() { throw new System.NotImplementedException(); }
}
