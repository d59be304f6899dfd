// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Runs coroutines and Invoke timers for Engine.Step.
	internal static class Scheduler
	{
		internal enum Wait { NextFrame, Seconds, EndOfFrame, Web, Child }

		sealed class Timer
		{
			public MonoBehaviour mOwner;
			public string mMethodName;
			public double mDue;
			public float mRepeat;
			public int mFrame;
			public bool mCancelled;
		}

		const double Slack = 1e-5;
		static readonly List<Coroutine> sRunning = new List<Coroutine>();
		static readonly List<Timer> sTimers = new List<Timer>();

		internal static void Reset()
		{
			foreach (Coroutine c in sRunning) c.mDone = true;
			sRunning.Clear();
			sTimers.Clear();
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!owner || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + (owner ? owner.name : "null") + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.mOwner = owner;
			c.mRoutine = routine;
			c.mMethodName = methodName;
			sRunning.Add(c);
			Advance(c);
			return c;
		}

		// Runs the routine to its next yield and works out what it waits for.
		static void Advance(Coroutine c)
		{
			if (c.mDone) return;
			if (!c.mOwner)
			{
				Finish(c);
				return;
			}
			bool more;
			try { more = c.mRoutine.MoveNext(); }
			catch (Exception e)
			{
				Invoker.Report(e);
				more = false;
			}
			if (c.mDone) return;
			if (!more)
			{
				Finish(c);
				return;
			}
			object y = c.mRoutine.Current;
			c.mWaitFrame = Time.frameCount;
			c.mWait = Wait.NextFrame;
			c.mWaitWWW = null;
			c.mWaitChild = null;
			if (y is WaitForSeconds)
			{
				c.mWait = Wait.Seconds;
				c.mWaitUntil = Time.sTime + ((WaitForSeconds)y).mSeconds;
			}
			else if (y is WaitForEndOfFrame) c.mWait = Wait.EndOfFrame;
			else if (y is WWW)
			{
				c.mWait = Wait.Web;
				c.mWaitWWW = (WWW)y;
			}
			else if (y is Coroutine) WaitFor(c, (Coroutine)y);
			else if (y is IEnumerator) WaitFor(c, Start(c.mOwner, (IEnumerator)y, null));
		}

		static void WaitFor(Coroutine c, Coroutine child)
		{
			if (child == null || child.mDone) return;
			c.mWait = Wait.Child;
			c.mWaitChild = child;
			child.mWaiters.Add(c);
		}

		static void Finish(Coroutine c)
		{
			c.mDone = true;
			sRunning.Remove(c);
			Coroutine[] waiters = c.mWaiters.ToArray();
			c.mWaiters.Clear();
			foreach (Coroutine w in waiters)
				if (!w.mDone && w.mWaitChild == c) Advance(w);
		}

		// After Update: coroutines waiting for the next frame, for time or for a download; Invoke timers.
		internal static void RunFrame()
		{
			foreach (Coroutine c in sRunning.ToArray())
			{
				if (c.mDone) continue;
				if (!c.mOwner) { Finish(c); continue; }
				if (c.mWaitFrame >= Time.frameCount) continue;
				bool ready = false;
				switch (c.mWait)
				{
					case Wait.NextFrame: ready = true; break;
					case Wait.Seconds: ready = Time.sTime + Slack >= c.mWaitUntil; break;
					case Wait.Web: ready = c.mWaitWWW.isDone; break;
				}
				if (ready) Advance(c);
			}
			foreach (Timer t in sTimers.ToArray())
			{
				if (t.mCancelled) continue;
				if (!t.mOwner) { t.mCancelled = true; continue; }
				if (t.mFrame >= Time.frameCount || Time.sTime + Slack < t.mDue) continue;
				if (t.mRepeat > 0f) t.mDue += t.mRepeat;
				else t.mCancelled = true;
				Invoker.CallByName(t.mOwner, t.mMethodName);
			}
			sTimers.RemoveAll(t => t.mCancelled);
		}

		internal static void RunEndOfFrame()
		{
			foreach (Coroutine c in sRunning.ToArray())
				if (!c.mDone && c.mWait == Wait.EndOfFrame) Advance(c);
		}

		internal static void Stop(Coroutine c)
		{
			if (c == null || c.mDone) return;
			c.mDone = true;
			sRunning.Remove(c);
		}
		internal static void Stop(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine c in sRunning.ToArray())
				if (ReferenceEquals(c.mOwner, owner) && c.mMethodName == methodName) Stop(c);
		}
		internal static void Stop(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine c in sRunning.ToArray())
				if (ReferenceEquals(c.mOwner, owner) && c.mRoutine == routine) Stop(c);
		}
		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in sRunning.ToArray())
				if (ReferenceEquals(c.mOwner, owner)) Stop(c);
		}

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeat)
		{
			Timer t = new Timer();
			t.mOwner = owner;
			t.mMethodName = methodName;
			t.mDue = Time.sTime + time;
			t.mRepeat = repeat;
			t.mFrame = Time.frameCount;
			sTimers.Add(t);
		}
		internal static void CancelInvoke(MonoBehaviour owner, string methodName)
		{
			foreach (Timer t in sTimers)
				if (ReferenceEquals(t.mOwner, owner) && (methodName == null || t.mMethodName == methodName)) t.mCancelled = true;
		}
		internal static bool IsInvoking(MonoBehaviour owner, string methodName)
		{
			foreach (Timer t in sTimers)
				if (!t.mCancelled && ReferenceEquals(t.mOwner, owner) && t.mMethodName == methodName) return true;
			return false;
		}
	}
}
