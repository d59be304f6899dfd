using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimPositionBezier : MonoBehaviour
{
	public bool _GenerateRandomControlPoints;
	public BezierKey[] _Keys;
	public GameObject _MessageObject;
	public Mode _Mode;
	public void Play() { throw new System.NotImplementedException(); }
}
