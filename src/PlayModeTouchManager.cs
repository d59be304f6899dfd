/*
 * Passes widget clicks to the base KAUI handling, then prints the clicked object's name.
 */
using UnityEngine;

public class PlayModeTouchManager : KAUI 
{
	private RaycastHit		mRaycastHit;
	
	public GameObject[] _TouchGameObject;
	
	void Update () 
	{
	}
	
	public override void OnClick(KAWidget item)
	{
		base.OnClick( item );
		
		print( item.gameObject.name );
	}
}
