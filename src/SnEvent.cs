using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnEvent
{
	public SnEvent() { }
	public AudioClip mClip;
	public SnEventType mType;
}
