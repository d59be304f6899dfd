using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Moves its object through the keys' positions (straight lines, timed from Play); enabled while
// it plays. At the last key it stops and sends OnAnimDone to _MessageObject.
public class AnimPosition : MonoBehaviour
{
	public PosKey[] _Keys;
	public GameObject _MessageObject;

	float mTime;

	public void Play()
	{
		mTime = 0.0f;
		enabled = true;
	}

	public void Stop() { enabled = false; }

	void Update()
	{
		mTime += Time.deltaTime;
		float lFraction;
		int lKey = FindKey(Array.ConvertAll(_Keys, k => k._Time), mTime, out lFraction);
		transform.position = Vector3.Lerp(_Keys[lKey]._Position, _Keys[Mathf.Min(lKey + 1, _Keys.Length - 1)]._Position, lFraction);
		if (lKey == _Keys.Length - 1)
			Done(this, _MessageObject);
	}

	// The key that inTime falls after (0 before the first, the last one past the end) and how far
	// it is on to the next one.
	public static int FindKey(float[] inTimes, float inTime, out float outFraction)
	{
		outFraction = 0.0f;
		if (inTimes.Length == 1 || inTime >= inTimes[inTimes.Length - 1])
			return inTimes.Length - 1;
		int i = 0;
		while (i < inTimes.Length - 2 && inTime >= inTimes[i + 1])
			i++;
		outFraction = Mathf.InverseLerp(inTimes[i], inTimes[i + 1], inTime);
		return i;
	}

	// The end of a one-shot animation: it stops and tells its message object.
	public static void Done(Behaviour inAnim, GameObject inMessageObject)
	{
		inAnim.enabled = false;
		if (inMessageObject != null)
			inMessageObject.SendMessage("OnAnimDone", SendMessageOptions.DontRequireReceiver);
	}
}
