// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public void Call(string methodName, params object[] args) { throw new System.NotImplementedException(); }
		public T Call<T>(string methodName, params object[] args) { throw new System.NotImplementedException(); }
		public T GetStatic<T>(string fieldName) { throw new System.NotImplementedException(); }
		public void Dispose() { }
	}
}
