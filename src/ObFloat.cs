/*
 * Makes an object oscillate around the position it had at Start, independently on each axis, using
 * time since level load so the motion restarts with each level.
 */
using UnityEngine;

public class ObFloat : MonoBehaviour {
	public Vector3 _Speed;
	public Vector3 _Distance;

	Vector3 mStartPosition; 
	
	// Use this for initialization
	void Start () {
		mStartPosition = transform.position; 
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 lPosition = mStartPosition;
		
		float lTimeElapsed =  Time.timeSinceLevelLoad;
	    // Converting seconds to radians makes a speed of 1 give one full swing cycle per second.
	    float lTimeInRadians = lTimeElapsed * 2f * Mathf.PI;
		// An axis with zero speed or distance stays at its start value.
		if(_Speed.x != 0f && _Distance.x != 0f) {
			// The curve starts at start minus distance at time zero; for example speed 0.5 and
			// distance 2 reach start plus 2 after one second.
			lPosition.x = mStartPosition.x + -Mathf.Cos(lTimeInRadians*_Speed.x)*_Distance.x;
		}
		
		if(_Speed.y != 0f && _Distance.y != 0f) {
			lPosition.y = mStartPosition.y + -Mathf.Cos(lTimeInRadians*_Speed.y)*_Distance.y;
		}
		
		if(_Speed.z != 0f && _Distance.z != 0f) {
			lPosition.z = mStartPosition.z + -Mathf.Cos(lTimeInRadians*_Speed.z)*_Distance.z;
		}
		
		// Assign the new Position
		transform.position = lPosition ;
	}

}
