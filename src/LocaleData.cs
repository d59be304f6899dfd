using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LocaleData
{
	public static void Destroy() { throw new System.NotImplementedException(); }
}
