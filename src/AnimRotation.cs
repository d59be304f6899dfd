using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Spins its object about z at _Speed degrees a second once Play is called.
public class AnimRotation : MonoBehaviour
{
	public float _Speed = 90.0f;

	bool mPlaying;

	public void Play() { mPlaying = true; }

	void Update()
	{
		if (mPlaying)
			transform.localRotation = Quaternion.Euler(0.0f, 0.0f, transform.localRotation.eulerAngles.z + _Speed * Time.deltaTime);
	}
}
