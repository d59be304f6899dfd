using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// A button's press effect: the pressed button is shown grown by _Scale.
[Serializable]
public class KAPressInfo
{
	public float _Scale = 1.1f;
	[NonSerialized] public KAWidget mWidget;
	Vector3 mScale;
	bool mPressed = false;

	public void DoEffect(bool inPressed)
	{
		if (mWidget == null || inPressed == mPressed)
			return;
		if (inPressed)
			mScale = mWidget.transform.localScale;
		mPressed = inPressed;
		mWidget.transform.localScale = inPressed ? mScale * _Scale : mScale;
	}
}
