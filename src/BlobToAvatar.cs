/*
 * Reparents itself under the object named PfAvatar, then switches that avatar's renderers between
 * real shadows and a projector blob. Update re-runs the choice whenever the quality level changes.
 */
using UnityEngine;

public class BlobToAvatar : MonoBehaviour {
	int lastLevel;
	
	private Projector projector;
	
	void	Start ()
	{
		// Start throws NullReferenceException if no PfAvatar object exists.
		transform.parent = GameObject.Find( "PfAvatar" ).transform;
		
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
		// Below the quality named Good, shadows go off and the projector goes on, and at Good or
		// above it is the reverse.
		if (QualitySettings.GetQualityLevel() < UtUtilities.GetQualityByName("Good"))
		{
			foreach(Renderer element in transform.parent.GetComponentsInChildren( typeof( Renderer ) ) ) {
		    	element.castShadows = false;
			}
			projector.enabled = true;
		}
		else
		{
			foreach(Renderer element in transform.parent.GetComponentsInChildren( typeof( Renderer ) ) ) {
			    element.castShadows = true;
			}
			projector.enabled = false;
		}
		lastLevel = QualitySettings.GetQualityLevel();
	}
}
