using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Moves its object along Bezier curves: from each key's _StartPoint to the next one's, through the
// key's two control points (random ones between the two points when _GenerateRandomControlPoints),
// timed from Play; it waits at the first point until the first key's time. FORWARD_ONESHOT plays
// once, then OnAnimDone goes to _MessageObject.
public class AnimPositionBezier : MonoBehaviour
{
	public bool _GenerateRandomControlPoints = true;
	public BezierKey[] _Keys;
	public GameObject _MessageObject;
	public Mode _Mode = Mode.FORWARD_ONESHOT;

	float mTime;

	public void Play()
	{
		if (_GenerateRandomControlPoints)
		{
			for (int i = 0; i < _Keys.Length - 1; i++)
			{
				_Keys[i]._ControlPointA = RandomPoint(_Keys[i]._StartPoint, _Keys[i + 1]._StartPoint);
				_Keys[i]._ControlPointB = RandomPoint(_Keys[i]._StartPoint, _Keys[i + 1]._StartPoint);
			}
		}
		mTime = 0.0f;
		enabled = true;
	}

	static Vector3 RandomPoint(Vector3 inA, Vector3 inB)
	{
		return new Vector3(UnityEngine.Random.Range(inA.x, inB.x), UnityEngine.Random.Range(inA.y, inB.y), inA.z);
	}

	void Update()
	{
		mTime += Time.deltaTime;
		float t;
		int lKey = AnimPosition.FindKey(Array.ConvertAll(_Keys, k => k._Time), mTime, out t);
		BezierKey lFrom = _Keys[lKey];
		Vector3 lTo = _Keys[Mathf.Min(lKey + 1, _Keys.Length - 1)]._StartPoint;
		float u = 1.0f - t;
		transform.position = lFrom._StartPoint * (u * u * u) + lFrom._ControlPointA * (3 * u * u * t) + lFrom._ControlPointB * (3 * u * t * t) + lTo * (t * t * t);
		if (lKey == _Keys.Length - 1)
			AnimPosition.Done(this, _MessageObject);
	}
}
