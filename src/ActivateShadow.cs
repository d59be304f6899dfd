/*
 * Chooses between real renderer shadows and a projector blob for the parent object's renderers.
 * The choice follows the quality level, and Update re-runs it only when the level differs from the
 * one stored at the last switch.
 */
using UnityEngine;

public class ActivateShadow : MonoBehaviour {
	int lastLevel;
	
	private Projector projector;
	
	void	Start ()
	{
		projector = transform.GetComponent( typeof( Projector ) ) as Projector;
		lastLevel = QualitySettings.GetQualityLevel();

        GenerateShadow();
	}
	
	void	Update ()
	{
		
		if(	QualitySettings.GetQualityLevel() != lastLevel) {
			
			GenerateShadow();
		}
	}
	
	void GenerateShadow()
	{
		// Real shadows are used at or above the quality named Simple when shadows are supported,
		// or whenever the shader level is 7 or lower. Otherwise every renderer under the parent
		// stops casting shadows and the projector is enabled instead.
		if ((QualitySettings.GetQualityLevel() >= UtUtilities.GetQualityByName("Simple") && SystemInfo.supportsShadows) || SystemInfo.graphicsShaderLevel <= 7)
		{
			foreach(Renderer element in transform.parent.GetComponentsInChildren( typeof( Renderer ) ) ) {
				element.castShadows = true;
			}
			projector.enabled = false;
		}
		else {
			foreach(Renderer element in transform.parent.GetComponentsInChildren( typeof( Renderer ) ) ) {
				element.castShadows = false;
			}
			projector.enabled = true;
		}
		 lastLevel = QualitySettings.GetQualityLevel();
	}
}
