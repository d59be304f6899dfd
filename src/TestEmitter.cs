/*
 * When the key named in _key is released, spawns each particle prefab at this object's pose,
 * starts every legacy ParticleEmitter in the clones, and plays the optional sound at the main
 * camera.
 */
using UnityEngine;

public class TestEmitter : MonoBehaviour {

	public Transform[] particle  ;
	public AudioClip sound;
	public string _key;
	
	// Update is called once per frame
	void Update ()
	{	
		if (Input.GetKeyUp(_key))
		{
			foreach(Transform particlePrefab in particle)
			{
				Transform particleClone = (Transform)Instantiate(particlePrefab, transform.position, transform.rotation);
				Component[] subParticleclone = particleClone.gameObject.GetComponentsInChildren(typeof(ParticleEmitter));
				foreach(ParticleEmitter emitter in subParticleclone)
				{
					emitter.emit = true;	
				}
			}
			if( sound != null)
				AudioSource.PlayClipAtPoint(sound, Camera.main.transform.position);
		}

	}
}
