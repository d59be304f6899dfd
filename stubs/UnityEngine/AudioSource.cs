// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// "Plays" a clip: prints "sound NAME" and is playing until the clip's length of game time has passed.
	public class AudioSource : Behaviour
	{
		AudioClip mClip;
		bool mPlaying;
		bool mPaused;
		double mStart;
		double mPausedAt;

		public AudioClip clip { get { return mClip; } set { mClip = value; } }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;

		public bool isPlaying
		{
			get
			{
				if (!mPlaying || mPaused || mClip == null) return false;
				if (loop) return true;
				// Pitch is ignored here: the clip ends after its length of game time, while in
				// Unity a higher pitch ends it sooner.
				return Time.sTime < mStart + mClip.length - 1e-5;
			}
		}
		public float time { get { return mPlaying ? (float)((mPaused ? mPausedAt : Time.sTime) - mStart) : 0f; } }

		public void Play()
		{
			if (mClip == null) return;
			if (!enabled || mGameObject == null || !mGameObject.activeInHierarchy)
			{
				Debug.LogWarning("Can not play a disabled audio source");
				return;
			}
			mPlaying = true;
			mPaused = false;
			mStart = Time.sTime;
			if (!mute) Engine.Print("sound " + mClip.name);
		}
		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null && !mute) Engine.Print("sound " + clip.name);
		}
		public void Pause()
		{
			if (!mPlaying || mPaused) return;
			mPaused = true;
			mPausedAt = Time.sTime;
		}
		public void UnPause()
		{
			if (!mPaused) return;
			mPaused = false;
			mStart += Time.sTime - mPausedAt;
		}
		public void Stop()
		{
			mPlaying = false;
			mPaused = false;
		}

		/// <summary>
		/// This stub only prints, whereas Unity also creates a temporary object to play the clip.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (clip != null) Engine.Print("sound " + clip.name);
		}
	}
}
