/*
 * Checks internet reachability at most once per _NwCheckSeconds and, when the device is offline,
 * shows a single modal error popup whose OK button closes it and restarts the wait. The first
 * instance persists across scenes and later copies destroy their game objects.
 */
using UnityEngine;

public class NetWorkMonitor : MonoBehaviour
{
	static NetWorkMonitor mMonitorInst;

	public float _NwCheckSeconds = 120;
	public LocaleString _ConnectivityError = new LocaleString("Connection Error!");
	
	private static float mLastcheckTime = 0;
	private GameObject mGenericDB = null;
	
	void Awake()
	{
		if (mMonitorInst == null)
		{	
			mMonitorInst = this;
			DontDestroyOnLoad(this);
		}
		else
		{
			Destroy (this.gameObject);
		}
	}

	// Use this for initialization
	void Start ()
	{
		mLastcheckTime = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Time.time > mLastcheckTime)
		{
			// The next check is scheduled before testing, so with the default 120 an offline
			// device is rechecked every two minutes.
			mLastcheckTime = Time.time + _NwCheckSeconds;
			NetworkReachability reachability = Application.internetReachability;
			
			switch(reachability)
			{
				case NetworkReachability.NotReachable:
					PopupMessage();
				break;
			}
		}
	}
	
	void PopupMessage()
	{
		// While a popup is still open, no second one is created, so repeated offline checks never
		// stack dialogs.
		if(mGenericDB == null)
		{
			mGenericDB = (GameObject) (Instantiate(RsResourceManager.LoadAssetFromResources("PfUiGenericDB")));
			mGenericDB.name = "ConnetionError";
			UiGenericDB mGenericPopup = mGenericDB.GetComponent<UiGenericDB>();
			UiInterface.SetExclusive(mGenericPopup, new  Color(.5f, .5f, .5f, .5f));
			
			mGenericPopup.SetButtonVisibility(false, false, true, false);
			mGenericPopup._MessageObject = gameObject;
			mGenericPopup._OKMessage = "ConnectivityOnOk";
			mGenericPopup.SetTextByID(_ConnectivityError._ID, _ConnectivityError._Text, false);
		}
	}
	
	public void ConnectivityOnOk()
	{
		mLastcheckTime = Time.time + _NwCheckSeconds;
		Destroy(mGenericDB);
		UiInterface.SetExclusive(null, null);		
	}
}
