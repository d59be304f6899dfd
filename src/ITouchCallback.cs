/*
 * Callbacks for touch input, from finger down and up through taps, drags, flicks, zooms, rotations
 * and named gestures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface ITouchCallback
{
	void OnDrag(Vector2 inNewPosition, Vector2 inOldPosition, int inFingerID);
	/// <summary>
	/// Position comes before finger ID here and in OnDragStart, unlike OnFingerDown, OnFingerUp and
	/// OnTap.
	/// </summary>
	void OnDragEnd(Vector2 inVecPosition, int inFingerID);
	void OnDragStart(Vector2 inVecPosition, int inFingerID);
	void OnFingerDown(int inFingerId, Vector2 inVecPosition);
	void OnFingerUp(int inFingerID, Vector2 inVecPosition);
	void OnFlick(int inFingerID, Vector2 inVecPosition, Vector2 inDeltaPos, int inDirection, int inMagnitude);
	void OnGesture(string inGesture);
	void OnRotate(bool inRight);
	void OnTap(int inFingerId, Vector2 inVecPosition);
	void OnTouch();
	void OnZoom(bool inZoomIn, float inDist);
}
