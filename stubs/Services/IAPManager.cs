// Stand-in for the store's in-app billing: it answers the objects in the message list as the store's callbacks would. Billing is supported, the products are listed, a restore finds no receipts, and a purchase is not paid (OnPurchaseFailed); only a test that sets pPaidByTest gets OnPurchaseSuccessful.
using System.Collections.Generic;
using UnityEngine;

public class IAPManager : MonoBehaviour
{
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

	// Set by a test's own call alone; the engine's reset drops it with this object.
	public bool pPaidByTest { get; set; }

	public void IAPInit(string[] inProductIDs)
	{
		pIAPStrings = inProductIDs;
		Debug.Log("Store billing set up for " + string.Join(", ", inProductIDs));
		Send("billingSupportedEvent", true);
		List<KAIAPStoreInfo> products = new List<KAIAPStoreInfo>();
		foreach (string id in inProductIDs)
			products.Add(new KAIAPStoreInfo());
		Send("OnProductListReceived", products);
		Send("OnBillingRestore", new List<KAStoreTransaction>());
	}

	public void RestorePurchases()
	{
		Debug.Log("Store restore: no receipts");
		Send("OnBillingRestore", new List<KAStoreTransaction>());
		Send("OnRestoreSuccessfull", null);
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
		if (!pPaidByTest)
		{
			Debug.Log("Store purchase of " + inProductID + " failed: not paid");
			Send("OnPurchaseFailed", null);
			return;
		}
		Debug.Log("Store purchase of " + inProductID + " paid");
		KAStoreTransaction transaction = new KAStoreTransaction();
		transaction._ProductIdentifier = inProductID;
		Send("OnPurchaseSuccessful", transaction);
	}

	void Send(string inMessage, object inValue)
	{
		foreach (GameObject go in mMsgList.ToArray())
		{
			if (go != null)
				go.SendMessage(inMessage, inValue, SendMessageOptions.DontRequireReceiver);
		}
	}
}
