using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class UtDebug
{
	public static void Log(object message) { throw new System.NotImplementedException(); }
	public static void Log(object message, uint inLogMask) { throw new System.NotImplementedException(); }
	public static void LogError(string a0) { throw new System.NotImplementedException(); }
	public static void LogWarning(string a0) { throw new System.NotImplementedException(); }
}
