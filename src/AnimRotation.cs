using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimRotation : MonoBehaviour
{
	public void Play() { throw new System.NotImplementedException(); }
}
