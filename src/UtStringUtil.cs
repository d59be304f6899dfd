using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class UtStringUtil
{
	public static T ParseForNumber<T>(string a0, T a1) { throw new System.NotImplementedException(); }
}
