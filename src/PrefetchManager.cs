/*
 * Prefetches the current level's asset bundles from an XML list, a few at a time, while nothing
 * else loads. Awake fills static state, Start and OnLevelWasLoaded select the entry matching the
 * current level, Update issues requests, and the callback frees a slot per answer. Nothing runs in
 * the editor or with caching off.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class PrefetchManager : MonoBehaviour
{
	private const uint LOG_MASK = 8u;

	static private PrefetchData mPrefetchData					= null;
	static private PrefetchDataLevel mCurrentLevelData			= null;
	static List<PrefetchDataLevel> mList 						= new List<PrefetchDataLevel>();
	/// <summary>
	/// Requests issued but not yet answered; Update keeps it below the level's MaxPending.
	/// </summary>
	static int mPendingCount 									= 0;
	
	// Use this for initialization
	void Awake()
	{
		if(Application.isEditor || !Caching.enabled)
			return;
		
		string prefetchDataName = ProductConfig.pAppName + "Prefetch";
		TextAsset prefetchDataAsset = RsResourceManager.LoadAssetFromResources(prefetchDataName) as TextAsset;
		if (prefetchDataAsset != null) 
		{
			UtDebug.Log("Prefetch data ===> " + prefetchDataAsset.text,LOG_MASK);
			mPrefetchData = UtSerialization.DeserializeXML<PrefetchData>(prefetchDataAsset.text);
			UtDebug.Log("Prefetch data name ===> " + mPrefetchData.AppName, LOG_MASK);
			// A document without Level entries is logged as an error and adds no levels.
			if(mPrefetchData.Level != null)
			{
				if(mPrefetchData.Level != null)
				{
					mList.AddRange(mPrefetchData.Level);
					mPendingCount = 0;
				}
			}
			else
			{
				Debug.LogError("ERROR: Prefetch data file could not be deserialized!!");
				Debug.Break();
			}
		}
		
		DontDestroyOnLoadObjList.MarkDontDestroyOnLoad("Login",gameObject);
	}

	// Use this for initialization
	void Start () 
	{
		if(mPrefetchData != null)
		{
			GetCurrentLevelData();
		}
	}
	
	void GetCurrentLevelData()
	{
		if(mPrefetchData != null)
		{
			mCurrentLevelData = null;
			for(int i = 0; i < mList.Count; i++)
			{
				PrefetchDataLevel levelData = mList[i];
				// The first matching entry wins; with no match the field stays null and Update
				// issues nothing.
				if(levelData.LevelName == RsResourceManager.pCurrentLevel)
				{
					mCurrentLevelData = levelData;
					UtDebug.Log("^^^^^^Prefetch data for level " + levelData.LevelName  + " MaxPending " +  levelData.MaxPending , LOG_MASK);
					break;
				}
			}
		}
	}
	
	void OnLevelWasLoaded(int inLevel)
	{
		if(mPrefetchData != null)
		{		
			GetCurrentLevelData();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Waits for no loading screen and no pending UtWWWAsync work, so prefetching never
		// competes with foreground loads.
		if(mCurrentLevelData != null && !RsResourceManager.pLevelLoadingScreen && UtWWWAsync.pPendingProcessCount == 0 && UtWWWAsync.pPendingLoadCount == 0)
		{
			bool exitLoop = false;
			while(!exitLoop)
			{
				if(mPendingCount < mCurrentLevelData.MaxPending)
				{
					//header prefetch
					if(mCurrentLevelData.mIndex < mCurrentLevelData.Asset.Length)
					{
						PrefetchDataLevelAsset asset = mCurrentLevelData.Asset[mCurrentLevelData.mIndex];
						// Locked assets are fetched only for members, but the index still
						// advances, so a non-member skips them for good. With MaxPending 2 and
						// assets A, locked B, C, a non-member issues A and C, then the loop stops
						// at the limit.
						if(asset.Locked)
						{
							if(SubscriptionInfo.pIsMember)
							{
								RsResourceManager.PrefetchBundle(asset.AssetName, OnResPrefetchingEvent, asset.DDFlag);
								UtDebug.Log("^^^^^^Prefetching " + asset.AssetName + " CurrentIndex " + mCurrentLevelData.mIndex + " PendingCount " + mPendingCount , LOG_MASK);
								mPendingCount++;
							}
						}
						else
						{
							RsResourceManager.PrefetchBundle(asset.AssetName, OnResPrefetchingEvent, asset.DDFlag);
							UtDebug.Log("^^^^^^Prefetching " + asset.AssetName + " CurrentIndex " + mCurrentLevelData.mIndex + " PendingCount " + mPendingCount , LOG_MASK);
							mPendingCount++;
						}
						// mIndex lives on the level entry, so returning to a level resumes where
						// its prefetching stopped.
						mCurrentLevelData.mIndex++;
					}
					else
					{
						exitLoop = true;
					}
				}
				else
				{
					exitLoop = true;
				}
			}
		}
	}
	
	public void OnResPrefetchingEvent(string inURL, RsResourceLoadEvent inEvent, float inProgress, object inObject)
	{
		// The pending count spans levels, so an answer counts whatever level is current now.
		switch(inEvent)
		{
		// Only COMPLETE and ERROR free a slot; other events such as progress are ignored.
		case RsResourceLoadEvent.COMPLETE:
			{
				mPendingCount--;
				UtDebug.Log("^^^^^^Prefetching " + inURL + " completed *******", LOG_MASK);
			}
			break;
		case RsResourceLoadEvent.ERROR:
			{
				mPendingCount--;
				UtDebug.Log("^^^^^^Prefetching " + inURL + " failed *******", LOG_MASK);
			}
			break;
		}
	}
}
