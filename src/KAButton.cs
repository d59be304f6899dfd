/*
 * A widget with a click sound and a press effect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAButton : KAWidget
{
	public KAClickInfo _ClickInfo = new KAClickInfo();
	public KAPressInfo _PressInfo = new KAPressInfo();

	protected override void Awake()
	{
		base.Awake();
		// Otherwise DoEffect does nothing, its mWidget being null.
		_PressInfo.mWidget = this;
	}
}
