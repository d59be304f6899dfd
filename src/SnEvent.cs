using System;
using UnityEngine;

// Sent to a channel's event target as OnSnEvent.
public class SnEvent
{
	public AudioClip mClip;
	public SnEventType mType;

	public SnEvent() { }
}
