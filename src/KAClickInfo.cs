using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// What a button holds for its click: the sound that goes with it.
[Serializable]
public class KAClickInfo
{
	public SnSound _Clip = new SnSound();
}
