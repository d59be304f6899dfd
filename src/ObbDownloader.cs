/*
 * Holds startup on Android until the main expansion (OBB) file is present and loaded, then loads
 * the Startup scene. Each Update looks up the expansion path: no path shows a storage dialog, a
 * found main file starts StartGame once, and a missing main file with a connection starts a fetch
 * through GooglePlayDownloader. StartGame polls for the file, loads it through WWW and on success
 * sets the static pIsReady. Off Android, pIsReady is set on every Update with no other work.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class ObbDownloader : KAUI

{
	
	private string mMainPath = null;
	private string mPatchPath = null;

	
	public GameObject _GenericDB = null;
	
	private GameObject mGenericDB = null;

	
	string mExpPath;
	string logtxt;
	
	bool alreadyLogged;
	
	/// <summary>
	/// Only the first StartGame coroutine to find the main file loads it; a second one started by
	/// StartFetching ends without loading.
	/// </summary>
	bool downloadStarted;
	
	private string nextScene = "Startup";
	
	private LocaleString _VersionDownoadFailedMessage = new LocaleString("Could not connect to the server. You must have access to the Internet to continue the install.");
	private LocaleString _BundleCachedFailedMessage = new LocaleString("Oops, we have lost connection to the server! Please check your connection and tap OK to retry again.");
	private LocaleString _StorageNotAvailable = new LocaleString("External storage is not available!");
	private static bool mIsReady = false;
	public static bool pIsReady
	{
		get { return mIsReady;}
	}
	
	void log(string t)
	{
		logtxt = logtxt + t + "\n";
		print(" @@@@@@@@ MYLOG " + t);
	}

	// Use this for initialization
	public void Start () 
	{
		Debug.Log("came To Start");
		base.Start();
		mMainPath = GooglePlayDownloader.GetMainOBBPath(mExpPath);
		mPatchPath = GooglePlayDownloader.GetPatchOBBPath(mExpPath);
		

	}
	
	// Update is called once per frame
	public void Update()
	{
	
		base.Update();
		
		if (GooglePlayDownloader.RunningOnAndroid() == false)
		{
			mIsReady = true;
			return;
		}
		
		mExpPath = GooglePlayDownloader.GetExpansionFilePath();
		
		// The storage dialog is created only while mGenericDB is null, so it is not stacked across
		// frames.
		if (mExpPath == null)
		{
			ShowGenericMessage();
		}
		else
		{
			mMainPath = GooglePlayDownloader.GetMainOBBPath(mExpPath);
			mPatchPath = GooglePlayDownloader.GetPatchOBBPath(mExpPath);

			if (!alreadyLogged)
			{
				alreadyLogged = true;

				log("mExpPath = " + mExpPath);
				
				if (mMainPath != null)
				{
					log("Main = " + mMainPath);
					log("Main = " + mMainPath.Substring(mExpPath.Length));
					StartCoroutine(StartGame());
				}

			}
		
			// Runs every frame while the main file is missing and the device is online;
			// mStartFetch makes later StartFetching calls return early, and OnGenericOK closes any
			// no-connection dialog left open.
			if (mMainPath == null && CheckInternetConnection())
			{
				StartFetching();
				mStartFetch = true;
				
				//Generic OK just closes the OK dialog
				OnGenericOK();
			}
			
		}
		
	}
	
	/// <summary>
	/// Set after the first StartFetching call; it also switches CheckInternetConnection to the
	/// lost-connection text instead of the install-failed text.
	/// </summary>
	bool mStartFetch = false;
	
	protected IEnumerator StartGame()
	{
		string mainPath;
		
		// Polls every 0.5 seconds, with no limit, until GetMainOBBPath returns a path.
		do
		{
			   yield return new WaitForSeconds(0.5f);
				mainPath = GooglePlayDownloader.GetMainOBBPath(mExpPath);
				if (mainPath != null)
				{
					log("@@@@@@@@@@ mainPath " + mainPath);
				}
				else
				{
					log ("@@@@@@@@ waiting mainPath");	
				}
		} while (mainPath == null);
		
		if (!downloadStarted)
		{
			downloadStarted = true;
			
			
			string uri = "file://" + mainPath;
			
			log("downloading " + uri);
			// Loads the local file through WWW with version 0, yielding one frame at a time and
			// logging progress.
			WWW www = WWW.LoadFromCacheOrDownload(uri, 0);
			
			while (!www.isDone)
			{
				Debug.Log("@@@@@@@@@@@ Progress " + www.progress);
				yield return null;

			}
			
			// On error only a log line is written and pIsReady stays false.
			if (www.error != null)
			{
				log("wwww error " + www.error);

			}

			else
			{
				//every thing is downloaded
				Debug.Log("Ready To start");
				mIsReady = true;
				Debug.Log("@@@@@@@@@ Ready to load Main Menu");
				SetKAUIToDestroy();
				Application.LoadLevel(nextScene);
			}
		
		}
	}
	
	
	private void StartFetching()
	{
		if (mStartFetch)
			return;
		
		GooglePlayDownloader.FetchOBB();

		StartCoroutine(StartGame());
	}
	
	
	/// <summary>
	/// Returns false without a connection and, the first time, shows a one-button dialog whose OK
	/// message names OnInternetOK.
	/// </summary>
	private bool CheckInternetConnection()
	{
		if (!UtUtilities.IsConnectedToWWW())
		{
			//Load Generic DB om Internet connection failed
			if (mGenericDB == null)
			{
				mGenericDB = (GameObject)Instantiate(_GenericDB);
				
				KAUiGenericDB db = mGenericDB.GetComponent<KAUiGenericDB>();				

				
				db.SetButtonVisibility(false, false, true, false);
				
				db._MessageObject = gameObject;
				
				if (!mStartFetch) {
					db.SetText(_VersionDownoadFailedMessage.GetLocalizedString(), false);
				} else {
					db.SetText(_BundleCachedFailedMessage.GetLocalizedString(), false);
				}
				
				db._OKMessage = "OnInternetOK";
			}
			return false;	//This means internet connetion null
		}
		return true;
	}
	
	/// <summary>
	/// When still offline the dialog stays open; once online, Update's fetch path closes it through
	/// OnGenericOK anyway.
	/// </summary>
	private void OnInternetOK()
	{
		if (UtUtilities.IsConnectedToWWW()) {
			OnGenericOK();
		}
	}
	
	private void ShowGenericMessage()
	{
		//Load Generic DB om Internet connection failed
		if (mGenericDB == null)
		{
			mGenericDB = (GameObject)Instantiate(_GenericDB);
			
			KAUiGenericDB db = mGenericDB.GetComponent<KAUiGenericDB>();				
			
			db.SetButtonVisibility(false, false, true, false);
			
			db._MessageObject = gameObject;
			
			db.SetText(_StorageNotAvailable.GetLocalizedString(), false);
			
			db._OKMessage = "OnGenericOK";
		}
	}
	
	/// <summary>
	/// After Destroy, Unity's null check on mGenericDB reports null, so a later failure can create
	/// a new dialog.
	/// </summary>
	private void OnGenericOK()
	{
		//Destory Generic GUI
		Destroy(mGenericDB);
	}
	
	/// <summary>
	/// Runs just before the scene load and hands the KAUIManager object to GameSettings.
	/// </summary>
	private void SetKAUIToDestroy()
	{
		GameSettings.pKAUIManagerObject = KAUIManager.pInstance.gameObject;
	}
}
