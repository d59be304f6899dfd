// Stand-in for the NGUI UI toolkit: base of the tweens; runs from 0 to 1 over duration, then disables itself.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float mTime = 0f;

	void Update()
	{
		mTime += Time.deltaTime;
		float factor = duration > 0f ? Mathf.Clamp01(mTime / duration) : 1f;
		OnUpdate(factor);
		if (factor >= 1f)
			enabled = false;
	}

	protected abstract void OnUpdate(float inFactor);

	// The tween of that type on the object (added when missing), restarted.
	protected static T Begin<T>(GameObject go, float inDuration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		comp.duration = inDuration;
		comp.mTime = 0f;
		comp.enabled = true;
		return comp;
	}
}
