using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UiAnim2D : UiItem
{
	private string mAnimName;
	private int mLoops;
	private float mFps;

	public string pAnimName { get { return mAnimName; } }
	// -1 plays for ever.
	public int pLoops { get { return mLoops; } }
	public float pFps { get { return mFps; } }

	public void Play(string a0, int a1, float a2)
	{
		mAnimName = a0;
		mLoops = a1;
		mFps = a2;
	}
}
