/*
 * Spirals a GUI element from _StartPos into _TargetPos, orbiting the target about z at _Speed
 * degrees per second while moving in at about _Speed units per second, because the Lerp factor is
 * divided by the remaining distance.
 */
using UnityEngine;

public class SwirlIn : GUIBehaviourAnim
{
	
	private bool _IsPlaying = false;
	public Vector3 _StartPos = Vector3.zero;
	public Vector3 _TargetPos = Vector3.zero;
	public float _Speed = 10f;
	public bool _Clockwise = true;
	private Quaternion mActualRotation = Quaternion.identity;
	
	protected override void StartAnim()
	{
		transform.position = _StartPos;
		mActualRotation = transform.localRotation;
		_IsPlaying = true;
	}
	
	void Update()
	{
		if(_IsPlaying)
		{
			float baseValue = _Clockwise ? -1 : 1;
			transform.RotateAround(_TargetPos, Vector3.forward, baseValue * _Speed * Time.deltaTime);
			
			float distance = Vector3.Distance(transform.position, _TargetPos);
			// Lerp clamps its factor to 1, so the final step lands on the target and the next
			// frame completes.
			if(distance > 0)
			{
				transform.position = Vector3.Lerp(transform.position, _TargetPos, Time.deltaTime * _Speed / distance);
			}
			else
			{
				_IsPlaying = false;
				transform.localRotation = mActualRotation;
				OnComplete();
			}
		}
	}
}
