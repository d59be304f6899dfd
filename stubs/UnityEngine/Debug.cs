// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Printed through Engine.Output: "MESSAGE", "warning: MESSAGE", "error: MESSAGE".
	public static class Debug
	{
		public static void Break() { }
		public static void Log(object message) { Engine.Print(Text(message)); }
		public static void LogWarning(object message) { Engine.Print("warning: " + Text(message)); }
		public static void LogError(object message) { Engine.Print("error: " + Text(message)); }

		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}
}
