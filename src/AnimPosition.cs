using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimPosition : MonoBehaviour
{
	public PosKey[] _Keys;
	public GameObject _MessageObject;
	public void Play() { throw new System.NotImplementedException(); }
	public void Stop() { throw new System.NotImplementedException(); }
}
