using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnSettings
{
	public SnSettings() { }
	public string _Channel;
	public GameObject _EventTarget;
	public bool _FollowListener;
	public bool _Loop;
	public float _MaxVolume;
	public float _MinVolume;
	public float _Pitch;
	public string _Pool;
	public int _Priority;
	public bool _ReleaseOnStop;
	public float _RolloffBegin;
	public float _RolloffEnd;
	public float _RolloffFactor;
	public bool _UseRolloffDistance;
	public float _Volume;
}
