using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// An effect on one item, advanced by the owner's Update: FLICKER shows and hides the target every
// _HoldTime seconds for the duration, then leaves it shown.
public class UiEffect
{
	public float _HoldTime;

	private EffectStyle mStyle;
	private float mDuration;
	private float mElapsed;
	private bool mRunning;

	public UiItem pTarget { get; set; }

	public UiEffect(EffectStyle inStyle, UiItem inTarget, float inDuration)
	{
		mStyle = inStyle;
		pTarget = inTarget;
		mDuration = inDuration;
	}

	public void Start()
	{
		if (mStyle != EffectStyle.FLICKER)
			throw new System.NotImplementedException();
		mElapsed = 0;
		mRunning = true;
	}

	public void Stop()
	{
		mRunning = false;
	}

	public void Update()
	{
		if (!mRunning)
			return;
		mElapsed += Time.deltaTime;
		if (mElapsed >= mDuration)
		{
			Stop();
			pTarget.SetVisibility(true);
			return;
		}
		pTarget.SetVisibility(_HoldTime <= 0 || (int)(mElapsed / _HoldTime) % 2 == 0);
	}
}
