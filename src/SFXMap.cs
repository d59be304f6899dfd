/*
 * Serializable entry pairing an audio clip, by resource name or reference, with an animation name.
 */
using UnityEngine;

[System.Serializable]
public class SFXMap
{
	public string _ClipResName;
	public AudioClip _ClipRes;
	public string _AnimName = string.Empty;
	
}
