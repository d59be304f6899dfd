// Stand-in for the store's in-app billing: a purchase fails (unpaid) unless a test sets _TestStorePaid; results go to the objects in the message list as OnPurchaseSuccessful / OnPurchaseFailed.
using System.Collections.Generic;
using UnityEngine;

public class IAPManager : MonoBehaviour
{
	public static bool _TestStorePaid = false;

	public string[] _IAPStrings = new string[] { "com.example.abcbook.fullversion" };

	private static IAPManager mInstance = null;

	private List<GameObject> mMsgList = new List<GameObject>();

	public static IAPManager pInstance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("IAPManager");
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<IAPManager>();
			}
			return mInstance;
		}
	}

	public string[] pIAPStrings
	{
		get { return _IAPStrings; }
		set { _IAPStrings = value; }
	}

	public void IAPInit(string[] inProductIDs)
	{
		pIAPStrings = inProductIDs;
		Debug.Log("Store billing set up for " + string.Join(", ", inProductIDs));
	}

	public void AddToMsglist(GameObject inObject)
	{
		if (!mMsgList.Contains(inObject))
			mMsgList.Add(inObject);
	}

	public void RemoveFromMsglist(GameObject inObject)
	{
		mMsgList.Remove(inObject);
	}

	public void PurchaseProduct(string inProductID, int inQuantity)
	{
		if (_TestStorePaid)
		{
			Debug.Log("Store purchase of " + inProductID + " paid");
			KAStoreTransaction transaction = new KAStoreTransaction();
			transaction._ProductIdentifier = inProductID;
			foreach (GameObject go in mMsgList.ToArray())
			{
				if (go != null)
					go.SendMessage("OnPurchaseSuccessful", transaction, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			Debug.Log("Store purchase of " + inProductID + " failed: not paid");
			foreach (GameObject go in mMsgList.ToArray())
			{
				if (go != null)
					go.SendMessage("OnPurchaseFailed", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
