using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// A button's press effect.
[Serializable]
public class KAPressInfo
{
	public void DoEffect(bool a0) { throw new System.NotImplementedException(); }
}
