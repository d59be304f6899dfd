/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class TouchTest : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
