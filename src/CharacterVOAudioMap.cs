/*
 * Serializable pairing of a string index with a voice-over audio clip.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CharacterVOAudioMap
{
	public string _Index;
	public  AudioClip  _CharacterVOAudioClip;
}
