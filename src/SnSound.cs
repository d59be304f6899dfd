/*
 * A sound, held as its audio clip only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnSound
{
	public AudioClip _AudioClip;
}
