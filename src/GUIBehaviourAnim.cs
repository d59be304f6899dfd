using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Base of the widget animations: the animation starts with the object, and OnComplete runs when it has played.
public class GUIBehaviourAnim : MonoBehaviour
{
	void Start()
	{
		StartAnim();
	}

	protected virtual void OnComplete()
	{
		UtDebug.Log(GetType().Name + " complete on " + name);
	}

	protected virtual void StartAnim() { }
}
