/*
 * These are thin wrappers that pass messages to Unity's Debug log, warning and error calls, and
 * the masked Log overload logs every message.
 */
using System;
using UnityEngine;

public static class UtDebug
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}

	public static void Log(object message, uint inLogMask)
	{
		Debug.Log(message);
	}

	public static void LogError(string inMessage)
	{
		Debug.LogError(inMessage);
	}

	public static void LogWarning(string inMessage)
	{
		Debug.LogWarning(inMessage);
	}
}
