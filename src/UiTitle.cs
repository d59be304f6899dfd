using UnityEngine;

/** 
 * UiTitle
 * 
 * Script that controls the Title Screen UI and user interaction of that
 * UI with the user. 
*/
public class UiTitle : UiInterface 
{
	
	// Title Music
	public AudioClip _MenuMusic = null;
	public AudioClip _IntroVO;

	// Button widgets.
	private UiItem mBtnRead = null;
	private UiItem mBtnLearn = null;
	private UiItem mBtnMyAlbum = null;
	private UiItem mBtnMoreGames = null;

	public string _APIKey;


	public string _ReviewTitle = "Do you like this game?";
	public string _Reviewessage = "Please review the game if you do!";
	public int _LaunchCount = 5;
	
	// Hour Between Prompts
	public int _HoursBetweenPrompts = 1;

	public override void Initialize()
	{
		base.Initialize();
		mBtnRead = FindItem("BtnRead");
		mBtnLearn = FindItem("BtnLearn");
		mBtnMyAlbum = FindItem("BtnMyAlbum");
		mBtnMoreGames = FindItem("BtnMoreGames");
		
	}	
	public override void Start()
	{
		// call the base implementation of start // sets base member mGameStateMgr
		base.Start();
		// The intro voice-over starts before the analytics session opens and before the load
		// screen is removed.
		SnChannel.Play(_IntroVO, "VO_Pool", true);
        UiAnim2D animComp = mBtnMoreGames as UiAnim2D;

        if (animComp != null)
            animComp.Play("Flash",-1,2.0f);
		
		//Start Analtyics Session
		AnalyticAgent.StartSession(_APIKey);
		
		
		RsResourceManager.DestroyLoadScreen();
	}

	public override void ProcessClicked(UiItem item)
	{
		base.ProcessClicked(item);
		if (item == mBtnRead)
		{
			// When the PLAY button is triggered, hide the title and load the
			// book.  
			SetVisibility(false);
			RsResourceManager.LoadLevel("ABCBook", true);
		}	
		else if (item == mBtnLearn)
		{
			SetVisibility(false);
			RsResourceManager.LoadLevel("UiABCBook", true);
		}	
		else if (item == mBtnMyAlbum)
		{
			SetVisibility(false);
			RsResourceManager.LoadLevel("Gallery", true);
		}	
		else if (item == mBtnMoreGames)
		{
			// Reachability only reports whether a network route exists; it does not prove the link
			// will open.
			if(Application.internetReachability != NetworkReachability.NotReachable)
			{
				Application.OpenURL("https://moregames.example/apps/");
			}
			else
			{
				UtUtilities.Alert("Connection Error!", "No internet connection detected.");
			}
		}
	}
		
	public void ShowTitleScreen()
	{
		
		this.enabled = true;
		SetVisibility(true);	
	}
	
	
	/// <summary>
	/// Ends the analytics session opened in Start; if the app stops some other way, this call may
	/// never run.
	/// </summary>
	public void OnApplicationQuit()
	{
		// Inform Analytics an active session has ended
		AnalyticAgent.EndSession();
	}
}
