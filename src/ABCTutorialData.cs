/*
 * One tutorial step, serializable so it can be set up in the Unity inspector.
 */
using UnityEngine;
using System;

[Serializable]
public class ABCTutorialData
{
    public AudioClip _VO;

    public string[] _FlashItemNames;

    public bool _Skip = true;

    public bool _KeepVisible = true;
}
