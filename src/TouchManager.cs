using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Hands the touches that TouchDetected sees to the listeners of each kind (taps, drags, flicks);
// finger down and up go to every listener. Listeners of an unloaded level drop out.
public static class TouchManager
{
	private class Listener
	{
		public ITouchCallback mCallback;
		public TouchType mTypes;
	}

	private static List<Listener> mListeners = new List<Listener>();
	private static TouchDetected mDetector;

	public static void AddListener(ITouchCallback inListener, TouchDetected.ControlType inType)
	{
		AddListener(inListener, (TouchType)Enum.Parse(typeof(TouchType), inType.ToString()));
	}

	public static void AddListener(ITouchCallback inListener, TouchType inTypes)
	{
		if (mDetector == null)
			mDetector = new GameObject("TouchDetected").AddComponent<TouchDetected>();
		Listener listener = new Listener();
		listener.mCallback = inListener;
		listener.mTypes = inTypes;
		mListeners.Add(listener);
	}

	// The listeners that take inType (0: all of them).
	public static List<ITouchCallback> GetListeners(TouchType inType)
	{
		mListeners.RemoveAll(l => (l.mCallback as UnityEngine.Object) == null);
		List<ITouchCallback> found = new List<ITouchCallback>();
		foreach (Listener l in mListeners)
		{
			if (inType == 0 || (l.mTypes & inType) != 0)
				found.Add(l.mCallback);
		}
		return found;
	}
}
