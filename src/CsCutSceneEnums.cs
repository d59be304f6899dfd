using UnityEngine;

/// <summary>
/// Actions that can be applied to a cut scene
/// </summary>
public enum CsCutSceneAction
{
	/// <summary>
	/// These cover switching a cut scene on or off and pausing or resuming it.
	/// </summary>
	ON,
	OFF,
	PAUSE,
	RESUME,
}

/// <summary>
/// Events raised while a cut scene plays
/// </summary>
public enum CsCutSceneEventType
{
	/// <summary>
	/// ACTOR_END falls between START and END, once for each actor that finishes.
	/// </summary>
	START,
	ACTOR_END,
	END,
}
