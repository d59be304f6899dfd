/*
 * Lists marketing messages in a scroll menu and opens a description dialog for the one the user
 * picks. Each enable clears the list, shows the loading gear and requests messages, and Update
 * then polls the static ArrayOfMarketingMessage.pIsReady flag to build the list once. Items get
 * truncated text first, and icons arrive later by URL through IconsBundleLoaded.
 * KAUiNotificationScroll calls SeletedNewsItem on a click, and the spawned description reports
 * back by SendMessage.
 */
using UnityEngine;

using System.Xml.Serialization;

public class KAUiNotificationNews : KAUI 
{
	/// <summary>
	/// Longer alerts are cut to 72 characters plus "...", so a 100-character alert shows as 75
	/// characters, while one of exactly 75 stays whole.
	/// </summary>
	const int MESSAGE_LENGTH = 75;
	
	// LeftButton
	private KAWidget mBtnClose = null;
	
	// By pass the news MarketingMsgScreen
	private bool mNewsShown = false;

	// News Selection Text
	public GameObject _NewsSelObj;

	ArrayOfMarketingMessage mMarketingMessageData;

	KAUiNotificationScroll mNewsScroll;
	KAWidget mBtnNewsTemplate;

	KAWidget[] mNewsItems;
	
	KAWidget mLoadingGear = null;
	KAWidget mNoMessagesText = null;

	/// <summary>
	/// Static, so icon callbacks arriving after the list closes see true and return; Start resets
	/// it for the next instance.
	/// </summary>
	private static bool mIsObjDestroyed = false;

	// By pass first back button on receiving MarketingMsgScreen
	private bool mOnBackKeyPressed = false;

	// Create a GameObject for the selected News description.
	private GameObject mNewsObj;

	protected override void Start()
	{
		base.Start();
		mIsObjDestroyed = false;
		mBtnClose = FindItem("BtnClose");

		mBtnNewsTemplate = FindItem("BtnNewsTemplate");

		mLoadingGear = FindItem("AniLoading");
		mNoMessagesText = FindItem("TxtNoMessages");

		if (_MenuList.Length > 0)
		{
			foreach (KAUIMenu r in _MenuList)
			{
				if (r is KAUiNotificationScroll)
				{
					mNewsScroll = (KAUiNotificationScroll)r;
				}

			}
		}

		// Makes this UI exclusive with a half-transparent white colour; OnEnable repeats this when
		// mItemInfo is non-empty, and OnDisable clears it.
		SetExclusive(this, new Color(1.0f, 1.0f, 1.0f, 0.5f));
	}

	public void OnEnable()
	{
		if ( mItemInfo.Count > 0)
			SetExclusive(this, new Color(1.0f, 1.0f, 1.0f, 0.5f));
	
			
		if (mNewsScroll != null)
		{
			mNewsScroll.ClearItems();
		}

		ShowNoMessagesText(false);
		ShowLoading(true);
		// Clearing the flag before the request keeps Update from rebuilding the list from the
		// previous result.
		ArrayOfMarketingMessage.pIsReady = false;
		
		mNewsShown = false;

		//IsReady For Marketing message has to be sent to parse 'criteria'
		ArrayOfMarketingMessage.GetMarketingMessages(new MarketingMsgRequest
				                                             {
			AppInstallID = NtNotificationManager.pInstallID,
			ByProductGroup = true
		});
	    
		
	}


	private void AddNewsItems()
	{
		mNewsScroll.ClearItems();

		// Widgets are stored by message index so IconsBundleLoaded can reach item i for message i.
		mNewsItems = new KAWidget[mMarketingMessageData.MarketingMessages.Length];

		int count = mMarketingMessageData.MarketingMessages.Length;
		for (int i = 0; i < count; i++)
		{
			KAWidget newsItem;
			newsItem = mNewsScroll.AddWidget("news_" + i);
			
			mNewsItems[i] = newsItem;
			
			newsItem.SetVisibility(true);
				
				
			//Create widget per item.
			string earlierMessage = mMarketingMessageData.MarketingMessages[i].MessageAlert;
			if(earlierMessage.Length > MESSAGE_LENGTH)
			{
				earlierMessage = earlierMessage.Substring(0, MESSAGE_LENGTH - 3);
				earlierMessage += "...";
			}
			
			newsItem.FindChildItem("TxtMessage").SetText(earlierMessage);		
				
				
			newsItem.SetState(KAUIState.INTERACTIVE);	

		}
	}
		
	// Update Image or Icons
	private void UpdateNewsItems()
	{
		// Select Marketing Message Icon from the cached bundle or Download it
		foreach(MarketingMessage message in mMarketingMessageData.MarketingMessages)
		{
			if(!string.IsNullOrEmpty(message.ImageUrl))
			{
				UtDebug.Log("NEWS image URL = " + message.ImageUrl);
				RsResourceManager.Load(message.ImageUrl, IconsBundleLoaded);	
			}
		}
	}
	
	public void IconsBundleLoaded(string inURL, RsResourceLoadEvent inEvent, float inProgress, System.Object inFile) 
	{
		if(mIsObjDestroyed)
			return;

		if(RsResourceLoadEvent.COMPLETE == inEvent)
		{
			// Scans every message because several may share one URL; each match gets the same
			// texture from inFile.
			int count = mMarketingMessageData.MarketingMessages.Length;
			
			// Apply the loaded icon to the message items.
			for (int i = 0; i < count; i++)
			{
				// The icon goes to the items whose message it was loaded for.
				if (mMarketingMessageData.MarketingMessages[i].ImageUrl != inURL)
					continue;
				Texture tex = (Texture)inFile;
				
				mNewsItems[i].FindChildItem("IconMessage").SetTexture(tex);
			}
		}
		else if (inEvent == RsResourceLoadEvent.ERROR)
		{
			Debug.LogError("Failed to load Marketing Message Image");
		}		
	}


