/*
 * One Bezier segment's start point, two control points and start time in seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BezierKey
{
	public BezierKey() { }
	public Vector3 _ControlPointA;
	public Vector3 _ControlPointB;
	public Vector3 _StartPoint;
	public float _Time;
}
