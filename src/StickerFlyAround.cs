/*
 * Flies a sticker through random points inside _AnimRect and then off screen on a one-shot
 * AnimPositionBezier, optionally scaling its sprite at the start, while Update turns the sticker
 * to face the way it is moving. StartAnim returns the time of the last key.
 */
using UnityEngine;
using System.Collections.Generic;

public class StickerFlyAround : MonoBehaviour
{	
	public Rect _AnimRect = new Rect();
	public int _NumControlPoints = 1;
	public float _MinDistanceBetweenPoints = 50f;
	public float _Speed = 120f;
	public bool _ApplyScale = true;
	public MinMax _ScaleFactor = new MinMax(0.5f, 1.5f);
	
	private List<Vector3> mControlPoints = new List<Vector3>();
	private Vector3 mPrevPos = new Vector3();
	
	void Awake()
	{
		mPrevPos = transform.position;
	}
	
	void Update()
	{
		Vector3 position = transform.position;
		
		if(position != mPrevPos)
		{
			Vector3 direction = (position - mPrevPos).normalized;
			float angle = Vector3.Angle(direction, Vector3.up);
			
			// The sign of the cross product's z tells left from right: moving right, (1, 0, 0),
			// gives an angle of 90 and a cross of (0, 0, 1), so the angle becomes -90 and the
			// sprite's up axis points right.
			Vector3 cross = Vector3.Cross(direction, Vector3.up);
			float dot = Vector3.Dot(cross, Vector3.forward);
			angle = (dot > 0.0f) ? -angle : angle;
			transform.localRotation = Quaternion.Euler(0.0f, 0.0f, angle);
			mPrevPos = position;
		}
	}
	
	public float StartAnim(float startTime)
	{
		float totalTime = startTime;
		
		// With no points or an empty rect, the sticker stays where it is and the start time is
		// returned unchanged.
		if(_NumControlPoints <= 0 || _AnimRect.height <= 0f || _AnimRect.width <= 0f)
		{
			return totalTime;
		}
		
		if(_ApplyScale)
		{
			UISprite sprite = (UISprite) gameObject.GetComponentInChildren(typeof(UISprite));
			if(sprite != null)
			{
				AnimScale animScale = sprite.gameObject.AddComponent<AnimScale>();
				animScale._Mode = Mode.FORWARD_ONESHOT;
				animScale._Keys = new ScaleKey[2];
				animScale._Keys[0] = new ScaleKey();
				animScale._Keys[0]._Keys = sprite.gameObject.transform.localScale;
				animScale._Keys[0]._Time = startTime;
				animScale._Keys[1] = new ScaleKey();
				animScale._Keys[1]._Keys = sprite.gameObject.transform.localScale * Random.Range(_ScaleFactor._Min, _ScaleFactor._Max);
				animScale._Keys[1]._Time = startTime + 0.5f;
				
				animScale.Play();
			}
		}
		
		mControlPoints.Add(transform.position);
		float buffer = 50f;
		// Points before the last are random inside the rect; the last lies 50 units past the
		// screen width or height, on a randomly chosen side.
		for(int i = 1; i <= _NumControlPoints; i++)
		{
			Vector3 prevPoint = mControlPoints[i - 1];
			Vector3 nextPoint;
			
			do
			{
				float x = 0;
				float y = 0;
				if(i < _NumControlPoints)
				{
					x = Random.Range(_AnimRect.xMin, _AnimRect.xMax);
					y = Random.Range(_AnimRect.yMin, _AnimRect.yMax);
				}
				else
				{
					bool isHorz = Random.Range(-1f, 1f) < 0f;
					if (isHorz)
					{
						int sign = (Random.Range(-1f, 1f) < 0f)? -1 : 1;
						x = (Screen.width+buffer)*sign;
						y = Random.Range(-Screen.height, Screen.height);
					}
					else
					{
						int sign = (Random.Range(-1f, 1f) < 0f)? -1 : 1;
						x = Random.Range(-Screen.width, Screen.width);
						y =  (Screen.height+buffer)*sign;
					}
				}
				
				nextPoint = new Vector3(x, y, transform.position.z);
			}
			while((nextPoint - prevPoint).magnitude < _MinDistanceBetweenPoints);
			
			mControlPoints.Add(nextPoint);
		}
		
		AnimPositionBezier anim = gameObject.AddComponent<AnimPositionBezier>();
		anim._Mode = Mode.FORWARD_ONESHOT;
		anim._Keys = new BezierKey[mControlPoints.Count];
		
		// Timing uses the straight distance from the first point to the last, split evenly over
		// the segments: with one control point 600 units away at speed 120, the flight takes 5 s.
		float totalDistance = (mControlPoints[mControlPoints.Count - 1] - mControlPoints[0]).magnitude;
		float timeNeeded = totalDistance / _Speed;
		
		float deltaTime = timeNeeded / (mControlPoints.Count - 1);
		
		for(int i = 0; i < mControlPoints.Count; i++)
		{
			anim._Keys[i] = new BezierKey();
			anim._Keys[i]._StartPoint = mControlPoints[i];
			anim._Keys[i]._Time = startTime;
			startTime += deltaTime;
		}
		
		// The loop advances startTime once more after the last key, so one step is taken back.
		totalTime = startTime - deltaTime;
		
		anim._MessageObject = gameObject;
		anim.Play();
		
		return totalTime;
	}
	
	public void OnAnimDone()
	{
		// Turn off the sprite render
		UISprite sprite = (UISprite) gameObject.GetComponentInChildren(typeof(UISprite));
		if(sprite != null)
		{
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0f);
		}
	}
}
