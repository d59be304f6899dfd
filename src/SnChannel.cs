/*
 * Plays clips through reusable channels: each static Play takes the first inactive channel, or
 * makes a new one, sets its clip and settings and can start it. Mute and volume state is static
 * and shared by pool: a pool is muted when it is muted by name or when its group's flag is set,
 * and every change is pushed to all live channels through ApplyVolumes. Update frees a channel
 * once its clip stops on its own, so the next Play can reuse it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// A sound channel: one clip on one pool, played through an AudioSource on its own
// DontDestroyOnLoad object; free channels are reused. The event target gets OnSnEvent: COMPLETE
// and CHANNEL_END when the clip ends, STOPPED and PAUSED.
public class SnChannel : MonoBehaviour, SnIChannel
{
	/// <summary>
	/// The pool a sound joins when no pool, or an empty one, is given.
	/// </summary>
	public const string DEFAULT_POOL = "DEFAULT_POOL";

	/// <summary>
	/// Group mute flags, set by MuteMusicPools and its sibling calls and read by IsPoolMuted for
	/// each pool of the group.
	/// </summary>
	public static bool _MuteDefaultPools;
	public static bool _MuteMusicPools;
	public static bool _MuteSFXPools;
	public static bool _MuteTutorialPools;
	public static bool _MuteVOPools;

	// Pool groups by the names the game passes.
	private static readonly string[] mMusicPools = { "Music_Pool", "Ambient_Pool" };
	/// <summary>
	/// Names are matched case-insensitively, so "sfx_pool" falls in this group.
	/// </summary>
	private static readonly string[] mSFXPools = { "SFX_Pool", "Warning_Pool", "SpaceFleaPool", "Pet_Pool" };
	private static readonly string[] mVOPools = { "VO_Pool" };
	private static readonly string[] mTutorialPools = { "Tutorial_Pool" };
	private static readonly string[] mDefaultPools = { DEFAULT_POOL };

	/// <summary>
	/// Every channel made so far; the RemoveAll calls drop destroyed ones, since Unity's == makes a
	/// destroyed object equal null.
	/// </summary>
	private static List<SnChannel> mChannels = new List<SnChannel>();
	/// <summary>
	/// Pools muted by name; the comparer is case-insensitive, so "vo_pool" and "VO_Pool" are one
	/// entry.
	/// </summary>
	private static HashSet<string> mMutedPools = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
	/// <summary>
	/// Volume factor by pool; a pool that was never set counts as 1.0.
	/// </summary>
	private static Dictionary<string, float> mPoolVolumes = new Dictionary<string, float>(StringComparer.OrdinalIgnoreCase);
	private static string mReductionPool;
	private static string mReductionChannel;
	private static float mReduction = 1.0f;

	private AudioSource mSource;
	private AudioClip mClip;
	private SnSettings mSettings;
	private string mPool;
	private bool mActive;
	private bool mPaused;

	public enum ePauseType
	{
		PAUSE_SAME_GROUP,
	}

	/// <summary>
	/// Setting true plays or resumes and false stops; reading needs the channel to be active and
	/// its source sounding.
	/// </summary>
	public bool pIsPlaying
	{
		get { return mActive && mSource.isPlaying; }
		set
		{
			if (value)
				Play();
			else
				Stop();
		}
	}

	#region Static play and pool control

	public static SnIChannel Play(AudioClip inClip)
	{
		return Play(inClip, DEFAULT_POOL, true);
	}

	public static SnIChannel Play(AudioClip inClip, string inPool, bool inPlay)
	{
		return Play(inClip, inPool, 0, inPlay, null);
	}

	public static SnIChannel Play(AudioClip inClip, string inPool, bool inPlay, GameObject inEventTarget)
	{
		return Play(inClip, inPool, 0, inPlay, inEventTarget);
	}

	public static SnIChannel Play(AudioClip inClip, string inPool, int inPriority, bool inPlay, GameObject inEventTarget)
	{
		SnSettings settings = new SnSettings();
		settings._Pool = inPool;
		settings._Priority = inPriority;
		settings._EventTarget = inEventTarget;
		return Play(inClip, settings, inPlay);
	}

	/// <summary>
	/// A null clip gives null and takes no channel; null settings become defaults and an empty pool
	/// becomes DEFAULT_POOL. With inPlay false the clip is set up but doesn't sound until Play is
	/// called on the returned channel.
	/// </summary>
	public static SnIChannel Play(AudioClip inClip, SnSettings inSettings, bool inPlay)
	{
		if (inClip == null)
			return null;
		SnChannel channel = GetFreeChannel();
		channel.mClip = inClip;
		channel.mSettings = inSettings != null ? inSettings : new SnSettings();
		channel.mPool = string.IsNullOrEmpty(channel.mSettings._Pool) ? DEFAULT_POOL : channel.mSettings._Pool;
		// Both flags are cleared so that the Play below starts the clip afresh instead of resuming
		// it.
		channel.mActive = false;
		channel.mPaused = false;
		channel.mSource.clip = inClip;
		channel.mSource.loop = channel.mSettings._Loop;
		channel.mSource.pitch = channel.mSettings._Pitch;
		channel.ApplyVolume();
		if (inPlay)
			channel.Play();
		return channel;
	}

	/// <summary>
	/// Only active channels are stopped, and each sends STOPPED to its target.
	/// </summary>
	public static void StopPool(string inPool)
	{
		foreach (SnChannel channel in GetChannels(inPool))
			channel.Stop();
	}

	// Stops the pool's channels and releases them.
	public static void KillPool(string inPool)
	{
		// GetChannels returns a new list, so removing from mChannels inside this loop is allowed;
		// only the pool's active channels are destroyed.
		foreach (SnChannel channel in GetChannels(inPool))
		{
			channel.Stop();
			mChannels.Remove(channel);
			Destroy(channel.gameObject);
		}
	}

	/// <summary>
	/// Muting by name adds to the set, which IsPoolMuted checks along with the group flags.
	/// </summary>
	public static void MutePool(string inPool, bool inMute)
	{
		if (inMute)
			mMutedPools.Add(inPool);
		else
			mMutedPools.Remove(inPool);
		ApplyVolumes();
	}

	public static void MuteMusicPools(bool inMute)
	{
		_MuteMusicPools = inMute;
		MuteGroup(mMusicPools, inMute);
	}

	public static void MuteSFXPools(bool inMute)
	{
		_MuteSFXPools = inMute;
		MuteGroup(mSFXPools, inMute);
	}

	public static void MuteVOPools(bool inMute)
	{
		_MuteVOPools = inMute;
		MuteGroup(mVOPools, inMute);
	}

	public static void MuteTutorialPools(bool inMute)
	{
		_MuteTutorialPools = inMute;
		MuteGroup(mTutorialPools, inMute);
	}

	public static void MuteDefaultPools(bool inMute)
	{
		_MuteDefaultPools = inMute;
		MuteGroup(mDefaultPools, inMute);
	}

	// Unmuting a group unmutes its pools muted by name too.
	private static void MuteGroup(string[] inPools, bool inMute)
	{
		// Muting only needs the flag the caller set; unmuting also drops the names, so after
		// MutePool("Music_Pool", true), MuteMusicPools(false) makes that pool audible again.
		if (!inMute)
			foreach (string pool in inPools)
				mMutedPools.Remove(pool);
		ApplyVolumes();
	}

	private static bool IsPoolMuted(string inPool)
	{
		return mMutedPools.Contains(inPool)
			|| (_MuteMusicPools && InGroup(mMusicPools, inPool))
			|| (_MuteSFXPools && InGroup(mSFXPools, inPool))
			|| (_MuteVOPools && InGroup(mVOPools, inPool))
			|| (_MuteTutorialPools && InGroup(mTutorialPools, inPool))
			|| (_MuteDefaultPools && InGroup(mDefaultPools, inPool));
	}

	/// <summary>
	/// Takes effect at once on live channels: a sound with _Volume 0.8 in a pool set to 0.5 plays
	/// at 0.4.
	/// </summary>
	public static void SetVolumeForPool(float inVolume, string inPool)
	{
		mPoolVolumes[inPool] = inVolume;
		ApplyVolumes();
	}

	private static float GetVolumeForPool(string inPool)
	{
		float volume;
		return mPoolVolumes.TryGetValue(inPool, out volume) ? volume : 1.0f;
	}

	public static void SetGlobalVolumeReduction(string inPool, string inChannel, float inReduction)
	{
		mReductionPool = inPool;
		mReductionChannel = inChannel;
		mReduction = inReduction;
	}

	public static void ClearGlobalVolumeReduction()
	{
		mReductionPool = null;
		mReductionChannel = null;
		mReduction = 1.0f;
	}

	#endregion

	#region Channel

	/// <summary>
	/// An active, paused channel resumes where it stopped and sends no event; otherwise the clip
	/// starts from the beginning.
	/// </summary>
	public void Play()
	{
		if (mClip == null)
			return;
		if (mActive && mPaused)
		{
			mPaused = false;
			mSource.UnPause();
			return;
		}
		mActive = true;
		mPaused = false;
		bool muted = IsPoolMuted(mPool);
		if (!muted)
			Debug.Log("sound " + mClip.name + " on " + mPool);
		// The line above is this sound's one line: the source starts muted so it prints none.
		mSource.mute = true;
		mSource.Play();
		// ApplyVolume then sets mute from the pool's state along with the volume, so the source
		// sounds unless its pool is muted.
		ApplyVolume();
	}

	public void Pause()
	{
		// Acts only on an active channel that isn't already paused.
		if (!mActive || mPaused)
			return;
		mPaused = true;
		mSource.Pause();
		SendEvent(SnEventType.PAUSED, mClip);
	}

	public void Stop()
	{
		// A finished or already stopped channel is inactive, so it sends no second STOPPED.
		if (!mActive)
			return;
		mActive = false;
		mPaused = false;
		mSource.Stop();
		SendEvent(SnEventType.STOPPED, mClip);
	}

	void Update()
	{
		// Goes on only for a clip that ended by itself: active, not paused, source no longer
		// playing; a looping source keeps playing and doesn't get here.
		if (!mActive || mPaused || mSource.isPlaying)
			return;
		// The channel is freed before the events go out, so a handler's Play can reuse it; target
		// and clip are read first so these events still name the finished sound.
		mActive = false;
		mSource.Stop();
		GameObject target = mSettings._EventTarget;
		AudioClip clip = mClip;
		// The clip has faded out.
		SendEvent(target, SnEventType.kFadeOut, clip);
		SendEvent(target, SnEventType.COMPLETE, clip);
		SendEvent(target, SnEventType.CHANNEL_END, clip);
	}

	private void SendEvent(SnEventType inType, AudioClip inClip)
	{
		SendEvent(mSettings._EventTarget, inType, inClip);
	}

	private static void SendEvent(GameObject inTarget, SnEventType inType, AudioClip inClip)
	{
		// SendMessage with DontRequireReceiver: a target without OnSnEvent raises no error, and a
		// null target gets nothing.
		if (inTarget != null)
			inTarget.SendMessage("OnSnEvent", new SnEvent { mType = inType, mClip = inClip }, SendMessageOptions.DontRequireReceiver);
	}

	private void ApplyVolume()
	{
		mSource.mute = IsPoolMuted(mPool);
		mSource.volume = mSettings._Volume * GetVolumeForPool(mPool);
	}

	#endregion

	private static SnChannel GetFreeChannel()
	{
		// Reuses the first inactive channel; a paused channel stays active and is not taken. New
		// channels sit on a DontDestroyOnLoad object, so they survive level loads.
		mChannels.RemoveAll(c => c == null);
		foreach (SnChannel channel in mChannels)
		{
			if (!channel.mActive)
				return channel;
		}
		GameObject go = new GameObject("SnChannel");
		DontDestroyOnLoad(go);
		SnChannel created = go.AddComponent<SnChannel>();
		created.mSource = go.AddComponent<AudioSource>();
		mChannels.Add(created);
		return created;
	}

	private static List<SnChannel> GetChannels(string inPool)
	{
		mChannels.RemoveAll(c => c == null);
		return mChannels.FindAll(c => c.mActive && string.Equals(c.mPool, inPool, StringComparison.OrdinalIgnoreCase));
	}

	private static void ApplyVolumes()
	{
		mChannels.RemoveAll(c => c == null);
		foreach (SnChannel channel in mChannels)
		{
			// Skips a channel that Play has not yet given settings.
			if (channel.mSettings != null)
				channel.ApplyVolume();
		}
	}

	private static bool InGroup(string[] inGroup, string inPool)
	{
		foreach (string pool in inGroup)
		{
			if (string.Equals(pool, inPool, StringComparison.OrdinalIgnoreCase))
				return true;
		}
		return false;
	}
}
