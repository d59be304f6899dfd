using UnityEngine;

/// <summary>
/// Visual effect styles
/// </summary>
public enum EffectStyle
{
	FADE_IN,
	FADE_OUT,
	FLICKER,
	/// <summary>
	/// END comes after the real styles and can be used as their count.
	/// </summary>
	END,
}
