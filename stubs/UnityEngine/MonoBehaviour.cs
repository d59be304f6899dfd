// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// The engine calls Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy and the
	// application messages by name, whatever their visibility (see Engine and Invoker).
	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken;
		internal bool mStarted;
		internal bool mOnEnabled;

		public Coroutine StartCoroutine(IEnumerator routine) { return Scheduler.Start(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Invoker.Find(GetType(), methodName, value, value != null);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : new object[0];
			IEnumerator routine = Invoker.Call(this, m, args) as IEnumerator;
			if (routine == null) return null;
			return Scheduler.Start(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { Scheduler.Stop(this, methodName); }
		public void StopCoroutine(IEnumerator routine) { Scheduler.Stop(this, routine); }
		public void StopCoroutine(Coroutine routine) { Scheduler.Stop(routine); }
		public void StopAllCoroutines() { Scheduler.StopAll(this); }

		public void Invoke(string methodName, float time) { Scheduler.AddInvoke(this, methodName, time, -1f); }
		/// <summary>
		/// A negative repeatRate fires only once here, like Invoke, and a tiny positive one repeats
		/// every frame; Unity throws for a rate that is negative or barely above zero.
		/// </summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Scheduler.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Scheduler.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Scheduler.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return Scheduler.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
