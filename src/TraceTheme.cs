/*
 * Serializable visual and audio theme for tracing: a background texture and ambient music.
 */
using UnityEngine;

[System.Serializable]
public class TraceTheme
{
    public Texture2D _Background;
    public AudioClip _AmbientMusic;
}
