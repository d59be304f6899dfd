using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InteractiveTutManager : MonoBehaviour
{
	public StepEndedEvent _StepEndedEvent;
	public StepStartedEvent _StepStartedEvent;
	public TutStartEvent _TutStartEvent;
	public WaitEndEvent _WaitEnd;
	public void Exit() { throw new System.NotImplementedException(); }
	public void ShowTutorial() { throw new System.NotImplementedException(); }
	public bool TutorialPlayed() { throw new System.NotImplementedException(); }
}
