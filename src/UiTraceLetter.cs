/*
 * Letter widget carrying its letter, song, poem, pronunciation and host voice clips.
 */
using UnityEngine;

public class UiTraceLetter : KAWidget
{
    public AudioClip _LetterVO;
    public AudioClip _SongVO;
    public AudioClip _PoemVO;
    public AudioClip _PronounceVO;
    public AudioClip _HostVO;
}
