using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// An effect on one item, advanced by the owner's Update: FLICKER shows and hides the target every
// _HoldTime seconds for the duration, then leaves it shown; FADE_IN shows it and raises its alpha
// from 0 to 1 over the duration; FADE_OUT lowers it to 0, then hides it with its alpha back at 1.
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
		if (mStyle == EffectStyle.END)
			throw new ArgumentException("END is not an effect style");
		mElapsed = 0;
		mRunning = true;
		pTarget.SetVisibility(true);
		pTarget._Color.a = (mStyle == EffectStyle.FADE_IN) ? 0 : 1;
	}

	public void Stop()
	{
		mRunning = false;
		pTarget._Color.a = 1;
	}

	public void Update()
	{
		if (!mRunning)
			return;
		mElapsed += Time.deltaTime;
		if (mElapsed >= mDuration)
		{
			Stop();
			pTarget.SetVisibility(mStyle != EffectStyle.FADE_OUT);
			return;
		}
		float t = mElapsed / mDuration;
		if (mStyle == EffectStyle.FLICKER)
			pTarget.SetVisibility(_HoldTime <= 0 || (int)(mElapsed / _HoldTime) % 2 == 0);
		else
			pTarget._Color.a = (mStyle == EffectStyle.FADE_IN) ? t : 1 - t;
	}
}
