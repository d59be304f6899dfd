/*
 * Touch kinds as bit flags, so one listener can combine several, e.g. DRAG | TAP is 5.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Flags]
public enum TouchType
{
	DRAG = 1,
	FLICK = 2,
	TAP = 4,
}
