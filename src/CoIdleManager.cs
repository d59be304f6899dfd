using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Plays the idle voice-overs in turn each time the player has done nothing for _IdleTime seconds.
public class CoIdleManager : MonoBehaviour
{
	public AudioClip[] _VOs;
	public float _IdleTime = 20.0f;

	private float mIdleTime;
	private bool mRunning;
	private int mNextVO;

	public void ResetIdles()
	{
		mIdleTime = 0;
	}

	public void StartIdles()
	{
		mRunning = true;
		mIdleTime = 0;
	}

	public void StopIdles()
	{
		mRunning = false;
	}

	void Update()
	{
		if (!mRunning || _VOs == null || _VOs.Length == 0)
			return;
		mIdleTime += Time.deltaTime;
		if (mIdleTime < _IdleTime)
			return;
		mIdleTime = 0;
		SnChannel.Play(_VOs[mNextVO++ % _VOs.Length], "VO_Pool", true);
	}
}
