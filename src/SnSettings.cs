/*
 * Per-sound options: SnChannel.Play reads the pool, loop, pitch, volume factor and OnSnEvent
 * target; the defaults give the default pool at full volume and normal pitch.
 */
using System;
using UnityEngine;

[Serializable]
public class SnSettings
{
	public string _Channel;
	public GameObject _EventTarget;
	public bool _FollowListener;
	public bool _Loop;
	public float _MaxVolume = 1.0f;
	public float _MinVolume;
	public float _Pitch = 1.0f;
	public string _Pool = SnChannel.DEFAULT_POOL;
	public int _Priority;
	public bool _ReleaseOnStop;
	public float _RolloffBegin;
	public float _RolloffEnd;
	public float _RolloffFactor;
	public bool _UseRolloffDistance;
	public float _Volume = 1.0f;

	public SnSettings() { }
}
