using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProductData
{
	public static void Destroy() { throw new System.NotImplementedException(); }
	public static void ResetTutorial() { throw new System.NotImplementedException(); }
}
