/*
 * Runs one page of an alphabet sticker book. For the current letter it loads a letter bundle and a
 * sticker bundle, fills the sticker tray, and lets the child place, drag and tap stickers and
 * photos on a page with a changeable background. Page state is kept per letter in the game's pair
 * data under keys built from the letter. It is saved before every letter change or scene exit, and
 * restored once both bundle loads have completed. A quick flick on the letter moves to the
 * neighbouring letter and wraps at the ends. Other paths capture the page as a PNG plus thumbnail,
 * take or pick a background photo, run the tutorial and idle voice-over, and handle an in-app
 * upgrade.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Start finds this page's widgets by name. _MenuList is indexed by the three menu constants below,
/// so the scene must supply at least three menus in letter, sticker, photo order.
/// </summary>
public class ABCBook : KAUI
{
	#region Public Variables
	/// <summary>
	/// Indexes into _MenuList for the letter tray, the sticker tray and the photo tray. Each tray
	/// switch in OnClick shows exactly one of the three.
	/// </summary>
	private const int LETTER_MENU = 0;
	private const int STICKER_MENU = 1;
	private const int PHOTO_MENU = 2;

	public bool _ShowStickerAreaInIDE = false;
	/// <summary>
	/// Sticker drop area. Start first fills it in screen pixels from the four offset fractions,
	/// then replaces it with the same corners mapped to world space by the UI camera. Every later
	/// test against it (Contains, PushSticker, random placement) therefore works in world units.
	/// </summary>
	private Rect _StickerArea;

	/// <summary>
	/// Prefix of the pair-data key that holds a letter's custom background path. The letter is
	/// appended, so each letter keeps its own background.
	/// </summary>
	public const string _BackgroundKey = "LetterBackground";

	public KAWidget _BackgroundWidget = null;
	public Texture2D[] _BackgroundTextures = null;
	
	/// <summary>
	/// Number of _BackgroundTextures and index of the built-in texture in use. AddLetter advances
	/// the index modulo the count on each letter load while no custom background is set, so with
	/// three textures it goes 0, 1, 2, 0.
	/// </summary>
	private int mTotalBkgTexures = 0;
	private int mCurrBkgTextureIdx = 0;
	
	/// <summary>
	/// Widget that shows the saved screenshot while Update shrinks it toward the gallery button.
	/// The four offsets after it are screen fractions that define the sticker area.
	/// </summary>
	public KAWidget _ShrinkImageToGallery;
	public float _XOffset = 0.01f;
	public float _YOffset = 0.15f;
	public float _WidthOffset = 0.75f;
	public float _HeightOffset = 0.72f;
	/// <summary>
	/// Both speeds multiply Time.deltaTime in a Lerp, so they set the fraction of the remaining gap
	/// covered each frame, not a fixed speed.
	/// </summary>
	public float _ShrinkSpeed = 0.5f;
	public float _TargetShrunkenImageScale = 0.1f;
	/// <summary>
	/// Current uniform scale of the shrinking image. Update resets it to 1 when the animation
	/// finishes.
	/// </summary>
	private float mCurrentScale = 1.0f;
	public float _SlidingPanelSpeed = 1.0f;
	
	/// <summary>
	/// Screenshot copy shown while shrinking. Update destroys it once the image reaches the gallery
	/// button. mShrinkImage is the flag that runs that animation.
	/// </summary>
	private Texture2D mSavedImage = null;
	private bool mShrinkImage = false;

	/// <summary>
	/// Pixel size of the thumbnail PNG that ScaleTexture produces next to each saved screenshot.
	/// </summary>
	public int _ThumbnailWidth = 249;
	public int _ThumbnailHeight = 189;

	/// <summary>
	/// Uniform scales for widgets in the tray and for widgets placed on the page.
	/// </summary>
	public float _MenuStickerScale = 0.75f;
	public float _BookStickerScale = 1.0f;

	/// <summary>
	/// _StickerTemplate is duplicated for the song, poem and host stickers and for restored
	/// ordinary stickers. It is also the source of the animation settings copied onto each sticker.
	/// _PhotoTemplate is duplicated for photo tray items and restored photos.
	/// </summary>
	public KAWidget _StickerTemplate = null;
	public KAWidget _PhotoTemplate = null;

	public LocaleString _SaveFailedText = new LocaleString("Failed to save the image. Please delete old Images from My Album.");
	public LocaleString _SaveSuccessfulText = new LocaleString("The picture is saved to My Album. To see the picture tap My Album.");
	public LocaleString _ConfirmClearStickers = new LocaleString("Are you sure you want to clear this page?");
	public LocaleString _ConfirmRevertBackground = new LocaleString("Are you sure you want to clear this background?");
	public LocaleString _CameraUnavailableText = new LocaleString("Camera is unavailable on your device.");
	public LocaleString _CameraPermissionDeniedText = new LocaleString("Permission to take pictures and record video is required to access this feature.");


    /// <summary>
    /// The current letter replaces [#]. The path is then split on '/': the first two parts form the
    /// bundle path and the third is the asset name. For letter B, asset PfUiReadLetterB is loaded
    /// from RS_DATA/PfUiReadLetterB.unity3d.
    /// </summary>
    public string _LettersBundlePath = "RS_DATA/PfUiReadLetter[#].unity3d/PfUiReadLetter[#]";
    public string _StickersBundlePath = "RS_DATA/PfUiStickersLetter[#].unity3d/PfUiStickersLetter[#]";

    /// <summary>
    /// Maximum number of items on the page. When MenuStickerClicked finds the list at this count,
    /// it removes the oldest item first.
    /// </summary>
    public int _StickerLimit = 50;
    public GameObject _Anchor_Center = null;

    /// <summary>
    /// Panel that slides between two positions. Its scene position is captured in Start as the open
    /// position; the other end is _SlidingPanelClosePosition.
    /// </summary>
    public GameObject _SlidingPanel = null;
    private Vector3 _SlidingPanelOpenPosition;
    public Vector3 _SlidingPanelClosePosition;

    public AudioClip _GoToReadMode = null;
    public AudioClip _GoToLearnMode = null;

    public AudioClip _ConfirmClearPageVO = null;
    public AudioClip _SavedPromptVO = null;
    public AudioClip _SaveLocationPromptVO = null;
    public AudioClip _StickerButtonVO = null;
    public AudioClip _LetterButtonVO = null;
    public AudioClip _PhotoButtonVO = null;
    public AudioClip _CameraClickSFX = null;
    public AudioClip _PanelSlideInSFX = null;
    public AudioClip _PanelSlideOutSFX = null;
    public AudioClip _PageSwipeSFX = null;
    public AudioClip _ClearPageSFX = null;

    public AudioSequencer _HelpVO = null;
    public AudioSequencer _UnlockedStickerSFX = null;
    public InteractiveTutManager _TutorialManager = null;
    public KAWidget _AnimatedFinger = null;
    /// <summary>
    /// Brightness passed to the camera flash after a successful save. The shrink animation in
    /// Update waits for the flash's done flag.
    /// </summary>
    public float _BrightnessToSet;

    public UiSkipTutorial _UiSkipTutorial = null;
    public AudioClip _IdleTutorialClip = null;
    /// <summary>
    /// Seconds after the tutorial ends before _IdleTutorialClip plays once. The clip is skipped if
    /// the tutorial was skipped.
    /// </summary>
    public float _TimeToPlayIdleTutorialClip = 20.0f;

    /// <summary>
    /// Base file names for saved screenshots and thumbnails. The properties below prefix them with
    /// the user ID when one exists.
    /// </summary>
    public static string mFullImageName = "ScreenShot";
    public static string mThumbnailName = "Thumbnail";

    #endregion
    #region Member Variables

    /// <summary>
    /// Every item currently on the page, in placement order. Index 0 is the oldest and is evicted
    /// first at the sticker limit. A sticker being dragged leaves this list until it is dropped
    /// again.
    /// </summary>
    private List<DroppedItem>				mDroppedItemList = new List<DroppedItem>();

	/// <summary>
	/// Names of unlocked stickers read from a comma-separated pair-data value, with duplicates
	/// skipped.
	/// </summary>
	private List<string>					mUnlockedStickers = new List<string>();

    /// <summary>
    /// Read-letter tap state. mPronounceLetter alternates which clip plays. mPlayOnTap blocks
    /// further taps until OnSnEvent sees that clip complete or stop.
    /// </summary>
    private bool                            mPronounceLetter = true;
    private bool                            mPlayOnTap = true;
    /// <summary>
    /// Sliding panel state. mOpenSlidingPanel is the target side and mSlidePanel makes Update
    /// animate toward it. mSlidePanelByDragDone is false while a drag has left the panel between
    /// its two positions.
    /// </summary>
    private bool                            mOpenSlidingPanel = true;
    private bool                            mSlidePanel = false;
    private bool                            mSlidePanelByDragDone = true;

	/// <summary>
	/// Z value of the most recently placed or picked-up sticker. It drops by 0.000001 each time, so
	/// every new one gets a lower z than all earlier ones.
	/// </summary>
	private float							mZIdx = -1.0f;

    /// <summary>
    /// A drag on the letter counts as a flick only when it lasted under _MaximumFlickTime seconds
    /// and covered more than _MinimumFlickDistance of total horizontal movement.
    /// </summary>
    public float                            _MaximumFlickTime = 0.2f;
	public float 							_MinimumFlickDistance = 200.0f;
	
	public ABCBookLetterMenu				_ABCBookLetterMenu = null;
	public ABCBookStickerMenu				_ABCBookStickerMenu = null;

	/// <summary>
	/// Paths of the letter and sticker bundles now loaded. A completed load unloads the old bundle
	/// only when its path differs.
	/// </summary>
	private string mLetterAssetBundlePath = string.Empty;
	private string mStickerAssetBundlePath = string.Empty;
	
	private KAWidget						mSaveButton = null,
											mSongButton = null,
											mPoemButton = null,
											mGalleryButton = null,
											mTraceModeButton = null,
											mReadLetterButton = null,
											mBtnBack = null,
											mBtnClear = null,
											mBtnStickerTray = null,
											mBtnLetterTray = null,
											mBtnPhotoTray = null,
											mBtnSlidingPanel = null,
											mUnlockedStickerTemplate = null,
											mFlickBtn = null,
											mBtnTakePicture = null,
											mBtnRemovePicture = null;

    /// <summary>
    /// File path of the current page's custom background, empty when a built-in texture is shown.
    /// It decides which of the take-picture and remove-picture buttons is visible.
    /// </summary>
    private string                          mCustomBackgroundImagePath = string.Empty;
    /// <summary>
    /// Textures of the photos in the photo tray. Restored photo stickers look up their texture here
    /// by name.
    /// </summary>
    private List<Texture>                   mPhotoTexturePool = new List<Texture>();
	
	/// <summary>
	/// Clips copied from the loaded letter prefab. UnloadAudioBundles unloads their bundles and
	/// sets them back to null before the next letter.
	/// </summary>
	private AudioClip						mLetterVO = null,
											mLetterPronounceVO = null,
											mSongVO = null,
											mPoemVO = null,
											mHostVO = null;
	
	/// <summary>
	/// The generic dialog currently open. Each dialog helper overwrites it, and each close handler
	/// destroys it and sets it back to null.
	/// </summary>
	private KAUiGenericDB					mUiGenericDB = null;
	
	private CameraFlash flash = null;
	
	/// <summary>
	/// Seconds spent in this scene. Leaving logs it in whole minutes rounded up, so 61 seconds logs
	/// 2.
	/// </summary>
	private float							mTimeSpentInScene = 0.0f;
	
	/// <summary>
	/// Sticker being placed or dragged, null otherwise. OnClick does nothing while it is set.
	/// </summary>
	private DroppedItem						mSelectedSticker = null;
	private UIAtlas							mABCBookButtonAtlas = null;
	private UIAtlas							mCurrStickerAtlas = null;
	
	private char							mCurrentLetter;
	
	/// <summary>
	/// Flick tracking: the last horizontal delta, the accumulated drag time and the accumulated
	/// absolute distance. All three are reset on each release of the letter or flick object.
	/// </summary>
	private float							mFlickDirection,
											mFlickTimeCounter,
											mFlickDistance;
	
	/// <summary>
	/// mChangingLetter blocks the read-letter tap while a flick drag is in progress.
	/// mStickerJustDraged makes the click that ends a drag skip the sticker's sound and animation.
	/// </summary>
	private bool							mChangingLetter = false,
											mStickerJustDraged = false;
	
	/// <summary>
	/// Each flag is set when its bundle load completes. Whichever load finishes second adds the
	/// song, poem and host stickers and restores the saved page. CleanObjects clears both.
	/// </summary>
	private bool 							mLetterLoaded = false,
											mStickerMenuLoaded = false;

	/// <summary>
	/// Idle clip timer and tutorial flags. mIsAdShownAtLaunch keeps ShowAd from showing the read ad
	/// a second time.
	/// </summary>
	private float							mTimerToPlayIdleTutorialClip = 0.0f;
	private bool							mIsTutorialEnded = false,
											mIsIdleTutorialClipPlay = false,
											mIsTutorialSkipped = false,
											mIsAdShownAtLaunch = false,
											mIsBillingSupported = false;
	#endregion

	/// <summary>
	/// Thumbnail base name, prefixed with the user ID and a dash when a user ID exists; user 42
	/// gives 42-Thumbnail.
	/// </summary>
	public static string pThumbnailName
	{
		get
		{
			string lName = mThumbnailName;
			if (UserInfo.pInstance != null && UserInfo.pInstance.UserID != null)
			{
				lName = UserInfo.pInstance.UserID + "-" + mThumbnailName;
			}
			return lName;
		}
	}

	/// <summary>
	/// Full screenshot base name, built by the same rule as pThumbnailName.
	/// </summary>
	public static string pFullImageName
	{
		get
		{
			string lName = mFullImageName;
			if (UserInfo.pInstance != null && UserInfo.pInstance.UserID != null)
			{
				lName = UserInfo.pInstance.UserID + "-" + mFullImageName;
			}
			return lName;
		}
	}

	#region UI Start & Update
	
	
	//---------------------------------------------------------------------------------------------------------------//
	
	protected override void Awake()
	{
		// The tutorial callbacks are wired in Awake, so they exist before OnLetterLoadingEvent
		// shows the tutorial.
		base.Awake();
		{
            _TutorialManager._StepStartedEvent = new StepStartedEvent( this.OnTutStepStartEvent );
            _TutorialManager._StepEndedEvent = new StepEndedEvent( this.OnTutStepEndEvent );
            _TutorialManager._WaitEnd = new WaitEndEvent( this.OnTutEnd );
            _TutorialManager._TutStartEvent = new TutStartEvent( this.OnTutStart );
		}
		// Registers this object with the skip-tutorial UI; OnDestroy removes it.
		_UiSkipTutorial.AddMessageObject( this.gameObject );
	}
	
	protected override void Start() 
	{
		base.Start();
        
		// Buttons are looked up by their scene names, so renaming them in the scene leaves these
		// references null.
		mSaveButton = FindItem("BtnABCSaveIcon");
        mGalleryButton = FindItem("BtnABCGalleryIcon");
        mTraceModeButton = FindItem("BtnABCTraceIcon");
        mSongButton = FindItem("BtnABCSongIcon");
        mPoemButton = FindItem("BtnABCPoemIcon");
        mBtnBack = FindItem("BtnBack");
        mBtnClear = FindItem("BtnABCClearIcon");
        // The clear button starts disabled. It is enabled once a restored page has items or a
        // sticker is placed.
        mBtnClear.SetState(KAUIState.DISABLED);
        mBtnStickerTray = FindItem("BtnABCStickerIcon");
        mBtnLetterTray = FindItem("BtnABCLetterIcon");
        mBtnPhotoTray = FindItem("BtnABCPhotoTrayIcon");
        mBtnSlidingPanel = FindItem("BtnABCSlidingPanel");
        mBtnTakePicture = FindItem("BtnTakePicture");
        mBtnRemovePicture = FindItem("BtnRemovePicture");
        mFlickBtn = FindItem("FlickObject");
        mUnlockedStickerTemplate = FindItem("_UnlockedStickerTemplate");

        // The panel's position in the scene becomes its open position.
        _SlidingPanelOpenPosition = _SlidingPanel.transform.localPosition;

        // get the button atlas for stickers
		UISlicedSprite lSprite = mBtnBack.GetComponentInChildren<UISlicedSprite>();
		mABCBookButtonAtlas = lSprite.atlas;
		
		// With no camera device, the photo tray and both picture buttons are deactivated and no
		// photos are loaded. Otherwise existing photo thumbnails are loaded into the photo tray.
		if (WebCamTexture.devices.Length > 0)
		{
			LoadPhotos();
		}
		else
		{
			mBtnTakePicture.gameObject.SetActive(false); // disable widget and collider
			mBtnRemovePicture.gameObject.SetActive(false);
			mBtnPhotoTray.gameObject.SetActive(false);
		}
		LoadUnlockedStickerData();

        // Restores the last viewed letter. Any value that is not a single character falls back to
        // A, including an empty string and the multi-character not-found marker from GetValue.
        string lAlphabet = LoadCurrentLetterFromPairData();
        if (lAlphabet == string.Empty
            || lAlphabet.Length > 1)
        {
            mCurrentLetter = 'A';
        }
        else
        {
            mCurrentLetter = lAlphabet[0];
        }
        // ShowLetter starts both bundle loads. The rest of the page fills in from their completion
        // handlers.
        ShowLetter();
		SearchModeData.Init();
		
		// setdefault the tray to sticker
		_MenuList[LETTER_MENU].SetVisibility(false);
		_MenuList[STICKER_MENU].SetVisibility(true);
		_MenuList[PHOTO_MENU].SetVisibility(false);
		
		(mBtnStickerTray as KAToggleButton).SetChecked( true );
		((KAButton)mBtnStickerTray)._PressInfo.DoEffect( true );
		
		if(GameSettings.pInstance != null)
		{
			SnChannel.SetGlobalVolumeReduction("VO_Pool", "VOChannel", GameSettings.pInstance._GlobalVoumeReduction);
		}

        // Converts the offset fractions to screen pixels. On a 1920 by 1080 screen this gives x
        // 19.2, y 162, width 1440 and height 777.6. Three corners are then mapped through the UI
        // camera, and the rect is rebuilt from the top-left corner and the lengths of its two
        // edges.
        _StickerArea.x = _XOffset * Screen.width;
        _StickerArea.y = _YOffset * Screen.height;
        _StickerArea.width = _WidthOffset * Screen.width;
        _StickerArea.height = _HeightOffset * Screen.height;

        Rect rec = new Rect();
        Vector3 topLeft = new Vector3(_StickerArea.x,_StickerArea.y, 0);
        Vector3 topRight = new Vector3(_StickerArea.x + _StickerArea.width,_StickerArea.y , 0);
        Vector3 botLeft = new Vector3(_StickerArea.x,_StickerArea.y + _StickerArea.height , 0);

        Camera cam = NGUITools.FindCameraForLayer(gameObject.layer);
        topLeft = cam.ScreenToWorldPoint(topLeft);
        topRight = cam.ScreenToWorldPoint(topRight);
        botLeft = cam.ScreenToWorldPoint(botLeft);

        rec.x = topLeft.x;
        rec.y = topLeft.y;
        rec.width = (topLeft - topRight).magnitude;
        rec.height = (topLeft - botLeft).magnitude;

        _StickerArea = rec;

        // register background textures
        mTotalBkgTexures = _BackgroundTextures.Length;
		
		_ShrinkImageToGallery.SetVisibility(false);
        _ShrinkImageToGallery.SetPosition(0, 0);

        // The flash is taken from the UI manager's hierarchy; Update and CreateSaveData both use
        // it.
        flash = KAUIManager.pInstance.gameObject.GetComponentInChildren<CameraFlash>();
        RsResourceManager.DestroyLoadScreen();
		
        KAUIManager.pInstance.camera.clearFlags = CameraClearFlags.SolidColor;

        Debug.LogError(">>>>>> CameraClearFlags.SolidColor : " + KAUIManager.pInstance.camera.clearFlags);

        string lHintPath = GameSettings.pInstance.pPairData.GetValue("Letter" + mCurrentLetter);

		// Only the free version registers for store messages and initialises purchases. OnDestroy
		// unregisters under the same condition.
		if (IAPManager.pInstance != null && 
				GameSettings.pInstance._IsFullVersion == false)
		{
			IAPManager.pInstance.AddToMsglist(gameObject);
			IAPManager.pInstance.IAPInit(IAPManager.pInstance.pIAPStrings);
		}
	}

    private void OnEnable()
    {
        // Subscribed while enabled. OnDisable can remove a newly created delegate because
        // delegates compare equal by target and method.
        PhotoManager.cameraTextureLoaded += new Action<string, Texture2D>(OnCameraTextureLoaded);
        PhotoManager.cameraCancelled += new Action(OnCameraCancelled);
    }

    private void OnDisable()
    {
        PhotoManager.cameraTextureLoaded -= new Action<string, Texture2D>(OnCameraTextureLoaded);
        PhotoManager.cameraCancelled -= new Action(OnCameraCancelled);
    }

    private void LoadPhotos()
	{
		// Thumbnails are named from PhotoManager's thumbnail name plus an index and .png. Indexes
		// 0 to _NumImages minus one are tried, and each existing file is loaded asynchronously, so
		// tray order follows load completion.
		string lPhotoNamePath = Application.persistentDataPath + "/" + PhotoManager.pThumbnailName;

        for (int lCounter = 0, lNumOfImages = GameSettings.pInstance._NumImages; lCounter < lNumOfImages; lCounter++)
        {
            string lPath = lPhotoNamePath + lCounter + ".png";
            if (File.Exists(lPath))
            {
                StartCoroutine(KAEtcetera.textureFromFileAtPath(lPath, new KAEtcetera.EceteraTextureDelegate(OnPhotoLoaded), null));
            }
        }
	}

	/// <summary>
	/// Adds a loaded photo to the photo tray and to the texture pool that restored photo stickers
	/// search.
	/// </summary>
	private void OnPhotoLoaded(Texture2D texture)
	{
		KAWidget child = null;
		child = DuplicateWidget(_PhotoTemplate);
		child.SetVisibility(true);
		child.SetTexture(texture);
		child.name = "Song";
		
		_MenuList[PHOTO_MENU].AddToGrid(child);
		child.transform.localScale = (Vector3.one * _MenuStickerScale);
		child.SetVisibility(true);
		
		mPhotoTexturePool.Add(texture);
	}
	
	private void LoadUnlockedStickerData()
	{
		string lUnlockedStickers = GameSettings.pInstance.pPairData.GetValue( "UnlockedStickers" );
		if ( string.IsNullOrEmpty( lUnlockedStickers ) ) {
			return;
		}
		// Splits the stored value on commas and skips names already present, so a name listed
		// twice yields one entry.
		string[] lStickerData = lUnlockedStickers.Split(',');
		foreach (string lStickerName in lStickerData)
		{
			if ( !mUnlockedStickers.Contains( lStickerName ) )
				mUnlockedStickers.Add( lStickerName );
		}
	}
	
	private void ShowLetter()
    {
        // Cancels pending web loads and unloads the previous letter's clips, then starts the two
        // bundle loads for mCurrentLetter.
        UtWWWAsync.KillAsyncLoads();
        mPlayOnTap = true;

        UnloadAudioBundles();
        string lResPath = _LettersBundlePath.Replace( "[#]", mCurrentLetter.ToString() );
        LoadLetter( lResPath );

        lResPath = _StickersBundlePath.Replace( "[#]", mCurrentLetter.ToString() );
        LoadStickers( lResPath );

        // A saved background for this letter wins. Otherwise a file chosen in the gallery in
        // background-selection mode is loaded, or else the current built-in texture is shown. The
        // gallery selection is then reset, so it applies only once.
        if (!LoadBackgroundFromPairData())
        {
            ClearBackgroundTexture();
            if (GalleryViewData.SharedInstance()._BackgroundSelection && !string.IsNullOrEmpty(GalleryViewData.SharedInstance()._SelectedFileName))
            {
                mCustomBackgroundImagePath = GalleryViewData.SharedInstance()._SelectedFileName;
                StartCoroutine(KAEtcetera.textureFromFileAtPath(mCustomBackgroundImagePath, new KAEtcetera.EceteraTextureDelegate(OnTextureLoaded), null));
            }
            else
            {
                _BackgroundWidget.SetTexture(_BackgroundTextures[mCurrBkgTextureIdx]);
            }
            GalleryViewData.SharedInstance().Reset();
        }
    }

    private void LoadLetter(string bResName)
    {
        // Expects three '/'-separated parts, as described at _LettersBundlePath.
        string[] lResPathAndAssetName = bResName.Split('/');

        // Show loading gear
        KAUiCursorManager.SetDefaultCursor("Loading", true);
        // The loading gear stays until the completion handler hides it after 0.25 seconds, or the
        // error handler hides it at once.
        UtUtilities.ShowExclusiveLoadingGear(true);

        RsResourceManager.LoadAssetFromBundle(lResPathAndAssetName[0] + "/" + lResPathAndAssetName[1], lResPathAndAssetName[2], new RsResourceEventHandler(OnLetterLoadingEvent), typeof(GameObject));
    }

    public void OnLetterLoadingEvent( string inURL, RsResourceLoadEvent inEvent, float inProgress, object inObject )
    {
      switch( inEvent )
      {
        case RsResourceLoadEvent.COMPLETE:
          // Rebuilds the bundle path from the first two parts of the loaded URL. The previous
          // letter bundle is unloaded only when the path differs, so reloading the same letter
          // keeps it.
          string[] lPathAndName = inURL.Split('/');
          string lCurrBundle = lPathAndName[0] + "/" + lPathAndName[1];
          if (mLetterAssetBundlePath != lCurrBundle)
          {
            RsResourceManager.Unload(mLetterAssetBundlePath);
          }
          mLetterAssetBundlePath = lCurrBundle;

          UtDebug.Log( "Loaded.. " + inURL );
          // The prefab is instantiated only to read from it. AddLetter duplicates the read-letter
          // button and copies the clips, and the instance is destroyed straight after.
          GameObject lLetter = (GameObject)GameObject.Instantiate((GameObject)inObject);
		  lLetter.SetActive(true);
          AddLetter(lLetter);
		  GameObject.DestroyImmediate(lLetter);
		    
		    mLetterLoaded = true;
		    
		    // Restoring the page needs the letter's song and poem clips and the sticker atlas. It
		    // therefore runs only in whichever completion handler arrives second.
		    if (mStickerMenuLoaded == true)
		    {
				AddPoemAndSongStickers();
				LoadStickersFromPairData();
				
				if (mDroppedItemList.Count > 0)
				{
					mBtnClear.SetState(KAUIState.INTERACTIVE);
				}
				else
				{
					mBtnClear.SetState(KAUIState.DISABLED);
				}
		    }
		    
          Invoke( "HideExclusiveLoadingGear", 0.25f );
          KAUiCursorManager.SetDefaultCursor("Arrow", true);

          // Once the letter has loaded the tutorial is shown, and the read ad is shown if the
          // tutorial was already played.
          if ( null != _TutorialManager )
          {
            _TutorialManager.ShowTutorial();
          }
          if (_TutorialManager.TutorialPlayed())
          {
              ShowAd();
          }
          break;
        case RsResourceLoadEvent.ERROR:
		  KAUiCursorManager.SetDefaultCursor("Arrow", true);
		  UtUtilities.ShowExclusiveLoadingGear(false);
          
          Debug.LogError( "Loading letter failed! " + inURL );
          break;
      }
    }

    private void LoadStickers(string bResName)
    {
        string[] lResPathAndAssetName = bResName.Split('/');

        // Show loading gear
        KAUiCursorManager.SetDefaultCursor("Loading", true);
        UtUtilities.ShowExclusiveLoadingGear(true);

        RsResourceManager.LoadAssetFromBundle(lResPathAndAssetName[0] + "/" + lResPathAndAssetName[1], lResPathAndAssetName[2], new RsResourceEventHandler(OnStickerLoadingEvent), typeof(GameObject));
    }

    public void OnStickerLoadingEvent( string inURL, RsResourceLoadEvent inEvent, float inProgress, object inObject )
    {
      switch( inEvent )
      {
        case RsResourceLoadEvent.COMPLETE:
          UtDebug.Log( "Loaded.. " + inURL );
            string[] lPathAndName = inURL.Split('/');
            string lCurrBundle = lPathAndName[0] + "/" + lPathAndName[1];
            // Same unload rule as the letter bundle: the old sticker bundle is unloaded only when
            // the new path differs.
            if (mStickerAssetBundlePath != lCurrBundle)
            {
                RsResourceManager.Unload(mStickerAssetBundlePath);
            }
            mStickerAssetBundlePath = lCurrBundle;

          GameObject lStickers = (GameObject)GameObject.Instantiate((GameObject)inObject);
		   lStickers.SetActive(true);
          AddStickers(lStickers);
		  GameObject.DestroyImmediate(lStickers);
		  
		  mStickerMenuLoaded = true;
		  
		  if (mLetterLoaded == true)
		  {
		  	AddPoemAndSongStickers();
			LoadStickersFromPairData();
			
			if (mDroppedItemList.Count > 0)
			{
				mBtnClear.SetState(KAUIState.INTERACTIVE);
			}
			else
			{
				mBtnClear.SetState(KAUIState.DISABLED);
			}
		  }
		    
          KAUiCursorManager.SetDefaultCursor("Arrow", true);
          Invoke( "HideExclusiveLoadingGear", 0.25f );

          break;
        case RsResourceLoadEvent.ERROR:
          UtUtilities.ShowExclusiveLoadingGear(false);
          Debug.LogError( "Loading of stickers failed! " + inURL );
          break;
      }
    }
    
    /// <summary>
    /// Copies each child of the prefab's Stickers widget into the sticker tray, keeping its name,
    /// which identifies the sticker when a page is saved and restored. The atlas of the last copy
    /// becomes mCurrStickerAtlas, used to rebuild restored stickers. With no children the atlas
    /// keeps its previous value.
    /// </summary>
    private void AddStickers( GameObject inObj )
    {
        KAUI lUI = inObj.GetComponent<KAUI>();
		KAWidget lStickersOnPage = lUI.FindItem( "Stickers" );
		int count = lStickersOnPage.GetNumChildren();
        KAWidget child = null;
        UISlicedSprite lSprite = null;
		for (int index = 0; index < count; index++)
		{
			KAWidget sticker = lStickersOnPage.FindChildItemAt(index);
			child = DuplicateWidget(sticker);
	        child.name = sticker.name;
	       	_MenuList[STICKER_MENU].AddToGrid(child);
	        child.transform.localScale = (Vector3.one * _MenuStickerScale);
	        child.SetVisibility( true );
		}

        // get the button atlas for stickers
        if (child != null)
        {
            lSprite = child.GetComponentInChildren<UISlicedSprite>();
            mCurrStickerAtlas = lSprite.atlas;
        }
        // Unlocked stickers for this letter are added after the bundle stickers.
        LoadUnlockedStickers();
    }
    
    /// <summary>
    /// Adds three fixed tray entries drawn from the book's button atlas: Song and Poem play the
    /// letter's clips, and HostVO plays the host clip. Their animation component is removed, so
    /// they never play the random sticker animation.
    /// </summary>
    private void AddPoemAndSongStickers()
    {
		KAWidget child = null;
        UISlicedSprite lSprite = null;
        StickerAnimation lStickerAnimation = null;
        KAButton lButton = null;
		
        // add song icon in sticker menu
        child = DuplicateWidget(_StickerTemplate);
        child.name = "Song";
        lSprite = child.GetComponentInChildren<UISlicedSprite>();
        lSprite.atlas = mABCBookButtonAtlas;
        lSprite.spriteName = "AniMadABCStickerSong";
        _MenuList[STICKER_MENU].AddToGrid(child);
        child.transform.localScale = (Vector3.one * _MenuStickerScale);
        child.SetVisibility( true );
		lButton = (KAButton)child;
        lButton._ClickInfo._Clip._AudioClip = mSongVO;
        lStickerAnimation = child.GetComponent<StickerAnimation>();
        if (lStickerAnimation != null)
        {
            Destroy(lStickerAnimation);
        }
        
        // add poem icon in sticker menu
        child = DuplicateWidget(_StickerTemplate);
        child.name = "Poem";
        lSprite = child.GetComponentInChildren<UISlicedSprite>();
        lSprite.atlas = mABCBookButtonAtlas;
        lSprite.spriteName = "AniMadABCStickerPoem";
        _MenuList[STICKER_MENU].AddToGrid(child);
        child.transform.localScale = (Vector3.one * _MenuStickerScale);
        child.SetVisibility( true );
		lButton = (KAButton)child;
		lButton._ClickInfo._Clip._AudioClip = mPoemVO;
        lStickerAnimation = child.GetComponent<StickerAnimation>();
        if (lStickerAnimation != null)
        {
            Destroy(lStickerAnimation);
        }

        // add host VO icon in sticker menu
		child = DuplicateWidget(_StickerTemplate);
        child.name = "HostVO";
        lSprite = child.GetComponentInChildren<UISlicedSprite>();
        lSprite.atlas = mABCBookButtonAtlas;
        lSprite.spriteName = "AniMadABCStickerSound";
        _MenuList[STICKER_MENU].AddToGrid(child);
        child.transform.localScale = (Vector3.one * _MenuStickerScale);
        child.SetVisibility( true );
		lButton = (KAButton)child;
		lButton._ClickInfo._Clip._AudioClip = mHostVO;
        lStickerAnimation = child.GetComponent<StickerAnimation>();
        if (lStickerAnimation != null)
        {
            Destroy(lStickerAnimation);
        }			
		
        // Re-lays out the tray grid after the three added entries.
        _MenuList[STICKER_MENU]._DefaultGrid.Reposition();
    }
    
    /// <summary>
    /// Reads the letter prefab's trace-letter component. Its ReadLetter child is duplicated into
    /// this UI under the centre anchor at local z 0.5, and its clips are copied. Without that
    /// component the clips keep the null values left by UnloadAudioBundles.
    /// </summary>
    private void AddLetter( GameObject inObj )
    {
        UiTraceLetter lTraceLetter = inObj.GetComponent<UiTraceLetter>();
        if( lTraceLetter != null )
        {
            mReadLetterButton = lTraceLetter.FindChildItem( "ReadLetter" );
            mReadLetterButton = DuplicateWidget( mReadLetterButton );
            Vector3 lPosition = mReadLetterButton.gameObject.transform.localPosition;
            lPosition.z = 0.5f;
            mReadLetterButton.gameObject.transform.localPosition = lPosition;
            mReadLetterButton.SetVisibility( true );
            mReadLetterButton.transform.parent = _Anchor_Center.transform;
            mReadLetterButton.pUI = this;
            AddWidget(mReadLetterButton);
            
            mLetterVO = lTraceLetter._LetterVO;
            mSongVO = lTraceLetter._SongVO;
            mPoemVO = lTraceLetter._PoemVO;
            mLetterPronounceVO = lTraceLetter._PronounceVO;
			mHostVO = lTraceLetter._HostVO;
        }

	    mChangingLetter = false;
	    if (mLetterVO != null)
	    {
			// The letter clip plays on load only when no tutorial is active.
			if (_TutorialManager == null || !_TutorialManager.enabled)
	        SnChannel.Play(mLetterVO, "VO_Pool", true);
	    }

		// Built-in backgrounds rotate on each letter load unless a custom background path is set.
		if (String.IsNullOrEmpty(mCustomBackgroundImagePath))
		{
        	_BackgroundWidget.SetTexture(_BackgroundTextures[mCurrBkgTextureIdx = (mCurrBkgTextureIdx + 1) % mTotalBkgTexures]);
		}
    }

    /// <summary>
    /// Saving must happen before mCurrentLetter changes, because both save keys are built from the
    /// current letter. The new letter is the last character of the tapped widget's name.
    /// </summary>
    public void MenuLetterClicked( KAWidget inItem )
    {
        SaveStickersToPairData();
        SaveBackgroundToPairData();
        CleanObjects();

        string lName = inItem.name;
        int lLength = lName.Length;
        mCurrentLetter = lName[lLength -1];

		_ABCBookLetterMenu.SetSelectedItem( inItem );
        ShowLetter();
    }

	public void LockedItemClicked()
	{
		// The UI stays non-interactive until an upgrade handler or a purchase result sets it back,
		// for example OnCancelUpgrade or the offline branch of OnSelectUpradeNow.
		SetState( KAUIState.NOT_INTERACTIVE );
		
		GameObject lGenericDBPrefab = (GameObject)GameObject.Instantiate((GameObject)RsResourceManager.LoadAssetFromResources( "PfUiFullVersionDB" ));
		UiFullVersionPrompt lGenericDB = lGenericDBPrefab.GetComponent<UiFullVersionPrompt>();
		lGenericDB._MessageObject = this.gameObject;
		KAUI.SetExclusive(lGenericDB, new Color(1f, 1f, 1f, 0.5f));
	}
	
	public void BuyProduct()
	{
		SetState( KAUIState.NOT_INTERACTIVE );
		
		UtUtilities.ShowExclusiveLoadingGear(true);
		// Buys the first product in the IAP list with quantity 1. The OnPurchase handlers hide the
		// gear and restore the UI.
		IAPManager.pInstance.PurchaseProduct(IAPManager.pInstance.pIAPStrings[0], 1);
	}
	
	public void OnDestroy()
	{
		if (IAPManager.pInstance != null && GameSettings.pInstance._IsFullVersion == false)
		{
			IAPManager.pInstance.RemoveFromMsglist(gameObject);
		}
		
		_UiSkipTutorial.RemoveMessageObject();
	}
	
	private void OnSelectUpradeNow()
    {
		if(UtUtilities.IsConnectedToWWW())
		{
			BuyProduct();
		}
		else
		{
			SetState( KAUIState.INTERACTIVE );
			
			GameSettings.pInstance.ShowOkMessageDialog(ObjRefManager.pInstance._NoNetworkMsg._Text, "OnNoNetworkClose", gameObject);
			return;
		}
    }
	
    private void OnNoNetworkClose()
    {
        GameSettings.DestroyGenericDB();
        SetState(KAUIState.INTERACTIVE);
    }
	
	private void OnCancelUpgrade()
    {
		SetState( KAUIState.INTERACTIVE );
    }
    
    #endregion
    
	/// <summary>
	/// Passes every state change on to the letter and sticker menus, so they lock and unlock with
	/// the page.
	/// </summary>
	public override void SetState( KAUIState inState )
    {
        base.SetState( inState );
        _ABCBookLetterMenu.SetState( inState );
        _ABCBookStickerMenu.SetState( inState );
    }

    /// <summary>
    /// Places a copy of a tray item on the page. Any sticker still selected is discarded first, and
    /// at the limit the oldest placed item is removed. At a drag start the copy is parked at
    /// -999,-999 and attached to the cursor. On a tap it goes to a random spot and is dropped at
    /// once, unless the tutorial is active.
    /// </summary>
    public void MenuStickerClicked(KAWidget inItem, bool isDraged)
    {
        // Delete the last sticker
        if ( null != mSelectedSticker )
        {
            DeleteSelectedSticker();
        }

        // delete a sticker if there are already 50 stickers on the screeen
        if ( mDroppedItemList.Count == _StickerLimit )
        {
            mSelectedSticker = mDroppedItemList[0];
            mDroppedItemList.RemoveAt(0);
            DeleteSelectedSticker();
        }

        if ( mBtnClear.GetState() != KAUIState.INTERACTIVE )
        {
		    mBtnClear.SetState(KAUIState.INTERACTIVE);
        }
        
		mSelectedSticker = new DroppedItem();
		// The item is typed as a photo when the photo tray is the visible one, otherwise as a
		// sticker.
		mSelectedSticker._Type = _MenuList[PHOTO_MENU].GetVisibility()? DroppedItem.Type.Photo : DroppedItem.Type.Sticker;
		mSelectedSticker._Widget = DuplicateWidget( inItem );
		mSelectedSticker._Widget.name = inItem.name;
		Vector3 lStickerPos = mSelectedSticker._Widget.gameObject.transform.position;
		// Lowering the shared z index puts the new sticker at a lower z than every earlier one.
		mZIdx -= 0.000001f;
		lStickerPos.z = mZIdx;
		mSelectedSticker._Widget.gameObject.transform.position = lStickerPos;
		mSelectedSticker._Widget.transform.localScale = Vector3.one * _BookStickerScale;
        AddWidget( mSelectedSticker._Widget );
        KAButton lButton = (KAButton)mSelectedSticker._Widget;
        if (lButton != null && lButton._ClickInfo._Clip._AudioClip != null)
        {
            SnChannel.Play(lButton._ClickInfo._Clip._AudioClip, "VO_Pool", true);
        }
        if ( isDraged )
        {
			mSelectedSticker._Widget.SetPosition( -999, -999 );
            mSelectedSticker._Widget.AttachToCursor(0f , 0f);
        }
        else
        {
            Vector2 lRandomPos = new Vector2();
            // Picks a random spot inside the area that keeps 350 units from the right edge and 200
            // from the top and bottom. PushSticker then clamps the item fully inside when it is
            // dropped.
            lRandomPos.x = UnityEngine.Random.Range(_StickerArea.x, _StickerArea.x + _StickerArea.width - 350.0f);
            lRandomPos.y = UnityEngine.Random.Range(_StickerArea.y + 200.0f, _StickerArea.y + _StickerArea.height - 200.0f);

            mSelectedSticker._Widget.SetPosition(lRandomPos.x, lRandomPos.y);
            
            // While the tutorial runs, the tapped sticker is not dropped here and stays selected.
            if ( null == _TutorialManager || !_TutorialManager.enabled )
            {
                DropSelectedSticker();
            }
        }
    }

    /// <summary>
    /// Removes the selected sticker's widget from this UI without adding it to the placed list. It
    /// also clears the selection and the just-dragged flag.
    /// </summary>
    protected void DeleteSelectedSticker()
    {
        mSelectedSticker._Widget.DetachFromCursor();
        mSelectedSticker._Widget.SetVisibility(false);
        RemoveItem(mSelectedSticker._Widget, true);
        mSelectedSticker = null;
        mStickerJustDraged = false;
    }

    /// <summary>
    /// Commits the selected sticker: it is appended to the placed list, clamped into the area, and
    /// animated only if it is a sticker rather than a photo.
    /// </summary>
    protected void DropSelectedSticker()
    {
        mSelectedSticker._Widget.DetachFromCursor();
        mDroppedItemList.Add(mSelectedSticker );
        PushSticker(ref mSelectedSticker._Widget);
        if (mSelectedSticker._Type == DroppedItem.Type.Sticker)
        {
            PlayRandomAnimOnSticker(mSelectedSticker._Widget);
        }
        mSelectedSticker = null;
    }
    
   
    /// <summary>
    /// Copies the animation settings from _StickerTemplate onto the widget, then plays a random
    /// animation. The component is added if missing; a running one is stopped first.
    /// </summary>
    private void PlayRandomAnimOnSticker(KAWidget inItem)
    {
        if (inItem != null && _StickerTemplate != null)
        {
            StickerAnimation lTemplateAnim = _StickerTemplate.GetComponent<StickerAnimation>();
            StickerAnimation lStickerAnim = inItem.GetComponent<StickerAnimation>();
            if (lStickerAnim == null)
            {
                lStickerAnim = inItem.gameObject.AddComponent<StickerAnimation>();
            }
            else
            {
                lStickerAnim.StopAnimation();
            }
            if (lStickerAnim != null && lTemplateAnim != null)
            {
                lStickerAnim.CopyConstructor(lTemplateAnim);
                lStickerAnim.PlayRandomAnim();
            }
        }
    }
	
	/// <summary>
	/// Shifts the item so its box collider lies inside the sticker area on each axis. For example,
	/// with the area starting at x 0, an item at x 10 with width 40 has its left edge at -10 and
	/// moves right by 10 to x 20. Without a box collider the position is left unchanged. The
	/// minimum edge is tested first, so an item larger than the area aligns to the area's minimum x
	/// or y.
	/// </summary>
	private void PushSticker( ref KAWidget inSticker)
	{
		Vector2 stickerPos = new Vector2( inSticker.GetPosition().x, inSticker.GetPosition().y);
        Vector2 stickerSize;
        BoxCollider boxCollider = inSticker.GetComponentInChildren<BoxCollider>();
        if (boxCollider != null)
        {
        stickerSize.x = boxCollider.size.x;
        stickerSize.y = boxCollider.size.y;
		if( stickerPos.x - stickerSize.x/2 < _StickerArea.x )
		{
	 		stickerPos.x += ( _StickerArea.x - ( stickerPos.x - stickerSize.x/2 ) );
		}
		else if( stickerPos.x + stickerSize.x/2 > _StickerArea.x + _StickerArea.width )
		{
	 		stickerPos.x -= ( stickerPos.x + stickerSize.x/2 - ( _StickerArea.x + _StickerArea.width ) );
	 	}
		
		if( stickerPos.y - stickerSize.y/2 < _StickerArea.y )
		{
	 		stickerPos.y += ( _StickerArea.y - ( stickerPos.y - stickerSize.y/2 ) ); 	
		}	
		else if( stickerPos.y + stickerSize.y/2 >_StickerArea.y + _StickerArea.height )		
		{
	 		stickerPos.y -= ( stickerPos.y + stickerSize.y/2 - ( _StickerArea.y + _StickerArea.height ) );
	 	}
		inSticker.SetPosition( stickerPos.x, stickerPos.y );
        }
	}
	
	protected override void Update()
	{
		mTimeSpentInScene += Time.deltaTime;
		base.Update();
        // After the tutorial ends without a skip, the idle clip plays once when the timer reaches
        // _TimeToPlayIdleTutorialClip seconds. Setting mIsTutorialSkipped afterwards stops the
        // timer for good.
        if ( mIsTutorialEnded && mIsIdleTutorialClipPlay && !mIsTutorialSkipped)
        {
            mTimerToPlayIdleTutorialClip += Time.deltaTime;
            if( mTimerToPlayIdleTutorialClip >= _TimeToPlayIdleTutorialClip )
            {
                mIsIdleTutorialClipPlay = false;
                mIsTutorialEnded = false;
                mIsTutorialSkipped = true;
                SnChannel.Play(_IdleTutorialClip, "VO_Pool", true);
            }
        }
        // Releasing the mouse button drops a sticker that is attached to the cursor, wherever it
        // is. DropSelectedSticker then clamps it into the area.
        if (mSelectedSticker != null && mSelectedSticker._Widget != null && mSelectedSticker._Widget.pAttachToCursor && Input.GetMouseButtonUp(0))
        {
            mSelectedSticker._Widget.DetachFromCursor();
            DropSelectedSticker();
        }
        
        if ( mSlidePanel )
        {
          SlidePanel();
        }
        
        // Shrinks the saved image toward the gallery button; CreateSaveData starts this and it
        // waits for the flash to finish. Each frame covers deltaTime times _ShrinkSpeed of the
        // remaining position and scale gap, about 0.8 percent at 60 frames per second and speed
        // 0.5. Within 5 units the widget is reset, the screenshot copy freed and the success
        // message shown.
        if (mShrinkImage && flash._flashEffectDone)
        {
            if (GetState() != KAUIState.INTERACTIVE)
            {
                ActivateUI();
            }
            _ShrinkImageToGallery.gameObject.transform.position = Vector3.Lerp(_ShrinkImageToGallery.gameObject.transform.position, mGalleryButton.gameObject.transform.position, Time.deltaTime * _ShrinkSpeed);
            
            mCurrentScale = Mathf.Lerp(mCurrentScale, _TargetShrunkenImageScale, Time.deltaTime * _ShrinkSpeed);
            
            Vector3 lScale = new Vector3(mCurrentScale, mCurrentScale, 1.0f);
            _ShrinkImageToGallery.gameObject.transform.localScale = lScale;
            
            if ((_ShrinkImageToGallery.gameObject.transform.position - mGalleryButton.gameObject.transform.position).magnitude < 5.0f)
            {
                mCurrentScale = 1.0f;
                _ShrinkImageToGallery.SetPosition(0, 0);
                _ShrinkImageToGallery.SetVisibility(false);
                mShrinkImage = false;
                DestroyImmediate(mSavedImage);
                mSavedImage = null;
                mSaveButton.SetState(KAUIState.INTERACTIVE);
                ShowSavedMessage(true);
            }
        }
	}

    /// <summary>
    /// Eases the panel toward the open or closed position each frame and stops once it is within
    /// 0.5 units.
    /// </summary>
    private void SlidePanel()
    {
      if ( mOpenSlidingPanel )
      {
        _SlidingPanel.transform.localPosition = Vector3.Lerp(_SlidingPanel.transform.localPosition, _SlidingPanelOpenPosition, Time.deltaTime * _SlidingPanelSpeed);
        if ( ( _SlidingPanel.transform.localPosition - _SlidingPanelOpenPosition ).magnitude < 0.5f )
        {
          mSlidePanel = false;
        }
      }
      else
      {
        _SlidingPanel.transform.localPosition = Vector3.Lerp(_SlidingPanel.transform.localPosition, _SlidingPanelClosePosition, Time.deltaTime * _SlidingPanelSpeed);
        if ( ( _SlidingPanel.transform.localPosition - _SlidingPanelClosePosition ).magnitude < 0.5f )
        {
          mSlidePanel = false;
        }
      }
    }

    /// <summary>
    /// Returns the placed item whose widget is inItem, or null if that widget is not on the page.
    /// </summary>
    private DroppedItem IsDroppedItem(KAWidget inItem)
    {
        foreach (DroppedItem item in mDroppedItemList)
        {
            if (item._Widget == inItem)
            {
                return (item);
            }
        }
        return null;
    }

	//---------------------------------------------------------------------------------------------------------------//
    public override void OnDrag(KAWidget inItem, Vector2 inDelta, int touchID)
    {
        base.OnDrag(inItem, inDelta, touchID);

        // Drags are handled only while nothing is selected. Dragging a placed item lifts it out of
        // the list, stops its animation, brings it to the front and attaches it to the cursor
        // until release.
        if (mSelectedSticker == null)
        {
            DroppedItem stickerInArea = IsDroppedItem(inItem);
            if (stickerInArea != null)
            {
                mDroppedItemList.Remove(stickerInArea);
                mSelectedSticker = stickerInArea;
                StickerAnimation lStickerAnim = mSelectedSticker._Widget.GetComponent<StickerAnimation>();
                if (lStickerAnim != null)
                {
                    lStickerAnim.StopAnimation();
                }
                Vector3 lNewPos = inItem.gameObject.transform.position;
                mZIdx -= 0.000001f;
                lNewPos.z = mZIdx;
                inItem.gameObject.transform.position = lNewPos;
                mSelectedSticker._Widget.AttachToCursor(0f, 0f);
				mStickerJustDraged = true;
            }

            else if (inItem == mBtnSlidingPanel)
            {
              // Dragging the panel button moves the panel by twice the horizontal delta. Moving
              // left opens it and moving right closes it, each clamped at its end position. A drag
              // that stops short leaves mSlidePanelByDragDone false, so the release finishes the
              // slide.
              Vector3 lPos = _SlidingPanel.transform.localPosition;
              lPos.x +=  2 * inDelta.x;
              
              if ( inDelta.x < 0 )
              {
                if ( !mOpenSlidingPanel && _PanelSlideInSFX!=null )
                {
                  SnChannel.Play(_PanelSlideInSFX, "SFX_Pool", true);
                }
                
                mOpenSlidingPanel = true;
                if ( lPos.x < _SlidingPanelOpenPosition.x )
                {
                  lPos.x = _SlidingPanelOpenPosition.x;
                  mSlidePanelByDragDone = true;
                }
                else
                {
                  mSlidePanelByDragDone = false;
                }
              }
              else if ( inDelta.x > 0 )
              {
                if ( mOpenSlidingPanel && _PanelSlideOutSFX!=null )
                {
                  SnChannel.Play(_PanelSlideOutSFX, "SFX_Pool", true);
                }
                
                mOpenSlidingPanel = false;
                if ( lPos.x > _SlidingPanelClosePosition.x )
                {
                  lPos.x = _SlidingPanelClosePosition.x;
                  mSlidePanelByDragDone = true;
                }
                else
                {
                  mSlidePanelByDragDone = false;
                }
              }
              _SlidingPanel.transform.localPosition = lPos;
            }
            else if (inItem == mReadLetterButton || inItem == mFlickBtn)
            {
                // Accumulates flick data here; OnPress decides on release whether the letter
                // changes.
                mFlickDirection = inDelta.x;
                mFlickTimeCounter += Time.deltaTime;
                mFlickDistance += (inDelta.x > 0) ? inDelta.x : -inDelta.x;
                mChangingLetter = true;
            }
        }
    }

	//---------------------------------------------------------------------------------------------------------------//
    public override void OnPress(KAWidget inItem, bool inPressed, int touchID)
	{
        // Presses are ignored entirely while the loading gear is visible.
        if ( UtUtilities.IsLoadingGearVisible() == true )
        {
            return ;
        }
        
		base.OnPress( inItem, inPressed, touchID );
        // Only releases are handled below.
        if (inPressed)
        {
            return;
        }

        // On release, a cursor-attached sticker is kept if its position lies inside the sticker
        // area and discarded otherwise.
        if (mSelectedSticker != null && mSelectedSticker._Widget.pAttachToCursor)
        {
            Vector2 lStickerPos = new Vector2(mSelectedSticker._Widget.GetPosition().x, mSelectedSticker._Widget.GetPosition().y);
			if( _StickerArea.Contains( lStickerPos) )
			{
               DropSelectedSticker();
            }
            else
            {
                DeleteSelectedSticker();
            }
        }
        
        if ( inItem == mBtnSlidingPanel)
        {
          // A release after a drag that stopped short starts the eased slide toward the side the
          // drag chose.
          if ( !mSlidePanelByDragDone )
          {
	            mSlidePanel = true;
          }
			mSlidePanelByDragDone = true;
        }
        else if (inItem == mReadLetterButton || inItem == mFlickBtn)
        {
          // Flicking right goes back one letter and flicking left goes forward; lDifference wraps
          // the ends. In the full version A goes back to Z (65 - 1 + 26 = 90) and Z goes forward
          // to A. In the free version the range is A to E, so A goes back to E (65 - 1 + 5 = 69)
          // and E goes forward to A.
          if (mFlickTimeCounter < _MaximumFlickTime && mFlickDistance > _MinimumFlickDistance && mFlickDirection != 0.0f )
          {
            string lNewItemName = string.Empty;
            int lDifference = 0;
            if (mCurrentLetter == 'A' && mFlickDirection > 0.0f)
            {
                lDifference = 26;
            }
            else if (mCurrentLetter == 'Z' && mFlickDirection < 0.0f)
            {
                lDifference = -26;
            }
            
            if (!GameSettings.pInstance._IsFullVersion)
            {
                if (mCurrentLetter == 'A' && mFlickDirection > 0.0f)
                {
                    lDifference = 5;
                }
                else if (mCurrentLetter == 'E' && mFlickDirection < 0.0f)
                {
                    lDifference = -5;
                }
            }
            
            if ( mFlickDirection > 0.0f )
            {
              lNewItemName = Convert.ToChar(Convert.ToInt32(mCurrentLetter) - 1 + lDifference).ToString();
            }
            else
            {
              lNewItemName = Convert.ToChar(Convert.ToInt32(mCurrentLetter) + 1 + lDifference).ToString();
            }
            
            // The new letter's widget is found in the letter tray by its one-character name and
            // handled as a tap on it.
            KAWidget lWidget = _MenuList[LETTER_MENU].FindItem( lNewItemName );
            MenuLetterClicked( lWidget );

            if (_PageSwipeSFX != null)
            {
                SnChannel.Play(_PageSwipeSFX, "SFX_Pool", true);
            }
          }
          else
          {
            // A drag that was not a flick clears mChangingLetter, so the letter can be tapped
            // again.
            mChangingLetter = false;
          }
          
          mFlickTimeCounter = 0.0f;
          mFlickDistance = 0.0f;
          mFlickDirection = 0.0f;
        }
    }

    public override void OnClick(KAWidget inItem)
    {
        base.OnClick(inItem);
        // Clicks are ignored while a sticker is selected.
        if (mSelectedSticker == null)
		{
            DroppedItem lDroppedItem = null;
            if (inItem == mSaveButton)
            {
                AnalyticAgent.LogEvent("Read - SavePicture");
                // Passes true, so the written PNG is also handed to SaveToDeviceGallery.
                OnSaveLocationSelected(true);
            }
            else if (mBtnBack == inItem && IsBackBtnEnabled())
            {
                SaveStickersToPairData();
                SaveBackgroundToPairData();
                SaveCurrentLetterToPairData();
                CleanObjects();
                if ( GameSettings.pInstance != null ) 
                {
                  GameSettings.pInstance.SavePairData();
                }
                else
                {
                  Debug.LogError( "GameSettings.pInstance is NULL" );
                }

                AnalyticAgent.LogEvent("Read", " Min Spent:" + Mathf.Ceil(mTimeSpentInScene / 60.0f));

                RsResourceManager.LoadLevel("MainMenu", false);
            }
            else if (inItem == mGalleryButton)
            {
				AnalyticAgent.LogEvent("Read - Gallery");

                SaveStickersToPairData();
                SaveBackgroundToPairData();
                SaveCurrentLetterToPairData();
                CleanObjects();
                GameSettings.pInstance.SavePairData();

                AnalyticAgent.LogEvent("Read", " Min Spent:" + Mathf.Ceil(mTimeSpentInScene / 60.0f));

                RsResourceManager.LoadLevel("Gallery", true);
            }
            else if (inItem == mSongButton)
            {
                if (mSongVO != null)
                {
                    SnChannel.Play(mSongVO, "VO_Pool", true);
                }
            }
            else if (inItem == mPoemButton)
            {
                if (mPoemVO != null)
                {
                    SnChannel.Play(mPoemVO, "VO_Pool", true);
                }
            }
            else if (mChangingLetter == false && inItem == mReadLetterButton && !UtUtilities.IsLoadingGearVisible())
            {
                if (mPlayOnTap == false)
                {
                    return;
                }
                // Each tap alternates between the pronunciation clip and the letter clip.
                // mPronounceLetter starts true and is flipped first, so the first tap plays the
                // letter clip. Further taps are ignored until OnSnEvent reports that clip complete
                // or stopped.
                mPronounceLetter = !mPronounceLetter;
                if (mPronounceLetter) // play "A Aa" sound
                {
                    if (mLetterPronounceVO != null)
                    {
						SnChannel.Play(mLetterPronounceVO, "VO_Pool", (int)SnChannel.ePauseType.PAUSE_SAME_GROUP, true, gameObject);
                    }
                }
                else // play letter and poem sound
                {
                    if (mLetterVO != null)
                    {
						SnChannel.Play(mLetterVO, "VO_Pool", (int)SnChannel.ePauseType.PAUSE_SAME_GROUP, true, gameObject);
                    }
                }
                mPlayOnTap = false;

            }
            // re-arrange the menu to different sub menu (Letters, Stickers, Photos)
            else if (inItem == mBtnLetterTray)
            {
                _MenuList[LETTER_MENU].SetVisibility(true);
                _MenuList[STICKER_MENU].SetVisibility(false);
                _MenuList[PHOTO_MENU].SetVisibility(false);

			((KAButton)mBtnLetterTray)._PressInfo.DoEffect( true );
				
				SnChannel.Play(_LetterButtonVO, "VO_Pool", true);
            }
            else if (inItem == mBtnStickerTray)
            {
                _MenuList[LETTER_MENU].SetVisibility(false);
                _MenuList[STICKER_MENU].SetVisibility(true);
                _MenuList[PHOTO_MENU].SetVisibility(false);

			((KAButton)mBtnStickerTray)._PressInfo.DoEffect( true );
				
				SnChannel.Play(_StickerButtonVO, "VO_Pool", true);
            }
            else if (inItem == mBtnPhotoTray)
            {
                _MenuList[LETTER_MENU].SetVisibility(false);
                _MenuList[STICKER_MENU].SetVisibility(false);
                _MenuList[PHOTO_MENU].SetVisibility(true);

			((KAButton)mBtnPhotoTray)._PressInfo.DoEffect( true );
				
				SnChannel.Play(_PhotoButtonVO, "VO_Pool", true);
            }
            else if (inItem == mBtnClear)
            {
                if(mDroppedItemList.Count != 0)
                {
                    ConfirmClearStickers();
                }
            }
            else if (inItem == mTraceModeButton)
            {
                // Trace mode starts at the current letter, passed as its character code.
                UiTraceMode._StartLetterCode = Convert.ToInt32(mCurrentLetter);
                SaveStickersToPairData();
                SaveBackgroundToPairData();
                SaveCurrentLetterToPairData();
                CleanObjects();
                GameSettings.pInstance.SavePairData();

                AnalyticAgent.LogEvent("Read", " Min Spent:" + Mathf.Ceil(mTimeSpentInScene / 60.0f));

                RsResourceManager.LoadLevel("TraceMode", true);
            }
            else if (inItem == mBtnTakePicture)
            {
                ShowCustomBgDialog();
            }
            else if (inItem == mBtnRemovePicture)
            {
                ConfirmRevertBackground();
            }
            else if (mSlidePanel == false && inItem == mBtnSlidingPanel)
            {
                mSlidePanel = true;
                mOpenSlidingPanel = !mOpenSlidingPanel;
                if ( mOpenSlidingPanel && _PanelSlideInSFX != null )
                {
                    SnChannel.Play(_PanelSlideInSFX, "SFX_Pool", true);
                }
                else if ( !mOpenSlidingPanel && _PanelSlideOutSFX != null )
                {
                    SnChannel.Play(_PanelSlideOutSFX, "SFX_Pool", true);
                }
            }
            else if ((lDroppedItem = IsDroppedItem(inItem)) != null)
            {
                // A click that ends a drag of a placed item only clears the drag flag. Otherwise a
                // sticker plays its own clip, or the next clip of the unlocked-sticker sequencer
                // when it has none, and starts a new random animation. Photos do nothing.
                if (mStickerJustDraged)
                {
                    mStickerJustDraged = false;
                }
                else if (lDroppedItem._Type == DroppedItem.Type.Sticker)
                {
                    KAButton lButton = (KAButton)inItem;
                    if (lButton != null && lButton._ClickInfo._Clip._AudioClip != null)
                    {
                        SnChannel.Play(lButton._ClickInfo._Clip._AudioClip, "VO_Pool", true);
                    }
                    else
                    {
                        SnChannel.Play(_UnlockedStickerSFX.GetNextClip(), "VO_Pool", true);
                    }
                    PlayRandomAnimOnSticker(inItem);
                }
            }
        }
    }

    /// <summary>
    /// Camera result: the previous custom texture is freed and the new picture becomes the
    /// background. Its thumbnail path is found by swapping the full-image name for the thumbnail
    /// name, and that thumbnail joins the photo tray if the file exists.
    /// </summary>
    public void OnCameraTextureLoaded(string imageFileName, Texture2D texture)
    {
        ClearBackgroundTexture();
        mCustomBackgroundImagePath = imageFileName;
        _BackgroundWidget.SetTexture(texture);
        mBtnTakePicture.SetVisibility(false);
        mBtnRemovePicture.SetVisibility(true);
        UtUtilities.ShowExclusiveLoadingGear(false);

        string lThumbnailPath = imageFileName.Replace(PhotoManager.pFullImageName, PhotoManager.pThumbnailName);
        if (File.Exists(lThumbnailPath))
        {
            StartCoroutine(KAEtcetera.textureFromFileAtPath(lThumbnailPath, new KAEtcetera.EceteraTextureDelegate(OnPhotoLoaded), null));
        }
    }

    public void OnCameraCancelled()
    {
        UtUtilities.ShowExclusiveLoadingGear(false);
    }
	
	/// <summary>
	/// Destroys the background widget's texture and unloads unused assets. The built-in texture at
	/// the current index is skipped, because it is reused.
	/// </summary>
	private void ClearBackgroundTexture()
	{
        Texture lTexture = _BackgroundWidget.GetTexture();
		if ( lTexture != null )
		{
		    if (lTexture == _BackgroundTextures[mCurrBkgTextureIdx])
		    {
		        return;
		    }

			Destroy( lTexture );
			lTexture = null;
			
			Resources.UnloadUnusedAssets();
			GC.Collect();
		}
	}
	
    /// <summary>
    /// Removes and destroys every placed item and empties the list.
    /// </summary>
    void ClearStickers()
    {
    	foreach ( DroppedItem item in mDroppedItemList )
    	{
			RemoveItem( item._Widget );
			Destroy( item._Widget.gameObject );
    	}
		mDroppedItemList.Clear();
    }
    
	string GetDocumentsPath()
	{
		return Application.persistentDataPath + "/";
	}
	
	/// <summary>
	/// Hides the panel and buttons, then waits for the end of the frame so ReadPixels captures the
	/// rendered page without them. The full PNG and a thumbnail go to the first free slot, and the
	/// yields spread the encoding over frames. The copy kept in mSavedImage feeds the shrink
	/// animation in Update.
	/// </summary>
	IEnumerator CreateSaveData(bool saveToDeviceGallery)
	{
		if(_SlidingPanel != null)
			_SlidingPanel.SetActive(false);
		
		mBtnBack.SetVisibility(false);
		mSaveButton.SetVisibility(false);
		mGalleryButton.SetVisibility(false);
		mBtnTakePicture.SetVisibility(false);
		mBtnRemovePicture.SetVisibility(false);
		
		yield return new WaitForEndOfFrame();
		
		string fileName = pFullImageName;
        string thumbnailName = pThumbnailName;
		bool isFull = GetSaveFileName(ref fileName, ref thumbnailName);
		
		UtDebug.Log("fileName : "  + fileName);
        UtDebug.Log("thumbnailName : " + thumbnailName);
		
		if(isFull)
			Debug.LogError("All Slots are full");

        bool lResult = false;
		if (!isFull)
		{
			// Reads the whole screen into an ARGB32 texture without mipmaps.
			Texture2D fullScreenTex = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
			fullScreenTex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0,false);
			fullScreenTex.Apply();

			yield return null;

			byte[] bytes = fullScreenTex.EncodeToPNG();
			File.WriteAllBytes(fileName, bytes);
			Texture2D thumbnailTex = ScaleTexture(fullScreenTex, _ThumbnailWidth, _ThumbnailHeight);
			bytes = thumbnailTex.EncodeToPNG();

			yield return null;

			File.WriteAllBytes(thumbnailName, bytes);
			DestroyImmediate(thumbnailTex);
			thumbnailTex = null;
			
			mSavedImage = (Texture2D)Instantiate(fullScreenTex);
			DestroyImmediate(fullScreenTex);
			fullScreenTex = null;
			lResult = true;
		}
		
		// Outside the editor, the screen is set to landscape only after the capture.
		if(!Application.isEditor)
			Orientation.pInstance._LandscapeOnly = true;

        UtUtilities.ShowExclusiveLoadingGear(false);

        if (saveToDeviceGallery && lResult)
        {
            SaveToDeviceGallery(fileName);
        }

		// On failure the UI is re-enabled here and a message is shown. On success the UI is
		// re-enabled from Update once the flash effect is done, and the message is shown once the
		// picture has shrunk into the gallery button.
		if (lResult == false)
		{
		    ActivateUI();
		    ShowSavedMessage(lResult);
		}
		
		if(_CameraClickSFX != null)
			SnChannel.Play(_CameraClickSFX, "SFX_Pool", true);
		
		// A successful save fires the flash. Update waits for it before shrinking the image and
		// keeps the save button disabled until the shrink ends.
		if(lResult)
		{
			flash.SetBrightness(_BrightnessToSet);
			if(mSavedImage != null)
			{
				_ShrinkImageToGallery.gameObject.transform.localScale = new Vector3(1, 1, 1);
				_ShrinkImageToGallery.SetVisibility(true);
				_ShrinkImageToGallery.SetTexture(mSavedImage);
				mShrinkImage = true;
				mSaveButton.SetState(KAUIState.DISABLED);
			}
		}
	}

    /// <summary>
    /// Restores interaction after a save. All menus become interactive, the panel and buttons are
    /// shown, and exactly one of the two picture buttons is visible, depending on whether a custom
    /// background path is set.
    /// </summary>
    void ActivateUI()
    {
        SetState(KAUIState.INTERACTIVE);
        _MenuList[LETTER_MENU].SetState(KAUIState.INTERACTIVE);
        _MenuList[STICKER_MENU].SetState(KAUIState.INTERACTIVE);
        _MenuList[PHOTO_MENU].SetState(KAUIState.INTERACTIVE);
		
		if(_SlidingPanel != null)
			_SlidingPanel.SetActive(true);
		
        mUnlockedStickerTemplate.gameObject.SetActive(false);
		mBtnBack.SetVisibility(true);
		mSaveButton.SetVisibility(true);
		mGalleryButton.SetVisibility(true);
        bool lIsWidgetDisabled = !string.IsNullOrEmpty(mCustomBackgroundImagePath);
        mBtnTakePicture.SetVisibility(!lIsWidgetDisabled);
        mBtnRemovePicture.SetVisibility(lIsWidgetDisabled);
            
    }
    
	/// <summary>
	/// Finds the first index from 0 whose screenshot file does not exist and writes full paths for
	/// that index into both ref names; if every index is taken, the names stay as passed in.
	/// Returns whether this book's screenshots plus camera photos already reach the limit for the
	/// full or free version. With a limit of 10 and 9 files, the save goes ahead.
	/// </summary>
	bool GetSaveFileName(ref string fileName, ref string thumbnailName)
	{
		int lImgNum = 0;
        int lNumImages = GameSettings.pInstance._IsFullVersion ? GameSettings.pInstance._NumImages : GameSettings.pInstance._NumImagesInFreeVersion;

		for (;lImgNum < lNumImages; lImgNum++)
		{
			string lTempFilename = GetDocumentsPath() + fileName + lImgNum + ".png";
			if (File.Exists(lTempFilename) == false)
			{
				fileName = lTempFilename;
                thumbnailName = GetDocumentsPath() + thumbnailName + lImgNum + ".png";
				break;
			}
			else
			{
				continue;
			}
		}
		
		string lCameraImagePattern = PhotoManager.pFullImageName + "*.png";
		string lABCImagePattern = pFullImageName + "*.png";
		int lABCFileCount = Directory.GetFiles(Application.persistentDataPath, lABCImagePattern, SearchOption.TopDirectoryOnly).Length;
		int lCameraFileCount = Directory.GetFiles(Application.persistentDataPath, lCameraImagePattern, SearchOption.TopDirectoryOnly).Length;
		lABCFileCount += lCameraFileCount;
		
		return (lABCFileCount >= lNumImages);
	}
	
	/// <summary>
	/// Shows an OK dialog with the success or failure text. OnSaveOk closes it and restores
	/// interaction.
	/// </summary>
	void ShowSavedMessage(bool success)
	{
		SetState( KAUIState.NOT_INTERACTIVE );
		string lMsg = string.Empty;
		if (success)
		{
			lMsg = _SaveSuccessfulText.GetLocalizedString();
		}
		else
		{
			lMsg = _SaveFailedText.GetLocalizedString();
		}

        GameObject lGenericDBPrefab = (GameObject)GameObject.Instantiate((GameObject)RsResourceManager.LoadAssetFromResources("PfUiGenericDB"));
        mUiGenericDB = lGenericDBPrefab.GetComponent<KAUiGenericDB>();
        mUiGenericDB._MessageObject = this.gameObject;
        mUiGenericDB._OKMessage = "OnSaveOk";
        mUiGenericDB.SetButtonVisibility(false, false, true, false);
        mUiGenericDB.SetText(lMsg, false);

		if (_SavedPromptVO != null && success)
		{
			SnChannel.Play(_SavedPromptVO, "VO_Pool", true);
		}
			
		KAUI.SetExclusive(mUiGenericDB, new Color(1f, 1f, 1f, 0.5f));
	}
	
	void OnSaveOk()
	{
		SnChannel.StopPool("VO_Pool");
		KAUI.RemoveExclusive(mUiGenericDB);
		SetState( KAUIState.INTERACTIVE );

        if(mUiGenericDB != null)
            Destroy(mUiGenericDB.gameObject);

		mUiGenericDB = null;
	}

	private void ShowCustomBgDialog()
	{
		// Interaction stays off until one of the OnCustomBg handlers below runs.
		SetState(KAUIState.NOT_INTERACTIVE);

        GameObject lGenericDBPrefab = (GameObject)GameObject.Instantiate((GameObject)RsResourceManager.LoadAssetFromResources("PfUiCustomBgDB"));
        UiCustomBgPrompt lGenericDB = lGenericDBPrefab.GetComponent<UiCustomBgPrompt>();
        lGenericDB._MessageObject = this.gameObject;
        KAUI.SetExclusive(lGenericDB, new Color(1f, 1f, 1f, 0.5f));
	}

	/// <summary>
	/// On Android the camera permission is checked first; other platforms open the camera view
	/// directly. Without a camera device, an Unsupported message is shown instead.
	/// </summary>
	private void OnCustomBgUseCamera()
	{
		SetState(KAUIState.INTERACTIVE);
		if (WebCamTexture.devices.Length > 0)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                RequestCameraPermission();
            }
            else
            {
			    OpenCameraView();
            }
		}
		else
		{
			ShowCameraUnavailableMessage();
		}
	}

	/// <summary>
	/// If the camera view cannot open, the save-failed message is shown. Otherwise the loading gear
	/// stays until a picture or a cancel arrives through the PhotoManager events.
	/// </summary>
	private void OpenCameraView()
	{
		if (PhotoManager.OpenCameraView() == false)
		{
			ShowSavedMessage(false);
		}
		else
		{
			UtUtilities.ShowExclusiveLoadingGear(true);
		}
	}

    /// <summary>
    /// True while a permission request is pending, so returning to the app through
    /// OnApplicationPause asks again. It is cleared when permission is granted or denied.
    /// </summary>
    private bool mCanRequestPermissionOnApplicationResume = false;

    // Pops up native prompt if permission is not already granted
    void RequestCameraPermission()
    {
        // Closes any open generic dialog. If permission is not yet granted, the request is made at
        // the end of the frame; otherwise the camera opens straight away.
        DestroyGenericDB();
        mCanRequestPermissionOnApplicationResume = true;
        if (AndroidPermissionsManager.IsPermissionGranted("android.permission.CAMERA") == false)
        {
            StartCoroutine("RequestCameraPermissionEndOfFrame");
        }
        else
        {
            OnCameraPermissionGranted();
        }
    }
    
    IEnumerator RequestCameraPermissionEndOfFrame()
    {
        yield return new WaitForEndOfFrame();
		// A grant opens the camera. A denial stops re-asking on resume and shows the denied
		// message a frame later.
		AndroidPermissionsManager.RequestPermission(new string[] {"android.permission.CAMERA"}, new AndroidPermissionCallback(
		(string grantedPermission) =>
		{
		    OnCameraPermissionGranted();
        },
		(string deniedPermission) =>
		{
            mCanRequestPermissionOnApplicationResume = false;
            StartCoroutine("ShowPermissionDeniedDB");
        }));
    }
    
    IEnumerator ShowPermissionDeniedDB()
    {
        yield return new WaitForEndOfFrame();
        mUiGenericDB = GameUtilities.DisplayGenericDB("PfUiGenericDB", _CameraPermissionDeniedText.GetLocalizedString(), null, gameObject, null, null, "DestroyGenericDB", null, false);
    }
    
    void OnCameraPermissionGranted()
    {
        mCanRequestPermissionOnApplicationResume = false;
        OpenCameraView();
    }
    
    void OnApplicationPause(bool pause)
    {
        // On resume while a request is still pending, the permission is checked again.
        if (pause == false && mCanRequestPermissionOnApplicationResume)
        {
            RequestCameraPermission();
        }
    }
    
    private void DestroyGenericDB()
    {
        KAUI.RemoveExclusive(mUiGenericDB);
        if(mUiGenericDB != null)
            Destroy(mUiGenericDB.gameObject);
        mUiGenericDB = null;
    }

	/// <summary>
	/// Puts the gallery in photos-only background-selection mode and leaves through the gallery
	/// button's path, which saves the page. On return, ShowLetter loads the chosen file as the
	/// background.
	/// </summary>
	private void OnCustomBgUseGallery()
	{
        SetState(KAUIState.INTERACTIVE);
        GalleryViewData.SharedInstance()._ViewMode = GalleryViewMode.PhotosOnly;
        GalleryViewData.SharedInstance()._BackgroundSelection = true;
        OnClick(mGalleryButton);
	}
	
	private void OnCustomBgClosed()
	{
		SetState(KAUIState.INTERACTIVE);
	}

	private void ShowCameraUnavailableMessage()
	{
		SetState(KAUIState.NOT_INTERACTIVE);
		string lMsg = _CameraUnavailableText.GetLocalizedString();

        GameObject lGenericDBPrefab = (GameObject)GameObject.Instantiate((GameObject)RsResourceManager.LoadAssetFromResources("PfUiGenericDB"));
        mUiGenericDB = lGenericDBPrefab.GetComponent<KAUiGenericDB>();
        mUiGenericDB._MessageObject = this.gameObject;
        mUiGenericDB._OKMessage = "OnCameraUnavailableOk";
        mUiGenericDB.SetButtonVisibility(false, false, true, false);
        mUiGenericDB.SetHeader("Unsupported");
        mUiGenericDB.SetText(lMsg, false);

		KAUI.SetExclusive(mUiGenericDB, new Color(1f, 1f, 1f, 0.5f));
	}
	
	void OnCameraUnavailableOk()
	{
		KAUI.RemoveExclusive(mUiGenericDB);
		SetState( KAUIState.INTERACTIVE );

        if(mUiGenericDB != null)
            Destroy(mUiGenericDB.gameObject);
        mUiGenericDB = null;
	}

	/// <summary>
	/// Asks before removing the custom background. Yes restores the built-in texture and the
	/// take-picture button; No keeps the custom background. Both restore interaction.
	/// </summary>
	private void ConfirmRevertBackground()
	{
        GameObject lGenericDBPrefab = (GameObject)GameObject.Instantiate((GameObject)RsResourceManager.LoadAssetFromResources("PfUiGenericDB"));
        mUiGenericDB = lGenericDBPrefab.GetComponent<KAUiGenericDB>();
        mUiGenericDB._MessageObject = this.gameObject;
        mUiGenericDB._YesMessage = "OnRevertBackgroundYes";
        mUiGenericDB._NoMessage = "OnRevertBackgroundNo";
        mUiGenericDB.SetButtonVisibility(true, true, false, false);
        string lMsg = _ConfirmRevertBackground.GetLocalizedString();
        mUiGenericDB.SetText(lMsg, false);

        KAUI.SetExclusive(mUiGenericDB, new Color(1f, 1f, 1f, 0.5f));

        SetState(KAUIState.NOT_INTERACTIVE);
	}
	
	void OnRevertBackgroundYes()
	{
		ClearBackgroundTexture();
		mCustomBackgroundImagePath = string.Empty;
		_BackgroundWidget.SetTexture(_BackgroundTextures[mCurrBkgTextureIdx]);	
		mBtnTakePicture.SetVisibility(true);
		mBtnRemovePicture.SetVisibility(false);

        if (mUiGenericDB != null)
            Destroy(mUiGenericDB.gameObject);

		mUiGenericDB = null;
		SetState( KAUIState.INTERACTIVE );
	}
	
	void OnRevertBackgroundNo()
	{
		KAUI.RemoveExclusive(mUiGenericDB);

        if (mUiGenericDB != null)
            Destroy(mUiGenericDB.gameObject);

		mUiGenericDB = null;
		SetState( KAUIState.INTERACTIVE );
	}
	
	public void ShowTransitScreen()
	{
		SnChannel.StopPool("VO_Pool");
		ABCTutorial.pInstance.Stop();

        GameObject lGenericDBPrefab = (GameObject)GameObject.Instantiate((GameObject)RsResourceManager.LoadAssetFromResources("PfUiGenericDB"));
        mUiGenericDB = lGenericDBPrefab.GetComponent<KAUiGenericDB>();
        mUiGenericDB._MessageObject = this.gameObject;
        mUiGenericDB._YesMessage = "OnTransitYes";
        mUiGenericDB._NoMessage = "OnTransitNo";
        mUiGenericDB.SetButtonVisibility(true, true, false, false);
        string lMsg = "Temp Message";
        mUiGenericDB.SetText(lMsg, false);

        KAUI.SetExclusive(mUiGenericDB, new Color(1f, 1f, 1f, 0.5f));

        SetState(KAUIState.NOT_INTERACTIVE);
	}
	
	void OnTransitYes()
	{
		SnChannel.StopPool("VO_Pool");
	}
	
	void OnTransitNo()
	{
		SnChannel.StopPool("VO_Pool");
		KAUI.RemoveExclusive(mUiGenericDB);
		
        if(mUiGenericDB != null)
            Destroy(mUiGenericDB.gameObject);
		
		mUiGenericDB = null;
		SetState( KAUIState.INTERACTIVE );		
	}
	
	/// <summary>
	/// Asks before clearing the page. Yes removes all placed items, plays the clear sound and
	/// disables the clear button.
	/// </summary>
	private void ConfirmClearStickers()
	{
		GameObject lGenericDBPrefab = (GameObject)GameObject.Instantiate((GameObject)RsResourceManager.LoadAssetFromResources("PfUiGenericDB"));
        mUiGenericDB = lGenericDBPrefab.GetComponent<KAUiGenericDB>();
        mUiGenericDB._MessageObject = this.gameObject;
        mUiGenericDB._YesMessage = "OnClearStickersYes";
        mUiGenericDB._NoMessage = "OnClearStickersNo";
        mUiGenericDB.SetButtonVisibility(true, true, false, false);
        string lMsg = _ConfirmClearStickers.GetLocalizedString();
        mUiGenericDB.SetText(lMsg, false);

        KAUI.SetExclusive(mUiGenericDB, new Color(1f, 1f, 1f, 0.5f));

        SetState(KAUIState.NOT_INTERACTIVE);
        
        SnChannel.Play(_ConfirmClearPageVO, "VO_Pool", true);
	}
	
	void OnClearStickersYes()
	{
		if (mUiGenericDB != null)
            Destroy(mUiGenericDB.gameObject);
		mUiGenericDB = null;
		SetState( KAUIState.INTERACTIVE );
		
		ClearStickers();
		SnChannel.StopPool("VO_Pool");
		
        if (_ClearPageSFX != null)
            SnChannel.Play(_ClearPageSFX, "SFX_Pool", true);
		
		mBtnClear.SetState(KAUIState.DISABLED);
	}
	
	void OnClearStickersNo()
	{
		KAUI.RemoveExclusive(mUiGenericDB);
		
        if (mUiGenericDB != null)
            Destroy(mUiGenericDB.gameObject);
		
		mUiGenericDB = null;
		SetState( KAUIState.INTERACTIVE );
		SnChannel.StopPool("VO_Pool");
	}

    /// <summary>
    /// Resamples by bilinear lookup in normalised coordinates. Pixel i maps to column i mod width
    /// and row i / width (integer division), each multiplied by one over the target size. For a 249
    /// by 189 target, i = 250 reads the source at (1/249, 1/189). Only mip level 0 is filled before
    /// Apply.
    /// </summary>
    Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
    {
        Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, true);
        Color[] lColorArr = result.GetPixels(0);

        float lIncX = 1.0f / source.width * ((float)source.width / targetWidth);
        float lIncY = 1.0f / source.height * ((float)source.height / targetHeight);
        for (int i = 0; i < lColorArr.Length; i++)
        {
            lColorArr[i] = source.GetPixelBilinear(lIncX * ((float)i % targetWidth), lIncY * Mathf.Floor(i / targetWidth));
        }
        result.SetPixels(lColorArr, 0);
        result.Apply();

        return (result);
    }
    
    void SaveToDeviceGallery(string filePath)
    {
        EtceteraAndroid.saveImageToGallery(filePath, "Save your image");
    }
    
    /// <summary>
    /// Starts the capture coroutine by name and locks every menu; CreateSaveData unlocks them
    /// again.
    /// </summary>
    void OnSaveLocationSelected(bool saveToDeviceGallery)
    {
		StartCoroutine("CreateSaveData", saveToDeviceGallery);
		SetState(KAUIState.NOT_INTERACTIVE);
		_MenuList[LETTER_MENU].SetState(KAUIState.NOT_INTERACTIVE);
		_MenuList[STICKER_MENU].SetState(KAUIState.NOT_INTERACTIVE);
		_MenuList[PHOTO_MENU].SetState(KAUIState.NOT_INTERACTIVE);
		UtUtilities.ShowExclusiveLoadingGear(true);
    }
    
    void ShowSavedLocationPrompt()
    {
        SetState(KAUIState.NOT_INTERACTIVE);
        
        GameObject lGenericDBPrefab = (GameObject)GameObject.Instantiate((GameObject)RsResourceManager.LoadAssetFromResources("PfUiSaveLocationPrompt"));
        UiSaveLocationPrompt lGenericDB = lGenericDBPrefab.GetComponent<UiSaveLocationPrompt>();
        lGenericDB._MessageObject = this.gameObject;
        
        if (_SaveLocationPromptVO != null)
        {
            SnChannel.Play(_SaveLocationPromptVO, "VO_Pool", true);
        }
        KAUI.SetExclusive(lGenericDB, new Color(1f, 1f, 1f, 0.5f));
    }
    
    void OnSaveLocationClosed()
    {
		SetState(KAUIState.INTERACTIVE);
    }

    /// <summary>
    /// Returns true only when this letter has a saved path that is non-empty and whose file exists,
    /// and then starts the texture load. Otherwise the path is cleared, and ShowLetter picks a
    /// background.
    /// </summary>
    bool LoadBackgroundFromPairData()
    {
        if ( GameSettings.pInstance == null || GameSettings.pInstance.pPairData == null )
            return false;

        string lBackgroundKeyValue = GameSettings.pInstance.pPairData.GetValue(_BackgroundKey + mCurrentLetter);

        // GetValue returns this marker when the key is absent.
        if (lBackgroundKeyValue != "___VALUE_NOT_FOUND___")
        {
            mCustomBackgroundImagePath = WsWebService.ServiceCall.ProcessResultValue<string>(lBackgroundKeyValue);
            if (!string.IsNullOrEmpty(mCustomBackgroundImagePath) && File.Exists(mCustomBackgroundImagePath))
            {
                StartCoroutine(KAEtcetera.textureFromFileAtPath(mCustomBackgroundImagePath, new KAEtcetera.EceteraTextureDelegate(OnTextureLoaded), null));
                return true;
            }
            mCustomBackgroundImagePath = string.Empty;
        }
        return false;
    }

    /// <summary>
    /// Frees the previous custom texture before showing the loaded one.
    /// </summary>
    public void OnTextureLoaded(Texture2D texture)
    {
        ClearBackgroundTexture();
        _BackgroundWidget.SetTexture(texture);
        mBtnRemovePicture.SetVisibility(true);
        mBtnTakePicture.SetVisibility(false);
    }

    /// <summary>
    /// Stores the path under the letter's key even when it is empty, so a removed background is
    /// saved as removed.
    /// </summary>
    private void SaveBackgroundToPairData()
    {
        string lBackgroundKeyValue = WsWebService.ServiceCall.ProcessSendObject( mCustomBackgroundImagePath );
        if ( GameSettings.pInstance != null && GameSettings.pInstance.pPairData != null )
        {
            GameSettings.pInstance.pPairData.SetValue(_BackgroundKey + mCurrentLetter, lBackgroundKeyValue);
        }
    }

    /// <summary>
    /// Rebuilds the saved page from the letter's pair-data value. It needs the sticker atlas from
    /// AddStickers, which is why it runs only after both bundles load. Each saved entry picks a
    /// template by its type and is restored at its saved position and scale. Its clip comes from
    /// the song or poem clip, or from the tray button of the same name, cached per name.
    /// </summary>
    private void LoadStickersFromPairData()
    {
        if (GameSettings.pInstance == null || GameSettings.pInstance.pPairData == null)
        {
        	return ;
        }

        if (mCurrStickerAtlas == null)
        {
            Debug.LogError("Current Sticker Atlas is null");
            return;
        }

        if (_StickerTemplate == null)
        {
            Debug.LogError("Sticker Template is null");
            return;
        }

        string lStickersAtCurrLetter = GameSettings.pInstance.pPairData.GetValue("Letter" + mCurrentLetter);
        if ( lStickersAtCurrLetter == "___VALUE_NOT_FOUND___" )
        {
        	UtDebug.LogWarning( "could not load sticker data" );
        	return ;
        }
        
        SavedStickers lStickerData = new SavedStickers();
        lStickerData = WsWebService.ServiceCall.ProcessResultValue<SavedStickers>(lStickersAtCurrLetter);
        
        Dictionary<string, AudioClip> lAudioClips = new Dictionary<string, AudioClip>();
        
        foreach (SavedStickerData lSaved in lStickerData._Stickers)
        {
            KAWidget lTemplate = null;
            if (lSaved._StickerType == DroppedItem.Type.Photo)
            {
                lTemplate = _PhotoTemplate;
            }
            else if (lSaved._IsUnlockedSticker)
            {
                lTemplate = mUnlockedStickerTemplate;
            }
            else
            {
                lTemplate = _StickerTemplate;
            }
            
            DroppedItem lItem = new DroppedItem();
            lItem._Widget = DuplicateWidget(lTemplate);
            StickerAnimation lStickerAnimation = lItem._Widget.GetComponent<StickerAnimation>();
            if (lStickerAnimation != null)
            {
                Destroy(lStickerAnimation);
            }
            lItem._Widget.name = lSaved._WidgetName;
            lItem._Type = lSaved._StickerType;
            lItem._Widget.SetPosition(lSaved._Position.x, lSaved._Position.y);
			lItem._Widget.transform.localScale = Vector3.one * _BookStickerScale;
            AudioClip lClip = null;
            if (lItem._Widget.name == "Song")
            {
                lClip = mSongVO;
            }
            else if (lItem._Widget.name == "Poem")
            {
                lClip = mPoemVO;
            }
            else if (lAudioClips.ContainsKey(lSaved._WidgetName))
            {
                lClip = lAudioClips[lSaved._WidgetName];
            }
            if (lClip == null)
            {
                KAButton lMenuButton = (KAButton)_MenuList[STICKER_MENU].FindItem(lSaved._WidgetName);
                if (lMenuButton != null)
                {
                    lClip = lMenuButton._ClickInfo._Clip._AudioClip;
                    if (lClip != null)
                    {
                        lAudioClips.Add(lSaved._WidgetName, lClip);
                    }
                }
            }
            ((KAButton)lItem._Widget)._ClickInfo._Clip._AudioClip = lClip;
            
            lItem._Widget.SetVisibility(true);
            AddWidget(lItem._Widget);
            mDroppedItemList.Add(lItem);

            // Unlocked items take a texture. Photos need a pool texture with the saved name and
            // are removed from the page if none is found. Other unlocked stickers get their
            // texture from SearchModeData by sprite name.
            if (lSaved._IsUnlockedSticker)
            {
                lItem._Widget.SetVisibility(true);
                if (lSaved._StickerType == DroppedItem.Type.Photo)
                {
                    Texture lTexture = null;
                    foreach (Texture t in mPhotoTexturePool)
                    {
                        if (t.name == lSaved._SpriteName)
                        {
                            lTexture = t;
                            break;
                        }
                    }
                    if (lTexture != null)
                    {
                        lItem._Widget.SetTexture(lTexture);
                    }
                    else
                    {
                        mDroppedItemList.Remove(lItem);
                        RemoveItem(lItem._Widget);
                        Destroy(lItem._Widget.gameObject);
                        lItem = null;
                    }
                }
                else
                {
                    lItem._Widget.SetTexture(SearchModeData.GetTexture(lSaved._SpriteName));
                }
            }
            else
            {
                // Tray and fixed stickers are rebuilt as sprites. Song, Poem and HostVO use the
                // book's button atlas; the rest use the current letter's sticker atlas with the
                // saved sprite name.
                UISlicedSprite lWidgetSprite = lItem._Widget.GetComponentInChildren<UISlicedSprite>();
                if (lItem._Widget.name == "Song")
                {
                    lWidgetSprite.atlas = mABCBookButtonAtlas;
                    lWidgetSprite.spriteName = "AniMadABCStickerSong";
                }
                else if (lItem._Widget.name == "Poem")
                {
                    lWidgetSprite.atlas = mABCBookButtonAtlas;
                    lWidgetSprite.spriteName = "AniMadABCStickerPoem";
                }
                else if (lItem._Widget.name == "HostVO")
                {
                    lWidgetSprite.atlas = mABCBookButtonAtlas;
                    lWidgetSprite.spriteName = "AniMadABCStickerSound";
                }
                else
                {
                    lWidgetSprite.atlas = mCurrStickerAtlas;
                    lWidgetSprite.spriteName = lSaved._SpriteName;
                }
            }
        }
    }
   
    /// <summary>
    /// Serialises each placed item's type, widget name and position. It also stores the sprite
    /// name, or for photos and sprite-less widgets the texture name plus the unlocked flag. The
    /// result goes under Letter plus the current letter.
    /// </summary>
    void SaveStickersToPairData()
    {
		UISlicedSprite lWidgetSprite = null;
        SavedStickers lStickerList = new SavedStickers();
        foreach (DroppedItem lItem in mDroppedItemList)
		{
			SavedStickerData lStickerData = new SavedStickerData();
			lStickerData._StickerType = lItem._Type;

            lWidgetSprite = lItem._Widget.GetComponentInChildren<UISlicedSprite>();
            if (lWidgetSprite == null || lItem._Type == DroppedItem.Type.Photo)
            {
                Texture lTexture = lItem._Widget.GetTexture();
                if (lTexture != null)
                {
                    lStickerData._SpriteName = lTexture.name;
                    lStickerData._IsUnlockedSticker = true;
                }
            }
            else
            {
                lStickerData._SpriteName = lWidgetSprite.spriteName;
            }
			
			lStickerData._WidgetName = lItem._Widget.name;
			lStickerData._Position = lItem._Widget.GetPosition();
			lStickerList._Stickers.Add(lStickerData);
		}
		
		string lSerializedStickers = WsWebService.ServiceCall.ProcessSendObject( lStickerList );
        if (GameSettings.pInstance != null && GameSettings.pInstance.pPairData != null)
        {
            GameSettings.pInstance.pPairData.SetValue("Letter" + mCurrentLetter, lSerializedStickers);
        }
    }

    private string LoadCurrentLetterFromPairData()
    {
        if (GameSettings.pInstance != null && GameSettings.pInstance.pPairData != null)
        {
            return GameSettings.pInstance.pPairData.GetValue("CurrentLetter");
        }
        return (string.Empty);
    }
    
    private void SaveCurrentLetterToPairData()
    {
        if (GameSettings.pInstance != null && GameSettings.pInstance.pPairData != null)
        {
            GameSettings.pInstance.pPairData.SetValue("CurrentLetter", mCurrentLetter.ToString());
        }
    }
    
    /// <summary>
    /// Adds to the tray each unlocked sticker whose name ends with the current letter in upper
    /// case, textured from SearchModeData.
    /// </summary>
    private void LoadUnlockedStickers()
    {
        if (mUnlockedStickerTemplate == null)
        {
            Debug.LogError("Template item is null");
            return;
        }
        string lCurrLetterStr = Char.ToUpper(mCurrentLetter).ToString();

        foreach (string lStickerName in mUnlockedStickers)
        {
            if (lStickerName.EndsWith(lCurrLetterStr))
            {
                KAWidget lWidget = DuplicateWidget(mUnlockedStickerTemplate);
                _MenuList[STICKER_MENU].AddWidget(lWidget);
                lWidget.name = lStickerName;
                lWidget.SetVisibility(true);
                lWidget.SetTexture(SearchModeData.GetTexture(lStickerName));
                _MenuList[STICKER_MENU].AddToGrid(lWidget);
                lWidget.transform.localScale = Vector3.one * _MenuStickerScale;
            }
        }
    }
    
    /// <summary>
    /// Tears down the page before a letter change or scene exit. It destroys the read-letter button
    /// and placed items, empties the sticker tray and resets both load flags. It also stops voice
    /// unless a tutorial is active and clears the custom background path.
    /// </summary>
    void CleanObjects()
    {
        if (mReadLetterButton != null)
        {
            DestroyImmediate(mReadLetterButton.gameObject);
        }
        
        foreach (DroppedItem lItem in mDroppedItemList)
        {
            RemoveItem(lItem._Widget);
            Destroy(lItem._Widget.gameObject);
        }
        mDroppedItemList.Clear();
        _MenuList[STICKER_MENU].ClearItems();
        
        mLetterLoaded = false;
        mStickerMenuLoaded = false;
        
		if (_TutorialManager == null || !_TutorialManager.enabled)
        SnChannel.KillPool("VO_Pool");
        mPronounceLetter = true;
		
		mCustomBackgroundImagePath = string.Empty;
        mBtnTakePicture.SetVisibility(true);
		mBtnRemovePicture.SetVisibility(false);
    }

	#region Tutorial Methods
    public void TutorialSkipped()
    {
        mIsTutorialSkipped = true;
    }

    /// <summary>
    /// Each tutorial step locks the UI, and steps 0 and 1 also disable the clear button. OnTutEnd
    /// unlocks the UI.
    /// </summary>
    private void OnTutStepStartEvent( int stepIndex, string stepName )
    {
	    _UiSkipTutorial.SetVisibilityForSkipButton(true);
        UtDebug.Log( "Started : " + stepIndex + ", " + stepName );
        SetState( KAUIState.NOT_INTERACTIVE );
        if ( ( stepIndex == 0 ) || ( stepIndex == 1 ) )
        {
            mBtnClear.SetState( KAUIState.DISABLED );
        }
    }

    private void OnTutStepEndEvent( int stepIndex, string stepName, bool isQuit )
    {
        UtDebug.Log( "Ended : " + stepIndex + ", " + stepName );
    }
    
    void OnTutEnd()
    {
        // Shows the read ad and marks it shown so ShowAd skips it. It then starts the idle-clip
        // timer and restores the voice pool and volume reduction that OnTutStart cleared.
        AdManager.pInstance.ShowAd(AdEventType.READ_AD, AdOption.ALWAYS);
        mIsAdShownAtLaunch = true;
        mIsTutorialEnded = true;
        mIsIdleTutorialClipPlay = true;
	    _UiSkipTutorial.SetVisibilityForSkipButton(false);
        SetState( KAUIState.INTERACTIVE );
        if(GameSettings.pInstance.pIsSFXOn)
        {
	        SnChannel.MutePool("VO_Pool", false);
		}
		
		if(GameSettings.pInstance != null)
		{
			SnChannel.SetGlobalVolumeReduction("VO_Pool", "VOChannel", GameSettings.pInstance._GlobalVoumeReduction);		 
		}
    }

    void OnTutStart()
    {
        // Mutes voice and clears volume reduction for the tutorial; OnTutEnd restores both.
        SnChannel.MutePool("VO_Pool", true);
        SnChannel.ClearGlobalVolumeReduction();
    }
	void PlayTapAnim()
	{
	}
	#endregion
	
    #region Bundles Cleaning
   
    void UnloadAudioBundles()
    {
		// Each clip's bundle path is built from the audio data root, the clip name and .unity3d.
		// All five clips are unloaded and set to null.
		SnChannel.KillPool("VO_Pool");

        if (mLetterVO != null)
        {
            RsResourceManager.Unload(SnAudioSource.DATA_ROOT + mLetterVO.name + ".unity3d");
        }
        if (mSongVO != null)
        {
            RsResourceManager.Unload(SnAudioSource.DATA_ROOT + mSongVO.name + ".unity3d");
        }
        if (mPoemVO != null)
        {
            RsResourceManager.Unload(SnAudioSource.DATA_ROOT + mPoemVO.name + ".unity3d");
        }
        if (mLetterPronounceVO != null)
        {
            RsResourceManager.Unload(SnAudioSource.DATA_ROOT + mLetterPronounceVO.name + ".unity3d");
        }
		if (mHostVO != null)
		{
			RsResourceManager.Unload(SnAudioSource.DATA_ROOT + mHostVO.name + ".unity3d");
		}
        mHostVO = mLetterVO = mSongVO = mPoemVO = mLetterPronounceVO = null;
    }
    #endregion

	public void HideExclusiveLoadingGear()
	{
		UtUtilities.ShowExclusiveLoadingGear(false);
	}
	
	void OnSnEvent(SnEvent sndEvent)
	{
		// Re-enables the read-letter tap once the letter or pronunciation clip completes or is
		// stopped.
		if(sndEvent.mType == SnEventType.COMPLETE)
		{
			if(SnUtility.SafeClipCompare(sndEvent.mClip, mLetterPronounceVO) ||
				SnUtility.SafeClipCompare(sndEvent.mClip, mLetterVO))
			{
				mPlayOnTap = true;
			}
		}
		else if(sndEvent.mType == SnEventType.PAUSED)
		{
			Debug.Log("Paused");
		}
		else if(sndEvent.mType == SnEventType.STOPPED)
		{
			if(SnUtility.SafeClipCompare(sndEvent.mClip, mLetterPronounceVO) ||
				SnUtility.SafeClipCompare(sndEvent.mClip, mLetterVO))
			{
				mPlayOnTap = true;
			}
		}
	}
	
	/// <summary>
	/// Records the full version in PlayerPrefs and in the settings, unlocks the letter menu and
	/// shows a native alert.
	/// </summary>
	private void OnPurchaseSuccessful(KAStoreTransaction inTransaction)
	{
		UtUtilities.ShowExclusiveLoadingGear(false);
		SetState( KAUIState.INTERACTIVE );
		
		PlayerPrefs.SetInt("IS_FULL_VERSION", 1);
		PlayerPrefs.Save();
		
		GameSettings.pInstance._IsFullVersion = true;
		Debug.Log("Product Purchase Successfull.");
		
		_MenuList[LETTER_MENU].SendMessage("UnlockLetters");
		string[] lButtomTitles = new string[]{"OK"};
		EtceteraAndroid.showAlert("InApp", "Product Purchase Successfull.", "OK");
	}
	
	private void OnPurchaseFailed()
	{
		UtUtilities.ShowExclusiveLoadingGear(false);
		SetState( KAUIState.INTERACTIVE );
	}
	
	private void OnPurchaseCancelled()
	{
		UtUtilities.ShowExclusiveLoadingGear(false);
		SetState( KAUIState.INTERACTIVE );
	}
	
	private void billingSupportedEvent( bool isSupported )
	{
		UtDebug.Log("@@@@@@@@@@@@@@@@@@@@ Billing is supported "+isSupported);
		mIsBillingSupported = isSupported;
		
		UtUtilities.ShowExclusiveLoadingGear(false);
		SetState( KAUIState.INTERACTIVE );
	}

    /// <summary>
    /// Restores the purchase from the first receipt that matches the first product id.
    /// </summary>
    private void OnBillingRestore(List<KAStoreTransaction> receipts)
    {
        UtUtilities.ShowExclusiveLoadingGear(false);
        foreach (KAStoreTransaction lTransaction in receipts)
        {
            if (lTransaction._ProductIdentifier == IAPManager.pInstance.pIAPStrings[0])
            {
                OnPurchaseSuccessful(lTransaction);
                break;
            }
        }
    }
	
	private void OnProductListRequestFailed(string error)
	{
		UtUtilities.ShowExclusiveLoadingGear(false);
		SetState( KAUIState.INTERACTIVE );
	}
	
	private void OnProductListReceived(List<KAIAPStoreInfo> inProductList)
	{
		
		UtUtilities.ShowExclusiveLoadingGear(false);
		SetState( KAUIState.INTERACTIVE );
	}

    private bool IsBackBtnEnabled()
    {
        // Back is refused while a level or additive level is loading or a loading gear or screen
        // shows. It is also refused while this UI is disabled, inactive, hidden or
        // non-interactive, or any exclusive UI is open.
        bool lEnabled = true;
        if (Application.isLoadingLevel)
            lEnabled = false;
        else if (UtUtilities.IsLoadingGearVisible())
            lEnabled = false;
        else if (RsResourceManager.pLevelLoading == true)
            lEnabled = false;
        else if (!enabled)
            lEnabled = false;
        else if (gameObject != null && gameObject.active == false)
            lEnabled = false;
        else if (GetVisibility() == false)
            lEnabled = false;
        else if (GetState() == KAUIState.NOT_INTERACTIVE)
            lEnabled = false;
        else if (KAUI._GlobalExclusiveUI != null)
            lEnabled = false;
        else if (RsResourceManager.pLevelLoadingScreen != null)
            lEnabled = false;
        else if (RsResourceManager.pLevelAdditiveLoading != null)
            lEnabled = false;
        return (lEnabled);
    }
    
    /// <summary>
    /// Shows the read ad at most once per scene; OnTutEnd sets the same flag.
    /// </summary>
    void ShowAd()
    {
        if (!mIsAdShownAtLaunch)
        {
            mIsAdShownAtLaunch = true;
            AdManager.pInstance.ShowAd(AdEventType.READ_AD, AdOption.ALWAYS);
        }
    }
}
