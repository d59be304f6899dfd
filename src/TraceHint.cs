using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// What a hint of the trace mode does: the finger shows how to trace the stroke, or the stroke's
// markers appear again one after the other with their clip.
public enum TraceHint
{
	SHOW_FINGER,
	SHOW_MARKERS,
}
