using UnityEngine;

/** 
 * SearchModeBG
 * 
 * Script attached to the Search Mode background object.
 *
 * INSPECTOR:
 * _BackgroundMusic - Used to play background audio. Set to approproiate clip in the inspector.
*/
public class SearchModeBG : MonoBehaviour 
{
	public  AudioClip _BackgroundMusic = null;
	/// <summary>
	/// Empty by default; it holds a texture name set in the inspector.
	/// </summary>
	public string _TextureName = string.Empty;
}
