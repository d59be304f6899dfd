using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// A button that flips between checked and unchecked on each click, before its UI hears of the click.
public class KAToggleButton : KAButton
{
	bool mChecked = false;

	public bool IsChecked() { return mChecked; }

	public void SetChecked(bool inChecked) { mChecked = inChecked; }

	public override void OnClick()
	{
		if (IsInputAllowed())
			mChecked = !mChecked;
		base.OnClick();
	}
}
