using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class TripleDES
{
	public static string DecryptUnicode(string a0, string a1) { throw new System.NotImplementedException(); }
	public static string EncryptUnicode(string a0, string a1) { throw new System.NotImplementedException(); }
}
