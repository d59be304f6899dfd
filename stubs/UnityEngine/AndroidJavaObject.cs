// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// There is no Java side: calls print "android CLASS.MEMBER [ARGS]" and answer the default value,
	// but for the player's currentActivity and its IsAppInstalled (1 for the app ids that
	// GAME_INSTALLED_APPS lists, comma-separated).
	public class AndroidJavaObject : IDisposable
	{
		internal string mClassName = "";

		public void Call(string methodName, params object[] args) { Print(methodName, args); }
		public T Call<T>(string methodName, params object[] args)
		{
			Print(methodName, args);
			if (methodName == "IsAppInstalled" && typeof(T) == typeof(int))
				return (T)(object)(Array.IndexOf((Environment.GetEnvironmentVariable("GAME_INSTALLED_APPS") ?? "").Split(','), args[0]) >= 0 ? 1 : 0);
			return default(T);
		}
		public T GetStatic<T>(string fieldName)
		{
			Engine.Print("android " + mClassName + "." + fieldName);
			if (fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject { mClassName = fieldName };
			return default(T);
		}
		public void Dispose() { }

		void Print(string member, object[] args)
		{
			Engine.Print("android " + mClassName + "." + member + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
		}
	}
}
