/*
 * Serializable record of a texture, four audio clips, and arrays of decal textures and sounds.
 */
using UnityEngine;

[System.Serializable]
public class LetterData
{
	public Texture 		_Texture;
	public AudioClip	_VOSnd;
	public AudioClip	_PronunciationSnd;
	public AudioClip	_PoemSnd;
	public AudioClip	_SongSnd;
	public Texture[] 	_DecalTextures;
	public AudioClip[] 	_DecalSounds;
}
