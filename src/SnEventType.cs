/*
 * Kinds of OnSnEvent: kFadeOut, COMPLETE and CHANNEL_END at a clip's end, plus PAUSED and STOPPED.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum SnEventType
{
	CHANNEL_END,
	COMPLETE,
	kFadeOut,
	PAUSED,
	STOPPED,
}
