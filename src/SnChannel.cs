using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnChannel : MonoBehaviour, SnIChannel
{
	public static bool _MuteDefaultPools;
	public static bool _MuteMusicPools;
	public static bool _MuteSFXPools;
	public static bool _MuteTutorialPools;
	public static bool _MuteVOPools;
	public static void ClearGlobalVolumeReduction() { throw new System.NotImplementedException(); }
	public static void KillPool(string a0) { throw new System.NotImplementedException(); }
	public static void MuteDefaultPools(bool a0) { throw new System.NotImplementedException(); }
	public static void MuteMusicPools(bool a0) { throw new System.NotImplementedException(); }
	public static void MutePool(string a0, bool a1) { throw new System.NotImplementedException(); }
	public static void MuteSFXPools(bool a0) { throw new System.NotImplementedException(); }
	public static void MuteTutorialPools(bool a0) { throw new System.NotImplementedException(); }
	public static void MuteVOPools(bool a0) { throw new System.NotImplementedException(); }
	public static SnIChannel Play(AudioClip a0) { throw new System.NotImplementedException(); }
	public static SnIChannel Play(AudioClip a0, string a1, bool a2) { throw new System.NotImplementedException(); }
	public static SnIChannel Play(AudioClip a0, string a1, bool a2, GameObject a3) { throw new System.NotImplementedException(); }
	public static SnIChannel Play(AudioClip a0, string a1, int a2, bool a3, GameObject a4) { throw new System.NotImplementedException(); }
	public static SnIChannel Play(AudioClip inClip, SnSettings inSettings, bool inPlay) { throw new System.NotImplementedException(); }
	public static void SetGlobalVolumeReduction(string a0, string a1, float a2) { throw new System.NotImplementedException(); }
	public static void SetVolumeForPool(float a0, string a1) { throw new System.NotImplementedException(); }
	public static void StopPool(string a0) { throw new System.NotImplementedException(); }

	public bool pIsPlaying { get; set; }
	public void Pause() { throw new System.NotImplementedException(); }
	public void Play() { throw new System.NotImplementedException(); }
	public void Stop() { throw new System.NotImplementedException(); }

	public enum ePauseType
	{
		PAUSE_SAME_GROUP,
	}
}
