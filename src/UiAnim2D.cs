using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiAnim2D : UiItem
{
	public void Play(string a0, int a1, float a2) { throw new System.NotImplementedException(); }
}
