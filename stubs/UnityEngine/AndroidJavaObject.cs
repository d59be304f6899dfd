// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// There is no Java side: calls print "android CLASS.MEMBER" and answer the default value.
	public class AndroidJavaObject : IDisposable
	{
		internal string mClassName = "";

		public void Call(string methodName, params object[] args) { Engine.Print("android " + mClassName + "." + methodName); }
		public T Call<T>(string methodName, params object[] args)
		{
			Engine.Print("android " + mClassName + "." + methodName);
			return default(T);
		}
		public T GetStatic<T>(string fieldName)
		{
			Engine.Print("android " + mClassName + "." + fieldName);
			return default(T);
		}
		public void Dispose() { }
	}
}
