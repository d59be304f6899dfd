using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAAnim2D : MonoBehaviour
{
	public void Play(int a0) { throw new System.NotImplementedException(); }
}
