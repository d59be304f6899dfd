// Stand-in for the maker's game server's user info: the logged-in user, none until a login answers with one.
using UnityEngine;

public class UserInfo
{
	public static UserInfo pInstance { get; set; }
	public static bool pIsReady { get; set; }
	public string UserID { get; set; }

	public static void Destroy()
	{
		pInstance = null;
		pIsReady = false;
	}

	public static void WsGetEventHandler(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData)
	{
		if (inEvent == WsServiceEvent.COMPLETE && inObject is UserInfo)
		{
			pInstance = (UserInfo)inObject;
			pIsReady = true;
		}
		else
		{
			Debug.Log("User info could not be read: " + inEvent);
		}
	}
}
