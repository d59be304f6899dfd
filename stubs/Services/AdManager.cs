// Stand-in for the ads service: there is no ad server, so an ad request is only logged; the registration reward goes through PlayHavenWrapper.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	private static AdManager mInstance = null;

	public static AdManager pInstance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("AdManager");
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<AdManager>();
			}
			return mInstance;
		}
	}

	public void ShowAd(AdEventType inType, AdOption inOption)
	{
		Debug.Log("Ad requested: " + inType + " (" + inOption + "), no ad server to show it");
		if (inType == AdEventType.TYPE_ON_REWARD_REG_PARENT)
			PlayHavenWrapper.pInstance.RewardGiven();
	}
}
