/// <summary>
/// Timings in seconds for each phase of the move between trace modes.
/// </summary>
[System.Serializable]
public class TraceModeTransition
{
	public float _StickerAnimDuration = 2.0f;
	public float _RewardAnimDuration = 1.0f;

	// Duration for letter to fade out.
	public float _LetterFadeDuration = 1.5f;
}
