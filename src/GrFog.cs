/*
 * Swaps Unity's global fog and ambient light settings for the values set on this component, and
 * keeps the previous settings so they can be put back later.
 */
using UnityEngine;

public class GrFog : MonoBehaviour {

	public Color _fogColor;
	public float _fogDensity;
	public Color _ambientLight;

	private bool old_fog;
	private Color old_fogColor;
	private float old_fogDensity;
	private Color old_ambientLight;

	public void Activate () {
		// backup original settings
		old_fog = RenderSettings.fog;
		old_fogColor = RenderSettings.fogColor;
		old_fogDensity = RenderSettings.fogDensity;
		old_ambientLight = RenderSettings.ambientLight;

		// set desired settings
		RenderSettings.fog = true;
		RenderSettings.fogColor = _fogColor;
		RenderSettings.fogDensity = _fogDensity;
		RenderSettings.ambientLight = _ambientLight;
	}

	/// <summary>
	/// Calls must pair as Activate then Restore; a second Activate before Restore would overwrite
	/// the backup with the already-changed values.
	/// </summary>
	public void Restore () {

		RenderSettings.fog = old_fog;
		RenderSettings.fogColor = old_fogColor;
		RenderSettings.fogDensity = old_fogDensity;
		RenderSettings.ambientLight = old_ambientLight;
	}
}
