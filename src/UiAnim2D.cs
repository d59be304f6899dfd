/*
 * A UiItem that keeps the animation name, loop count and frame rate that Play is given; of these,
 * only the name can be read, through pAnimName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UiAnim2D : UiItem
{
	private string mAnimName;
	// -1 plays for ever.
	private int mLoops;
	private float mFps;

	public string pAnimName { get { return mAnimName; } }

	public void Play(string a0, int a1, float a2)
	{
		mAnimName = a0;
		mLoops = a1;
		mFps = a2;
	}
}
