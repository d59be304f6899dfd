using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Turns the finger (the mouse, finger 0) into touches for TouchManager's listeners: a press that
// moves further than _DragDistance is a drag; let go within _FlickTime after moving at least
// _FlickDistance sideways, it is also a flick; a press that doesn't move is a tap.
// Positions are screen pixels from the bottom left, as Input gives them.
public class TouchDetected : MonoBehaviour
{
	public float _DragDistance = 10.0f;
	public float _FlickDistance = 50.0f;
	public float _FlickTime = 0.3f;

	private Vector2 mDownPosition;
	private Vector2 mLastPosition;
	private float mDownTime;
	private bool mDown;
	private bool mDragging;

	public enum ControlType
	{
		TAP,
	}

	void Update()
	{
		Vector2 pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		if (Input.GetMouseButtonDown(0))
		{
			mDown = true;
			mDragging = false;
			mDownPosition = mLastPosition = pos;
			mDownTime = Time.time;
			foreach (ITouchCallback l in TouchManager.GetListeners(0))
				l.OnFingerDown(0, pos);
		}
		if (!mDown)
			return;
		if (Input.GetMouseButton(0))
		{
			if (!mDragging && Vector2.Distance(pos, mDownPosition) > _DragDistance)
			{
				mDragging = true;
				foreach (ITouchCallback l in TouchManager.GetListeners(TouchType.DRAG))
					l.OnDragStart(mDownPosition, 0);
			}
			if (mDragging && pos != mLastPosition)
			{
				foreach (ITouchCallback l in TouchManager.GetListeners(TouchType.DRAG))
					l.OnDrag(pos, mLastPosition, 0);
			}
			mLastPosition = pos;
			return;
		}
		mDown = false;
		Vector2 delta = pos - mDownPosition;
		if (mDragging && Time.time - mDownTime <= _FlickTime && Mathf.Abs(delta.x) >= _FlickDistance)
		{
			FlickDir dir = (delta.x < 0) ? FlickDir.LEFT : FlickDir.RIGHT;
			foreach (ITouchCallback l in TouchManager.GetListeners(TouchType.FLICK))
				l.OnFlick(0, mDownPosition, delta, (int)dir, (int)delta.magnitude);
		}
		foreach (ITouchCallback l in TouchManager.GetListeners(mDragging ? TouchType.DRAG : TouchType.TAP))
		{
			if (mDragging)
				l.OnDragEnd(pos, 0);
			else
				l.OnTap(0, pos);
		}
		foreach (ITouchCallback l in TouchManager.GetListeners(0))
			l.OnFingerUp(0, pos);
	}
}
