using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class RandomSequence
{
	public static List<int> Range(int a0, int a1, int a2, int a3) { throw new System.NotImplementedException(); }
}