	public void OnDisable()
	{
		UiInterface.SetExclusive(null, null);

	}

	public override void OnClick(KAWidget inWidget)
	{
		base.OnClick(inWidget);
		
		if (inWidget == mBtnClose)
		{
			// Set before the root is destroyed so pending icon callbacks stop touching the
			// destroyed widgets.
			mIsObjDestroyed = true;
			KAUI.RemoveExclusive(this);
			Destroy(transform.root.gameObject);
			
			ObjRefManager.pInstance._KAUiParents.ShowButtons(true);
		}
	}
	
	protected override void Update()
	{
		base.Update();
		
		// We're ready, initialize and enable the List
		if (ArrayOfMarketingMessage.pIsReady && !mNewsShown)
		{ 
			// Runs once per enable because mNewsShown is set at the end; a null result or an empty
			// array shows the no-messages text instead of items.
			mMarketingMessageData = ArrayOfMarketingMessage.pMarketingMessageData;
			ShowLoading(false);

			if(mMarketingMessageData == null)
			{
				Debug.LogWarning("mMarketingMessageData = NULL");
			}
			else
			{
				Debug.LogWarning("mMarketingMessageData count = " + mMarketingMessageData.MarketingMessages.Length);
			}

			if(mMarketingMessageData != null &&
			   mMarketingMessageData.MarketingMessages.Length > 0)
			{
				AddNewsItems();
				UpdateNewsItems();
			}
			else
			{
				ShowNoMessagesText(true);
			}

			mNewsShown = true;
			
		}

		// The back key takes two frames: the Escape release only sets mOnBackKeyPressed, and the
		// next Update calls OnBackBtnClick, which clears it and acts as a Close click.
		if ((Application.platform == RuntimePlatform.Android) || Application.isEditor)
		{
			if (mOnBackKeyPressed)
			{
				OnBackBtnClick();
			}
			if (Input.GetKeyUp(KeyCode.Escape) && IsBackBtnEnabled())
			{
				mOnBackKeyPressed = true;
			}
		}
	
	}

	/// <summary>
	/// The selected index goes straight into MarketingMessages because AddNewsItems added widgets
	/// in message order; any open description is removed first so only one exists.
	/// </summary>
	public void SeletedNewsItem()
	{
		// Select the current object on the select button of the menu
		int _curNews = mNewsScroll.GetSelectedItemIndex();
		UtDebug.Log("cur news = " + _curNews);

		if (mNewsObj != null)
		{
			DescriptionDlgClosed();
		}

		mNewsObj = (GameObject)Instantiate(_NewsSelObj);

		KAUiNotificationDescription description = mNewsObj.GetComponent<KAUiNotificationDescription>();

		SetExclusive(description, new Color(1.0f, 1.0f, 1.0f, 0.5f));

		// Lets the dialog's SendMessage reach this object's private DescriptionDlgClosed and
		// CloseNewsScreen handlers.
		description._MessageObject = gameObject;

		// For News
		
		description.FindItem("TxtDescription").SetText(mMarketingMessageData.MarketingMessages[_curNews].MessageText);
	}

	//Desc has to be deleted from background and not destroyed.
	private void DescriptionDlgClosed()
	{
		// mNewsObj must be non-null here, since its component is read before it is destroyed.
		KAUI.RemoveExclusive(mNewsObj.GetComponent<KAUiNotificationDescription>());
		Destroy(mNewsObj);
		mNewsObj = null;
	}

	private void CloseNewsScreen()
	{
		DescriptionDlgClosed();

		// As the list's own Close does.
		OnClick(mBtnClose);
	}


	/// <summary>
	/// While loading, the whole UI is disabled, which also keeps IsBackBtnEnabled false until the
	/// list is shown.
	/// </summary>
	private void ShowLoading(bool show)
	{
		if (show)
		{
			SetState(KAUIState.DISABLED);
		}
		else
		{
			SetState(KAUIState.INTERACTIVE);
		}

		if (mLoadingGear != null)
		{
			mLoadingGear.SetVisibility(show);
		}
	}

	private void ShowNoMessagesText(bool show)
	{
		Debug.Log("ShowNoMessagesText " +show);
		if (mNoMessagesText != null)
		{
			mNoMessagesText.SetVisibility(show);
		}
	}
	
	//Android Back button should be enabled after MarketingMsgScreen Is Hidden
	private bool IsBackBtnEnabled()
	{
		// The back key counts only when no level is loading, this UI and its Close button are
		// visible and interactive, no other UI holds global exclusivity, and no press is already
		// pending.
		if (!Application.isLoadingLevel)
		{
			if (gameObject.active && enabled && GetVisibility() && GetState() == KAUIState.INTERACTIVE)
			{
				if (mBtnClose.GetState() == KAUIState.INTERACTIVE && mBtnClose.GetVisibility())
				{
					if (_GlobalExclusiveUI == null || _GlobalExclusiveUI == this)
					{
						if (mOnBackKeyPressed == false)
						{
							return true;
						}
					}
				}
			}
		}
		return false;
	}

	private void OnBackBtnClick()
	{
		mOnBackKeyPressed = false;
		OnClick(mBtnClose);
	}
}
