using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class UtSerialization
{
	public static T DeserializeXML<T>(string a0) { throw new System.NotImplementedException(); }
}
