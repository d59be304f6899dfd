using UnityEngine;

/// <summary>
/// Method prototype for the Interactive Tutorial Step Started Event
/// </summary>
public delegate void StepStartedEvent(int stepIdx, string stepName);
/// <summary>
/// Method prototype for the Interactive Tutorial Step Ended Event
/// </summary>
public delegate void StepEndedEvent(int stepIdx, string stepName, bool tutQuit);
/// <summary>
/// Method prototype for the Blink Text Event
/// </summary>
public delegate void BlinkTextEvent(bool flag);
/// <summary>
/// Method prototype for the Wait End Event
/// </summary>
public delegate void WaitEndEvent();
/// <summary>
/// Method prototype for the Interactive Tutorial Started Event
/// </summary>
public delegate void TutStartEvent();
