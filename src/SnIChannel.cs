/*
 * What SnChannel.Play returns: the controls to pause, play or resume, and stop a sound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface SnIChannel
{
	void Pause();
	bool pIsPlaying { get; set; }
	void Play();
	void Stop();
}
