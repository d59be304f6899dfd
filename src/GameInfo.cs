/*
 * Data holder for one app's icon, banner and store textures, store links, name and icon refresh
 * rate.
 */
using UnityEngine;


public class GameInfo  
{	
	public Texture[] _IconTex;
	public Texture _BannerTex;
	public Texture _StoreIconTex;
	public string[] _StoreUrl;
	public string _AppName;
	public float _IconRefreshSpeed;

}
