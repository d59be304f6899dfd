/*
 * Serializable names of the star sprites for the disabled, in-progress and completed states.
 */
using UnityEngine;

[System.Serializable]
public class StarSpriteNames
{
	public string _DisabledStarName = "AniMadABCTracingStarBlank";
	public string _InProgressStarName = "AniMadABCTracingStarBlank";
	public string _CompletedStarName = "AniMadABCTracingStarFilled";
}
