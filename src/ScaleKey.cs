/*
 * A scale key: the scale _Keys at the time _Time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScaleKey
{
	public ScaleKey() { }
	public Vector3 _Keys;
	public float _Time;
}
