/*
 * Keeps two on/off switches, one for music and one for sound effects, each saved as a PlayerPrefs
 * integer and tied to a fixed list of pool ids. Reading a switch loads its saved value only on the
 * first read. Setting a switch mutes or unmutes its pools and saves 1 or 0. Init applies both
 * saved states to their pools.
 */
using UnityEngine;

public class SoundTurnOffManager{
	private static string[] _MusicPools = new string[]{"Ambient_Pool","Music_Pool"};
	private static string[] _SFXPools = new string[]{"SFX_Pool","Warning_Pool","SpaceFleaPool","Pet_Pool","DEFAULT_POOL","VO_Pool"};

	private static bool mIsMusicPoolsStatusLoaded=false;
	private static bool mIsSFXPoolsStatusLoaded=false;
	private static bool mIsMusicOn = false;
	private static bool mIsSFXOn=false;
	public static bool pIsMusicOn{
		get{
			if(!mIsMusicPoolsStatusLoaded){
				mIsMusicPoolsStatusLoaded = true;
				// A missing key reads as 1, so music is on by default.
				mIsMusicOn = PlayerPrefs.GetInt("TOMP",1)==1?true:false;
			
			}
			return mIsMusicOn;
		}
		set{
			mIsMusicOn = value;
			// Passes the negated flag because the pool call takes a muted flag, not an on flag.
			TurnOffPools(_MusicPools,(!mIsMusicOn));
			PlayerPrefs.SetInt("TOMP",mIsMusicOn?1:0);
		}
	}
	public static bool pIsSFXOn{
		get{
			if(!mIsSFXPoolsStatusLoaded){
				mIsSFXPoolsStatusLoaded = true;
				mIsSFXOn = PlayerPrefs.GetInt("TOSFXP",1)==1?true:false;
			}
			return mIsSFXOn;
		}
		set{
			mIsSFXOn = value;
			TurnOffPools(_SFXPools,(!mIsSFXOn));
			PlayerPrefs.SetInt("TOSFXP",mIsSFXOn?1:0);
			mIsSFXPoolsStatusLoaded = true;
		}
	}
	
	
	public static void Init(){
		TurnOffPools(_MusicPools,(!pIsMusicOn));
		TurnOffPools(_SFXPools,(!pIsSFXOn));
	}
	
	public static void TurnOffPools(string[] pools,bool isOff){
		if(pools == null || pools.Length == 0){
			return;
		}
		foreach(string aPoolId in pools){
			// Null or empty pool ids are skipped.
			if(string.IsNullOrEmpty(aPoolId)){
				continue;
			}
			SnChannel.MutePool(aPoolId,isOff);
		}
	}
}
