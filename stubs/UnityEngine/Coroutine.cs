// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// A running coroutine: the routine, its owner and what it waits for (see Scheduler).
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal IEnumerator mRoutine;
		internal string mMethodName;
		internal bool mDone;
		internal Scheduler.Wait mWait;
		internal int mWaitFrame;
		internal double mWaitUntil;
		internal WWW mWaitWWW;
		internal Coroutine mWaitChild;
		internal readonly List<Coroutine> mWaiters = new List<Coroutine>();

		internal Coroutine() { }
	}
}
