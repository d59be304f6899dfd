using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class UtStringExtensions
{
	public static bool IsValidEmail(this string s) { throw new System.NotImplementedException(); }
}
