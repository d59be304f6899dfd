/*
 * A button holding a letter's song, poem, pronunciation and host voice clips; its Start and Update
 * add nothing to the base class.
 */
using UnityEngine;

public class UiLetterButton : KAButton 
{
    public AudioClip _LetterSong;
    public AudioClip _LetterPoem;
    public AudioClip _LetterPronounciation;
    public AudioClip _HostVO;

    protected override void Start()
    {
        base.Start();
    }

	protected override void Update () 
    {
		base.Update();
	}
}
