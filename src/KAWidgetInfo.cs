/*
 * Serializable holder of one widget reference, set through the constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class KAWidgetInfo
{
	public KAWidget _Widget;

	public KAWidgetInfo(KAWidget inWidget)
	{
		_Widget = inWidget;
	}
}
