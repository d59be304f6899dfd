using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Scales its object through the keys' scales (each key's _Keys), timed from Play; FORWARD_ONESHOT
// plays once and stops at the last key.
public class AnimScale : MonoBehaviour
{
	public ScaleKey[] _Keys;
	public Mode _Mode = Mode.FORWARD_ONESHOT;

	float mTime;

	public void Play()
	{
		mTime = 0.0f;
		enabled = true;
	}

	void Update()
	{
		mTime += Time.deltaTime;
		float lFraction;
		int lKey = AnimPosition.FindKey(Array.ConvertAll(_Keys, k => k._Time), mTime, out lFraction);
		transform.localScale = Vector3.Lerp(_Keys[lKey]._Keys, _Keys[Mathf.Min(lKey + 1, _Keys.Length - 1)]._Keys, lFraction);
		if (lKey == _Keys.Length - 1)
			AnimPosition.Done(this, null);
	}
}
