// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public void CancelInvoke(string methodName) { throw new System.NotImplementedException(); }
		public void Invoke(string methodName, float time) { throw new System.NotImplementedException(); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { throw new System.NotImplementedException(); }
		public static void print(object message) { throw new System.NotImplementedException(); }
		public Coroutine StartCoroutine(IEnumerator routine) { throw new System.NotImplementedException(); }
		public Coroutine StartCoroutine(string methodName) { throw new System.NotImplementedException(); }
		public Coroutine StartCoroutine(string methodName, object value) { throw new System.NotImplementedException(); }
	}
}
