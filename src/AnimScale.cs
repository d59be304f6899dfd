using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimScale : MonoBehaviour
{
	public ScaleKey[] _Keys;
	public Mode _Mode;
	public void Play() { throw new System.NotImplementedException(); }
}
