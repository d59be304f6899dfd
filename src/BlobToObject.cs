/*
 * Each frame this moves the object to the tracked object's world position raised by _DisplaceY, or
 * parks it far below the scene while that object is inactive.
 */
using UnityEngine;

public class BlobToObject : MonoBehaviour {
	public GameObject _ShadowObject;
	public float _DisplaceY;

	void Update () {
		if(_ShadowObject != null){
			if(_ShadowObject.activeInHierarchy){
				Vector3 pos = _ShadowObject.transform.position; 	//World Space
				pos.y += _DisplaceY;
				transform.position = pos;
			}
			else{
				transform.position = Vector3.up * -10000.0f;
			}
		}
	}
}
