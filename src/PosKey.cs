/*
 * A position key: the position _Position at the time _Time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PosKey
{
	public PosKey() { }
	public Vector3 _Position;
	public float _Time;
}
