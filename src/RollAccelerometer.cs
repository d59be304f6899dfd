/*
 * Each physics step, tilts scene gravity by the device's x and y acceleration and pushes the
 * rigidbody with a scaled acceleration force, waking the body first if it sleeps.
 */
using UnityEngine;

public class RollAccelerometer : MonoBehaviour 
{
	public float force;
	private float  _ShakeFactor = 6000.0f;
	
	void Start()
	{
		force = Physics.gravity.z * 2.5f;
	}
	
	void FixedUpdate () 
	{
		if( rigidbody.IsSleeping() )
		{
			rigidbody.WakeUp();
		}
		
		Physics.gravity = new Vector3(Input.acceleration.x * force, Input.acceleration.y * force, Physics.gravity.z);
		
		Vector3 accelerationForce = new Vector3(Input.acceleration.x * _ShakeFactor, Input.acceleration.y * _ShakeFactor, Input.acceleration.z );
		rigidbody.AddForce(accelerationForce, ForceMode.Acceleration);
	}
	
}
