/*
 * Runs an alphabet book screen with two modes. In READ the player moves between letters with
 * arrows, flicks or letter buttons, drags decals from a side menu onto the page, and can save a
 * screenshot into one of ten numbered slots. In LEARN a random letter is shown next to a shuffled
 * menu of decals of which one belongs to it; the decal dropped on the page is scored and passed to
 * the learn menu, which can lead to a result screen. Item clicks arrive through ProcessClicked,
 * touch gestures through the ITouchCallback handlers, and editor mouse drags through Update, and
 * all of them share mDragItem, mDragFingerId and mDraggingDecal. Dialogs report back by calling
 * methods of this object by name, such as OnTransitYes or OnSaveOk. The pMode setter and StartGame
 * use items that Initialize looks up, so they can only run after Initialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UiABCBook  : UiInterface, ITouchCallback
{	
	/// <summary>
	/// READ is the browse-and-decorate book; LEARN is the quiz where a decal must be matched to the
	/// shown letter.
	/// </summary>
	public enum Mode { READ, LEARN };
	
	// Public hook-up properties
	// ----------------------------------------------------
	public UiTitle _UiTitle;
	/// <summary>
	/// Decal scale at rest, and the larger scale used while the pointer hovers over a menu decal.
	/// </summary>
	public float _DecalScaleNormal = 0.5f;
	public float _DecalScaleHighLight = 0.65f;
	public float _BigLetterScale = 0.9f;
	/// <summary>
	/// Horizontal nudge added after the big letter is centred on the page.
	/// </summary>
	public float BigLetrerOffsetX = 20;
	public int _ThumbnailSize = 128;
	public ABCTutorialData[] _ReadTutorial;
	public ABCTutorialData[] _LearnTutorial;
	public AudioClip _CorrectAnswerSFX;
	public AudioClip _WrongAnswerSFX;
	public AudioClip _AchievementVO1;
	public AudioClip _AchievementVO2;
	public AudioClip _SavedPromptVO;
	public AudioClip _GoToReadMode;
	public AudioClip _GoToLearnMode;
	/// <summary>
	/// Menu size in LEARN, counting the correct decal. With 5, PopulateMenu asks RandomSequence for
	/// 4 other letters and then adds 1 decal of the current letter.
	/// </summary>
	public int _NumAnswerOptions = 5;
	public UiResultScreen _UiResultScreen;
	// ----------------------------------------------------
	
	// Private attributes
	// ----------------------------------------------------
	private UiInterface			mToolBarUi;
	/// <summary>
	/// Backing field; assign through pMode so that button visibility and idle voice follow the
	/// mode.
	/// </summary>
	private UiABCBook.Mode 		mMode;
	private UiLearnMenu 		mLearnMenu;
	/// <summary>
	/// mFlick is set by OnFlick and cleared in LateUpdate, so it lasts one frame. While it is set
	/// the hover handlers leave decal scales alone.
	/// </summary>
	private bool 				mFlick;
	/// <summary>
	/// Frame of the last flick or drop; ProcessClicked ignores any click that arrives in that same
	/// frame, so one gesture does not also count as a button press.
	/// </summary>
	private int 				mFlickFrameCount;
	private GameObject			mUiGenericDB;
	private bool				mDraggingDecal;
	/// <summary>
	/// Indexed by letter position, 0 for A. Arrow and flick navigation are clamped to NUM_LETTERS,
	/// so READ mode relies on at least 26 entries.
	/// </summary>
	public LetterData[] _LetterData;
	public AudioClip[] _DecalClickSounds;
	public AudioClip[] _DecalRollOverSounds;
	private UiItem		mBigLetterItem;
	private UiItem 		mBtnAllLetters;
	private UiItem 		mBkgLearnAnswer; 
	private UiItem 		mBkgDecalSelection;
	private UiItem 		mBkgLearnModeAnswer;
	private int			mCurrentLetterIndex;
	[System.NonSerialized]
	public MenuABCDecal mABCMenu;
	private UiItem		mPrevLetterButton;
	private UiItem		mNextLetterButton;
	private UiItem		mBackButton;
	private UiItem		mHelpButton;
	private UiItem		mPoemButton;
	private UiItem		mSongButton;
	private UiItem		mBtnLearn;
	private UiItem		mBtnRead;
	private UiItem		mBtnAlbum;
	private UiItem		mBtnSave;
	private UiItem		mTxtLearnMode;
	/// <summary>
	/// The decal following the pointer, or null when nothing is being dragged. While dragged it is
	/// held by the toolbar UI rather than the page.
	/// </summary>
	private UiItem		mDragItem;
	/// <summary>
	/// Decals placed on the page for the current letter; SetCurrentLetter detaches them all from
	/// their parent and empties the list.
	/// </summary>
	private List<UiItem> mDroppedDecalsList = new List<UiItem>(); 
	/// <summary>
	/// Set on pick-up so the editor path in Update skips one frame before it checks for mouse-up.
	/// </summary>
	private bool		mPickedUpItemThisFrame;
	/// <summary>
	/// Sound played for the decal. In READ it is played on drop. In LEARN it is the correct decal's
	/// sound, played after a wrong answer.
	/// </summary>
	private AudioClip	mDragItemSound;
	/// <summary>
	/// Alternates the big-letter click between the pronunciation clip and the letter's VO clip.
	/// </summary>
	private bool		mbPlayPronunciationSound = true;
	private CoIdleManager mIdleMgr;
	/// <summary>
	/// Menu decals in menu order; in LEARN its shuffled order defines mCorrectAnswerIndex.
	/// </summary>
	private List<UiItem>	mDragItemLst;
	
	/// <summary>
	/// Page area in layout units, used only to centre the big letter.
	/// </summary>
	private Rect 		mPageRect = new Rect(158,46,480,306);
	/// <summary>
	/// Page area in screen pixels with a top-left origin, filled in Initialize; drops and flicks
	/// are hit-tested against it.
	/// </summary>
	private Rect 		mPageRectDraw = new Rect();
	
	/// <summary>
	/// Finger that owns the current drag; -1 means none.
	/// </summary>
	private int 		mDragFingerId = -1;
	/// <summary>
	/// Position of the correct decal in mDragItemLst after the shuffle.
	/// </summary>
	private int			mCorrectAnswerIndex = -1;
		
	private const int 	NUM_LETTERS = 26;
	private const int 	BIG_LETTER_POS_Y = 100;
	private const int 	DECAL_MENU_POS_X = 13;
	private const int 	DECAL_MENU_START_Y = 10;
	private const int 	DECAL_MENU_Y_SPACING = 97;
		
	public static string FullImageName 	= "ScreenShot";
	public static string ThumbnailName 	= "Thumbnail";

	/// <summary>
	/// Setting the mode shows each control only in the mode it belongs to, restarts the learn menu
	/// every time LEARN is set, and replaces the idle voice with the first clip of that mode's
	/// tutorial.
	/// </summary>
	public Mode pMode
	{
		get { return mMode; }
		set
		{
			mMode = value;
			
			mBtnLearn.SetVisibility(mMode == Mode.LEARN ? false : true);
			mBtnRead.SetVisibility(mMode == Mode.READ ? false : true);
			
			mBtnSave.SetVisibility(mMode == Mode.READ ? true : false);
			mPoemButton.SetVisibility(mMode == Mode.READ ? true : false);
			mSongButton.SetVisibility(mMode == Mode.READ ? true : false);
			
			mPrevLetterButton.SetVisibility(mMode == Mode.READ ? true : false);
			mNextLetterButton.SetVisibility(mMode == Mode.READ ? true : false);
			
			mBtnAllLetters.SetVisibility(mMode == Mode.READ ? true : false);
			mBkgLearnAnswer.SetVisibility(mMode == Mode.LEARN ? true : false);
			mTxtLearnMode.SetVisibility(mMode == Mode.LEARN ? true : false);
			
			mLearnMenu.SetVisibility(mMode == Mode.LEARN ? true : false);
			
			// If learn mode, restart the menu
			if(mMode == Mode.LEARN)
				mLearnMenu.Restart();
			
			// Update Idle VO
			SetIdleVO((mMode == Mode.READ) ? _ReadTutorial : _LearnTutorial);
		}
	}
	
	/// <summary>
	/// Replaces the idle manager's clip list with exactly one clip, the first tutorial entry's _VO;
	/// an empty tutorial array throws IndexOutOfRangeException.
	/// </summary>
	public void SetIdleVO(ABCTutorialData[] inTutorial)
	{
		mIdleMgr._VOs = new AudioClip[1];
		mIdleMgr._VOs[0] = inTutorial[0]._VO;
	}
	
	public override void Initialize()
	{
		base.Initialize();
		
		SetVisibility(false);
		
		// GameObject.Find returns null when no object has that name, and the GetComponent call
		// that follows then throws.
		mToolBarUi = GameObject.Find("PfUiXsAppButtons").GetComponent("UiXsAppButtons") as UiInterface;
							
		mLearnMenu = GetComponent(typeof(UiLearnMenu)) as UiLearnMenu;
		mToolBarUi.SetVisibility(false);
		
		Texture bigLetterTexture = _LetterData[mCurrentLetterIndex]._Texture;
		mBigLetterItem = AddButton(bigLetterTexture, 200, BIG_LETTER_POS_Y, 50);
		mBigLetterItem.SetName("BigLetterItem");
		mBigLetterItem.SetScale(_BigLetterScale, _BigLetterScale);
		
		// Centring example: a 200-pixel-wide texture at scale 0.9 gives a half width of 90, so x =
		// 158 + (240 - 90) + 20 = 328.
		float bigLetterWidth = (bigLetterTexture.width *_BigLetterScale) / 2;
		mBigLetterItem.SetPosition(mPageRect.x + ((mPageRect.width/2) - bigLetterWidth) + BigLetrerOffsetX, BIG_LETTER_POS_Y);
		
		mPrevLetterButton 	= FindItem("BtnABCArrowLeft");
		mNextLetterButton 	= FindItem("BtnABCArrowRight");
		mPoemButton 		= FindItem("BtnABCPoem");
		mSongButton 		= FindItem("BtnABCSong");
		mBtnLearn 			= FindItem("BtnLearn");
		mBtnRead 			= FindItem("BtnRead");
		mBtnAlbum 			= FindItem("BtnAlbum");
		mBtnSave 			= FindItem("BtnSave");
		mTxtLearnMode 		= FindItem("TxtLearnMode");
		mBtnAllLetters		= FindItem("BtnAllLetters");
		mBkgLearnAnswer 	= FindItem("BkgLearnAnswer");
		
		mBkgDecalSelection = FindItem("BkgDecalSelection");
		mBkgDecalSelection.SetVisibility(false);
		
		mBkgLearnModeAnswer = FindItem("BkgLearnModeAnswer");
		mBkgLearnModeAnswer.SetVisibility(false);
		
		mPrevLetterButton.SetVisibility(false);
		SetInteractive(false);
		mPoemButton.SetVisibility(false);
		mSongButton.SetVisibility(false);
		
		// Screen fractions of the page; on a 1024x768 screen this gives x 184.32, y 42.24, width
		// 686.08 and height 460.8.
		mPageRectDraw.x = Screen.width * 0.18f;
		mPageRectDraw.y = Screen.height * 0.055f;
		mPageRectDraw.width = Screen.width * 0.67f;
		mPageRectDraw.height = Screen.height * 0.60f;
		
		mIdleMgr = gameObject.GetComponent("CoIdleManager") as CoIdleManager;
	}
	
	public override void Start()
	{
		base.Start();
		
		// Registers for flick, drag and tap gestures only; the other handlers below get no touch
		// types from this call.
		TouchManager.AddListener(this as ITouchCallback, TouchType.FLICK | TouchType.DRAG | TouchType.TAP);
		
		SnChannel.SetVolumeForPool(0.2f, "SFX_Pool");
		
		// Opens in READ mode, and ShowBook then calls StartGame.
		ShowBook(true, true);
		
		RsResourceManager.DestroyLoadScreen();
	}
	
	/// <summary>
	/// Looks up Back and Help on the toolbar, picks the first letter, and starts the tutorial when
	/// PlayerPrefs has no "ReadTutorialDone" or "LearnTutorialDone" key for the current mode.
	/// SetCurrentLetter runs before the idles and tutorial start.
	/// </summary>
	public void StartGame()
	{
		mBackButton	= mToolBarUi.FindItem("XsBtnBack");
		mHelpButton = mToolBarUi.FindItem("XsBtnHelp");
		mHelpButton.SetVisibility(false);
		
		SetVisibility(true);
		mToolBarUi.SetVisibility(true);
		
		mDragItemLst = new List<UiItem>();
		SetInteractive(true);
		
		mHelpButton.SetVisibility(true);
		
		// Setup Initial State
		if( mMode == Mode.READ ){
			SetCurrentLetter(0);	// letter A
		}
		else
		{
			// Random.Range with int arguments excludes the upper bound, so any index in
			// _LetterData can be chosen.
			SetCurrentLetter(UnityEngine.Random.Range(0, _LetterData.Length));
		}
		
		// Stop all existing touches
		Input.ResetInputAxes();
		
		mIdleMgr.StartIdles();
		
		if( !PlayerPrefs.HasKey(((pMode.Equals(Mode.READ)) ? "Read" : "Learn") +"TutorialDone")) {
			
			// Start the Tutorial view.
			if( ABCTutorial.pInstance != null )
				ABCTutorial.pInstance.StartTutorialMode( pMode.Equals(Mode.READ) ? _ReadTutorial : _LearnTutorial, true );
		}
		
	}
		
	
	/// <summary>
	/// The editor branch moves the drag item with the mouse, flipping y because Input.mousePosition
	/// starts at the bottom-left while UI positions start at the top-left.
	/// </summary>
	public override void Update()
	{
		base.Update();
		
		if( Application.isEditor && mDragItem != null)
		{
			mDragItem.SetToScreenPosition(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			
			if (mPickedUpItemThisFrame)
			{
				mPickedUpItemThisFrame = false;
			}
			else
			{
				if (Input.GetMouseButtonUp(0))
				{
					Vector2 mousePos 	= new Vector2(Input.mousePosition.x,Screen.height - Input.mousePosition.y);
					if(mPageRectDraw.Contains(mousePos))
						DropItem();
					else
						DestroyDragItem();
				}
			}
		}
		
		// Keeps the selection background under a page decal that is being moved in READ mode.
		if(mDragItem != null && mDraggingDecal && mMode == Mode.READ)
			mBkgDecalSelection.SetPosition(mDragItem.GetPosition().x, mDragItem.GetPosition().y);
			
	}
	
	// Late Update is executed after Update and 
	//	all methoeds receiving call backs from TouchManager
	public void LateUpdate()
	{
		mFlick = false;
	}
	
	/// <summary>
	/// The first check that matches wins. Buttons are matched by name, by reference, or by the name
	/// prefixes "BtnABCLetter", "DecalItem" and "Dropped".
	/// </summary>
	public override void ProcessClicked(UiItem item)
	{
		if(mFlickFrameCount == Time.frameCount)
			return;
		
		mIdleMgr.ResetIdles();
		
		base.ProcessClicked(item);
		
		string btnName = item.GetName();
		if( btnName == "BtnABCArrowLeft")
		{
			// Clamped at A; SetCurrentLetter also hides the left arrow there.
			int nextIndex = mCurrentLetterIndex - 1;
			if(nextIndex<0) nextIndex = 0;
			SetCurrentLetter(nextIndex);
		}
		else if( btnName == "BtnABCArrowRight")
		{
			int nextIndex = mCurrentLetterIndex + 1;
			if(nextIndex>=NUM_LETTERS) nextIndex = (NUM_LETTERS-1);
			SetCurrentLetter(nextIndex);
		}
		else if( btnName == "BtnABCPoem")
			SnChannel.Play(_LetterData[mCurrentLetterIndex]._PoemSnd, "VO_Pool", true); 
		else if( btnName == "BtnABCSong")
			SnChannel.Play(_LetterData[mCurrentLetterIndex]._SongSnd, "VO_Pool", true); 
		else if( btnName == "BigLetterItem")
		{
			// The first click after a letter change plays the pronunciation, the next plays the
			// VO, and so on alternately.
			if(mbPlayPronunciationSound)
				SnChannel.Play(_LetterData[mCurrentLetterIndex]._PronunciationSnd, "VO_Pool", true);
			else 
				SnChannel.Play(_LetterData[mCurrentLetterIndex]._VOSnd, "VO_Pool", true);
			
			mbPlayPronunciationSound = !mbPlayPronunciationSound;
		}
		else if( btnName == "XsBtnBack" )
		{
			ABCTutorial.pInstance.pEndTutorial = true;
			ABCTutorial.pInstance.Stop();
			QuitGame();
		}
		else if( btnName == "XsBtnHelp" )
		{
			ABCTutorial.pInstance.Stop();
			if( ABCTutorial.pInstance != null )
				ABCTutorial.pInstance.StartTutorialMode( pMode.Equals(Mode.READ) ? _ReadTutorial : _LearnTutorial, false );
		}
		else if( item.Equals(mBtnLearn) )
		{
			// Only asks for confirmation; the mode changes in OnTransitYes.
			SnChannel.StopPool("VO_Pool");
			ABCTutorial.pInstance.pEndTutorial = true;
			ShowTransitScreen();
		}	
		else if( item.Equals(mBtnRead) )
		{
			ShowTransitScreen();
		}
		else if( item.Equals(mBtnSave) )
		{
			SnChannel.StopPool("VO_Pool");
			
			// The arrows are hidden before the coroutine waits for end of frame, so they are not
			// in the capture; CreateSaveData shows them again.
			mPrevLetterButton.SetVisibility(false);
			mNextLetterButton.SetVisibility(false);
						
			if(!Application.isEditor)
				Orientation.pInstance._LandscapeOnly = false;
			
			StartCoroutine("CreateSaveData");
		}
		else if( btnName.Length >= 12 && btnName.Substring(0,12) == "BtnABCLetter"
			&& mDragItem == null && UiInterface.mClickProcessedFrame != Time.frameCount)
		{
			// The thirteenth character names the letter. For "BtnABCLetterC", 'C' is 67, and 67 -
			// 65 = 2.
			int nextIndex = Convert.ToInt32(btnName[12]) - 65 /* ASCII for A */;
			SetCurrentLetter(nextIndex);
		}
		else if( item.GetName().Length >= 9 && item.GetName().Substring(0,9) == "DecalItem" && UnityEngine.Application.isEditor && !ABCTutorial.pInstance.enabled)
		{
			// Click pick-up from the menu happens only in the editor; on a device, menu decals are
			// picked up in OnDragStart.
			PickUpDecalFromMenu(item);
		}
		else if( item.GetName().Length >= 7 && item.GetName().Substring(0,7) == "Dropped")
		{
			// A click on a page decal picks it up. A second click drops it if the pointer is
			// inside the page, or discards it otherwise. The frame is recorded so the same click
			// is not handled twice.
			if(!mDraggingDecal)
			{
				PickUpDecalFromPage(item);
			}
			else
			{
				mFlickFrameCount = Time.frameCount;
				Vector2 mousePos 	= new Vector2(Input.mousePosition.x,Screen.height - Input.mousePosition.y);
				if(mPageRectDraw.Contains(mousePos))
					DropItem();
				else
					DestroyDragItem();
			}
		}
		// Album has been selected
		else if( item.Equals(mBtnAlbum) )
		{
			ABCTutorial.pInstance.pEndTutorial = true;
			SnChannel.StopPool("VO_Pool");
			ABCTutorial.pInstance.Stop();
			SetVisibility(false);
			RsResourceManager.LoadLevel("Gallery", true);
		}
		
		else if( item == mBkgDecalSelection)
		{
			// Clicking the selection background toggles dragging mode and its highlight together.
			mDraggingDecal = !mDraggingDecal;
			mBkgDecalSelection.SetVisibility(mDraggingDecal);
		}
	}
	
	/// <summary>
	/// Opens a yes/no dialog whose text comes from the menu of the mode being entered. While
	/// mUiGenericDB is set, every touch handler returns at once. Back and Help stay disabled until
	/// OnTransitYes or OnTransitNo runs.
	/// </summary>
	public void ShowTransitScreen()
	{
		SnChannel.StopPool("VO_Pool");
		
		mIdleMgr.StopIdles();
		ABCTutorial.pInstance.Stop();
		
		// Instantiate an Gen DB Ctrl object.
		mUiGenericDB = Instantiate( RsResourceManager.LoadAssetFromResources("PfUiGenericDB") as GameObject ) as GameObject;
		KAUiGenericDB uiGenDlgCtlr = mUiGenericDB.GetComponent<KAUiGenericDB>();
			
		// Set the dialog's msg instruction handler, this GameObj can then receive callbacks from the GenDB Ctrl object
		uiGenDlgCtlr._MessageObject = this.gameObject;
		uiGenDlgCtlr._YesMessage = "OnTransitYes";
		uiGenDlgCtlr._NoMessage  = "OnTransitNo";
			
		uiGenDlgCtlr.SetButtonVisibility(true, true, false, false);
		string message = (mMode == Mode.READ ? mLearnMenu._LearnModeTransitMessage : mABCMenu._ReadModeTransitMessage);
		uiGenDlgCtlr.SetText(message, false);
		
		if(mMode == Mode.READ)
			SnChannel.Play(_GoToLearnMode, "VO_Pool", true);
		else if(mMode == Mode.LEARN)
			SnChannel.Play(_GoToReadMode, "VO_Pool", true);
		
		KAUI.SetExclusive(uiGenDlgCtlr, new Color(1.0f, 1.0f, 1.0f, 0.5f)); 
		
		mBackButton.SetDisabled(true);
		mHelpButton.SetDisabled(true);
	}
	
	public void OnAlbumExit()
	{
		// Enables this component again so the touch handlers respond.
		enabled = true;
		
		if(mMode == Mode.LEARN)
			mLearnMenu.ShowQuestionIndicators(true);
		
		mBackButton.SetVisibility(true);
		mHelpButton.SetVisibility(true);
		
		mIdleMgr.StartIdles();
	}
	
	public override void ProcessHoverExit(UiItem item)
	{
		base.ProcessHoverExit(item);
		string btnName = item.GetName();
		// Restores a menu decal's scale on hover exit, except in the frame of a flick.
		if(!mFlick && btnName.Length >= 9 && btnName.Substring(0,9) == "DecalItem")
			item.SetScale(_DecalScaleNormal, _DecalScaleNormal);
	}
	
	public override void ProcessHoverEnter(UiItem item)
	{
		base.ProcessHoverEnter(item);
		string btnName = item.GetName();
		if(!mFlick && btnName.Length >= 9 && btnName.Substring(0,9) == "DecalItem")
		{
			item.SetScale(_DecalScaleHighLight, _DecalScaleHighLight);
			
			// Play the sound according to the name of the decal item
			if( pMode == Mode.LEARN)
			{ 
				AudioClip audClip = null; 
			    // LEARN names have the form "DecalItem<name>_<letter index>" from PopulateMenu.
			    // Removing the 9-character prefix from the first part gives the name, and the
			    // second part selects the letter. The first of that letter's decal sounds whose
			    // clip name contains the name is played.
			    string[] partString = item.GetName().Split('_');
				if(partString.Length > 1)
				{
					string fPartString = partString[0].Substring( 9, partString[0].Length - 9 );
					int index = int.Parse( partString[1] );
					for(int i=0; i<_LetterData[index]._DecalSounds.Length; i++)
					{
						if( _LetterData != null && _LetterData[index]._DecalSounds != null
							&& _LetterData[index]._DecalSounds[i] != null
							&& (string.IsNullOrEmpty(_LetterData[index]._DecalSounds[i].name) == false)
							&& _LetterData[index]._DecalSounds[i].name.Contains(fPartString)) {	
							audClip = _LetterData[index]._DecalSounds[i];
							break;
						} 
					}
					if( audClip != null )
						SnChannel.Play( audClip, "VO_Pool", true );				
				}			
			}
		}
	}

	/// <summary>
	/// Clears the page, sets the letter texture and re-centres it, updates the arrows in READ,
	/// rebuilds the menu, then plays the letter VO only once that mode's tutorial key exists.
	/// </summary>
	private void SetCurrentLetter(int index)
	{
		if(mDroppedDecalsList.Count > 0)
		{
			foreach(UiItem dItem in mDroppedDecalsList)
			{
				// Dropped decals belong to mBtnAllLetters in READ and to mBkgLearnAnswer in LEARN,
				// so the parent is chosen by the current mode.
				if(mMode == Mode.READ)
					mBtnAllLetters.RemoveChildItem(dItem);
				else 
					mBkgLearnAnswer.RemoveChildItem(dItem);
			}
			
			mDroppedDecalsList.Clear();
		}
		
		mCurrentLetterIndex = index;
		Texture bigLetterTexture = _LetterData[mCurrentLetterIndex]._Texture;
		
		mBigLetterItem.SetTexture(bigLetterTexture);
		
		float bigLetterWidth = (bigLetterTexture.width *_BigLetterScale) / 2;
		mBigLetterItem.SetPosition(mPageRect.x + ((mPageRect.width/2) - bigLetterWidth) + BigLetrerOffsetX, BIG_LETTER_POS_Y);
		
		if(mMode == Mode.READ)
		{
			mPrevLetterButton.SetVisibility( (mCurrentLetterIndex==0) ? false : true );
			mNextLetterButton.SetVisibility( (mCurrentLetterIndex==NUM_LETTERS-1) ? false : true );
		}
		
		PopulateMenu();
		
		
		if(PlayerPrefs.HasKey(((pMode.Equals(Mode.READ)) ? "Read" : "Learn") +"TutorialDone"))
			SnChannel.Play(_LetterData[mCurrentLetterIndex]._VOSnd, "VO_Pool", true);
		mbPlayPronunciationSound = true;
	}
	
	/// <summary>
	/// In READ the menu lists every decal of the current letter in order. In LEARN it lists one
	/// random decal per other letter plus one of the current letter, and then shuffles them.
	/// </summary>
	public void PopulateMenu()
	{
		mABCMenu.ClearItems();
		
		if(mDragItemLst == null)
			mDragItemLst = new List<UiItem>();
			
		mDragItemLst.Clear();
		
		// Read Mode
		if(mMode == Mode.READ)
		{
			for(int i=0; i < _LetterData[mCurrentLetterIndex]._DecalTextures.Length; i++)
			{
				UiItem decalItem = mABCMenu.AddButton(_LetterData[mCurrentLetterIndex]._DecalTextures[i], 0, 0, DECAL_MENU_START_Y);
				decalItem.SetScale(_DecalScaleNormal, _DecalScaleNormal);
				decalItem.SetName("DecalItem"+decalItem.GetName());
				
				mDragItemLst.Add(decalItem);
			}
		}
		// Learn Mode
		else
		{
			List<int> randIndex	= RandomSequence.Range(0, _LetterData.Length, _NumAnswerOptions-1, mCurrentLetterIndex);

			foreach(int ri in randIndex)
			{
				// An index equal to the current letter is skipped, so the menu holds at most
				// _NumAnswerOptions decals.
				if(ri == mCurrentLetterIndex)
					continue;
				
				int decalIndex = UnityEngine.Random.Range(0, _LetterData[ri]._DecalTextures.Length);
				
				UiItem decalItem = new UiItem(_LetterData[ri]._DecalTextures[decalIndex], 0, 0, DECAL_MENU_START_Y);
				decalItem.SetName("DecalItem"+decalItem.GetName()+"_"+ri);
				decalItem.SetScale(_DecalScaleNormal, _DecalScaleNormal);
				
				mDragItemLst.Add(decalItem);
			}
			
			int itemToAdd 		 = UnityEngine.Random.Range(0, _LetterData[mCurrentLetterIndex]._DecalTextures.Length);
			UiItem itemToAddItem = new UiItem(_LetterData[mCurrentLetterIndex]._DecalTextures[itemToAdd], 0, 0, DECAL_MENU_START_Y);
			itemToAddItem.SetScale(_DecalScaleNormal, _DecalScaleNormal);
			
			// _DecalSounds is read at the same index as _DecalTextures, so the two arrays are
			// parallel.
			mDragItemSound = _LetterData[mCurrentLetterIndex]._DecalSounds[itemToAdd];
			itemToAddItem.SetName("DecalItem"+itemToAddItem.GetName()+"_"+mCurrentLetterIndex);
			
			mDragItemLst.Add(itemToAddItem);
			
			UtUtilities.Shuffle<UiItem>(ref mDragItemLst);
			
			// Counts the items before the correct one; if it was shuffled into third place, the
			// index is 2.
			mCorrectAnswerIndex = 0;
			foreach(UiItem item in mDragItemLst)
			{
				if(item == itemToAddItem)
					break;
				
				mCorrectAnswerIndex++;
			}
			
			foreach(UiItem item in mDragItemLst)
			{
				mABCMenu.AddButton(item);
			}
		}
	}
	
	/// <summary>
	/// Creates a copy at the pointer, offset by the texture size, named "Dropped" plus the menu
	/// item name, and hands it to the toolbar UI. In READ it picks the sound at the menu item's
	/// index. The rest of the screen is made non-interactive until the drop or discard.
	/// </summary>
	private void PickUpDecalFromMenu(UiItem item)
	{
		if(!ABCTutorial.pInstance.enabled)
		{
			float mLocationX = Input.mousePosition.x - item.GetTexture().width;
			float mLocationY = Screen.height - Input.mousePosition.y - item.GetTexture().height;
			
			mDragItem = AddButton( item.GetTexture(), (int)mLocationX, (int)mLocationY, 0);
			mDragItem.SetName("Dropped" + item.GetName());
			mDragItem.SetCenterReg( true );
			mDragItem.SetInteractive(false);
			mDragItem.SetScale(_DecalScaleNormal, _DecalScaleNormal);
			
			RemoveItem(mDragItem);
			mToolBarUi.InsertItemAt(mDragItem, mToolBarUi.GetNumItems());
			
			mPickedUpItemThisFrame = true;
			
			// Play a random sound for the clicked object..
			int rand = UnityEngine.Random.Range(0, _DecalClickSounds.Length);
			SnChannel.Play(_DecalClickSounds[rand], "SFX_Pool", true);
			
			if(mMode == Mode.READ)
				mDragItemSound = _LetterData[mCurrentLetterIndex]._DecalSounds[mABCMenu.FindItemIndex(item)];
			
			SetBackgroundInterfaceInteractivity(false);
		}
	}
	/// <summary>
	/// Lifts a decal already on the page; nothing happens if another decal is in hand.
	/// </summary>
	private void PickUpDecalFromPage(UiItem item)
	{
		if(mDragItem != null)
			return;
			
		mDraggingDecal = true;
		mDragItem = item;
		mDragItem.SetCenterReg( true );
		mDragItem.SetInteractive(true);
		mBtnAllLetters.RemoveChildItem(mDragItem);
		mToolBarUi.InsertItemAt(mDragItem, mToolBarUi.GetNumItems());
		
		mPickedUpItemThisFrame = true;
		
		SetBackgroundInterfaceInteractivity(false);
		
		mBkgDecalSelection.SetVisibility(true);
	}
	
	/// <summary>
	/// In READ the decal becomes a child of mBtnAllLetters and its sound plays. In LEARN it becomes
	/// a child of mBkgLearnAnswer, is scored, input is locked, and the learn menu decides whether
	/// the result screen follows.
	/// </summary>
	private void DropItem()
	{
		if(mDragItem == null)
			return;
		
		mDraggingDecal = false;
		mBkgDecalSelection.SetVisibility(false);
		
		if(mMode == Mode.READ)
		{
			mDragItem.SetInteractive(true);
			mToolBarUi.RemoveItem( mDragItem );
			int groupIndex = FindItemIndex(mBtnAllLetters);
			mBtnAllLetters.InsertChildItemAt( mDragItem, groupIndex );
			mDragItem.SetCenterReg( true );
			
			mDroppedDecalsList.Add(mDragItem);
			mDragItem = null;
			
			if(mDragItemSound != null)
				SnChannel.Play(mDragItemSound, "VO_Pool", true);
				
			mDragItemSound = null;
			
			SetBackgroundInterfaceInteractivity(true);
		}
		// If in learn mode, check if the right answer has been selected
		else
		{
			int answerOptionIndex = 0;
			// The first menu item whose name is contained in the dragged "Dropped..." name gives
			// the chosen position, which is then compared with mCorrectAnswerIndex.
			foreach(UiItem item in mDragItemLst)
			{
				if(mDragItem.GetName().Contains(item.GetName()))
					break;
				answerOptionIndex++;
			}
			
			mDragItem.SetInteractive(true);
			mToolBarUi.RemoveItem( mDragItem );
			mBkgLearnAnswer.InsertChildItemAt( mDragItem, mBkgLearnAnswer.GetNumChildren() );
			mDragItem.SetCenterReg( true );
			
			mDroppedDecalsList.Add(mDragItem);
			
			SetBackgroundInterfaceInteractivity(true);
			
			bool isCorrectAnswer = (mCorrectAnswerIndex == answerOptionIndex);
			
			if(!isCorrectAnswer)
			{
				mLearnMenu.pAniCorrectAnswer.SetVisibility(true);
				// Flashes the marker on the correct menu row. With a row height of 97 and correct
				// index 2, y = 97*2 + 10 + 40 = 244.
				mLearnMenu.pAniCorrectAnswer.SetPosition(mABCMenu._ItemRect.x + DECAL_MENU_POS_X, ((mABCMenu._ItemRect.height * mCorrectAnswerIndex) + DECAL_MENU_START_Y) + 40);
				mLearnMenu.pAniCorrectAnswer.Play("Flash", -1, 0.25f);
				
				SnChannel.Play(_WrongAnswerSFX, "SFX_Pool", true);
			}
			else
			{
				mLearnMenu.pAniCorrectAnswer.SetVisibility(false);
				mBkgLearnModeAnswer.SetVisibility(true);
				mBkgLearnModeAnswer.SetPosition(mDragItem.GetPosition().x, mDragItem.GetPosition().y);
				
				SnChannel.Play(_CorrectAnswerSFX, "SFX_Pool", true, this.gameObject);
			}
			
			if(!isCorrectAnswer)
				Invoke("PlayDecalSound", 1.0f);
			
			mDragItem = null;
			DestroyDragItem();

			// Disable further interaction
			mBackButton.SetInteractive(false);
			mHelpButton.SetInteractive(false);
			SetInteractive(false);
			
			// ShowResultScreen runs after the learn menu's hold time only when OnAnswer returns
			// true.
			if(mLearnMenu.OnAnswer(isCorrectAnswer))
			{
				Invoke("ShowResultScreen", mLearnMenu._HoldTime);
			}
		}
	}
	
	private void PlayDecalSound()
	{
		SnChannel.Play(mDragItemSound, "VO_Pool", true, this.gameObject);
		mDragItemSound = null;
	}
	
	/// <summary>
	/// Hides both answer markers, unlocks input that DropItem locked, and picks a new random
	/// letter.
	/// </summary>
	private void ShowNextQuestion()
	{
		mBkgLearnModeAnswer.SetVisibility(false);
		
		mLearnMenu.pAniCorrectAnswer.SetVisibility(false);
		
		mBackButton.SetInteractive(true);
		mHelpButton.SetInteractive(true);
		SetInteractive(true);
		
		SetCurrentLetter(UnityEngine.Random.Range(0, _LetterData.Length));
	}
	
	/// <summary>
	/// Discards the drag item and restores background input. In LEARN mDragItemSound is kept, since
	/// it belongs to the question rather than the dragged decal.
	/// </summary>
	private void DestroyDragItem()
	{
		if(mDragItem == null)
			return;
			
		mDraggingDecal = false;
		mBkgDecalSelection.SetVisibility(false);
			
		if(mDragItem.GetName().Contains("Dropped"))
		{
			// A destroyed decal leaves the list and is never added to it.
			if( mDragItemLst.Contains(mDragItem) )
				mDragItemLst.Remove(mDragItem);
		}
		
		mToolBarUi.RemoveItem( mDragItem );
		mDroppedDecalsList.Remove(mDragItem);
				
		mDragItem = null;
		
		if(mMode == Mode.READ)
			mDragItemSound = null;
		
		SetBackgroundInterfaceInteractivity(true);
	}
	
	/// <summary>
	/// This UI and the toolbar's Back and Help buttons are always switched together.
	/// </summary>
	private void SetBackgroundInterfaceInteractivity(bool bSetInteractive)
	{
		SetInteractive(bSetInteractive);
		mBackButton.SetInteractive(bSetInteractive);
		mHelpButton.SetInteractive(bSetInteractive);
	}
	
	private void QuitGame()
	{
		SetVisibility(false);
		
		RsResourceManager.LoadLevel("MainMenu", true);
	}
	
	// ITouchCallback Interface
	// -------------------------------------------
	public void OnFlick(int inFingerID, Vector2 inVecPosition, Vector2 inDeltaPos, int inDirection, int inMagnitude)
	{
		if( this.enabled == false || mUiGenericDB != null || ABCTutorial.pInstance.enabled )
			return;
		
		if(mDragItem != null)
			return;
	
		if(mPageRectDraw.Contains(new Vector2(inVecPosition.x, Screen.height - inVecPosition.y)))
		{	
			mFlick 				= true;
			mFlickFrameCount 	= Time.frameCount;
			
			FlickDir dir = (FlickDir)inDirection;
			
			if(dir == FlickDir.LEFT)
			{
				if(mNextLetterButton.IsVisible())
				{
					int nextIndex = mCurrentLetterIndex + 1;
					if(nextIndex>=NUM_LETTERS) nextIndex = (NUM_LETTERS-1);
					SetCurrentLetter(nextIndex);
				}
			}
			else if(dir == FlickDir.RIGHT)
			{
				if(mPrevLetterButton.IsVisible())
				{
					int nextIndex = mCurrentLetterIndex - 1;
					if(nextIndex<0) nextIndex = 0;
					SetCurrentLetter(nextIndex);
				}
			}
		}
	}
	
	/// <summary>
	/// Claims the drag for this finger even when nothing is picked up, so other fingers are ignored
	/// until this finger's OnDragEnd resets the id.
	/// </summary>
	public void OnDragStart(Vector2 inVecPosition, int inFingerID )
	{
		if( this.enabled == false || mUiGenericDB != null || ABCTutorial.pInstance.enabled)
			return;
		
		if(mDragFingerId != -1)
			return;

		// Every dropped entry is tried (PickUpDecalFromPage returns early once a drag item exists); of the menu's, the one under the finger.
		foreach(UiItem item in mDragItemLst)
		{
			if(item.GetName().Contains("Dropped"))
			{
				if(mPageRectDraw.Contains(new Vector2(inVecPosition.x, Screen.height - inVecPosition.y)))
				{
					PickUpDecalFromPage(item);
				}
			}
			else if(item.Contains(new Vector2(inVecPosition.x, Screen.height - inVecPosition.y)))
			{
				PickUpDecalFromMenu(item);
			}
		}
		
		mDragFingerId = inFingerID;
	} 
	
	/// <summary>
	/// The item follows only the finger that started the drag.
	/// </summary>
	public void OnDrag(Vector2 inNewPosition, Vector2 inOldPosition, int inFingerID)
	{
		if( this.enabled == false || mUiGenericDB != null || ABCTutorial.pInstance.enabled)
			return;
		
		// Ignore drags from different finger ids
		if(mDragFingerId != inFingerID || mDragItem == null)
			return;
		
		mDragItem.SetToScreenPosition(inNewPosition.x, Screen.height - inNewPosition.y);
	}
	
	/// <summary>
	/// Ending inside the page drops the decal; ending anywhere else discards it. The finger id is
	/// then released.
	/// </summary>
	public void OnDragEnd(Vector2 inVecPosition, int inFingerID )
	{
		if( this.enabled == false || mUiGenericDB != null || ABCTutorial.pInstance.enabled)
			return;
		
		if(mDragItem != null)
			mFlickFrameCount = Time.frameCount;
		
		// Ignore drag endings from different finger ids
		if(mDragFingerId != inFingerID)
			return;
		
		if(mPageRectDraw.Contains(new Vector2(inVecPosition.x, Screen.height - inVecPosition.y)))
			DropItem();
		else
			DestroyDragItem();
		
		mDragFingerId = -1;
	}
	
	/// <summary>
	/// These remaining callbacks apply the common guard and do nothing more.
	/// </summary>
	public void OnTap(int inFingerId, Vector2 inVecPosition)
	{
		if( this.enabled == false || mUiGenericDB != null || ABCTutorial.pInstance.enabled)
			return;
	}
	
	public void OnTouch()	{
		if( this.enabled == false || mUiGenericDB != null || ABCTutorial.pInstance.enabled)
			return;
	}
	
	public void OnFingerUp(int inFingerID, Vector2 inVecPosition)
	{
		if( this.enabled == false || mUiGenericDB != null || ABCTutorial.pInstance.enabled)
			return;
	}
	
	public void OnFingerDown(int inFingerId, Vector2 inVecPosition)
	{
		if( this.enabled == false || mUiGenericDB != null || ABCTutorial.pInstance.enabled)
			return;
	}
	
	public void OnZoom(bool inZoomIn, float inDist)	{
		if( this.enabled == false || mUiGenericDB != null || ABCTutorial.pInstance.enabled)
			return;
	}
	
	public void OnRotate(bool inRight)	{
		if( this.enabled == false || mUiGenericDB != null || ABCTutorial.pInstance.enabled)
			return;
	}
	
	public void OnGesture(string inGesture) {
		if( this.enabled == false || mUiGenericDB != null || ABCTutorial.pInstance.enabled)
			return;
	}
	// ---------------------------------------------
	
	
	
	// Saving the ABC Book
	// ---------------------------------------------
	
	public void ShowBook(bool show, bool isReadMode)
	{
		pMode = (isReadMode) ? Mode.READ : Mode.LEARN;
		enabled = show;
		SetVisibility(show);
		mToolBarUi.SetVisibility(show);
		StartGame();
	}
	
	/// <summary>
	/// OK on the result screen hides it, releases exclusive input and returns to the main menu.
	/// </summary>
	private void OnOk()
	{
		SnChannel.StopPool("VO_Pool");
		mIdleMgr.StartIdles();
		
		mBackButton.SetDisabled(false);
		mHelpButton.SetDisabled(false);
		
		if(_UiResultScreen != null)
			_UiResultScreen.SetVisibility(false);

		UiInterface.SetExclusive(null, Color.white);

		QuitGame();
	}
	
	private void OnSaveOk()
	{
		SnChannel.StopPool("VO_Pool");
		mIdleMgr.StartIdles();
		
		mBackButton.SetDisabled(false);
		mHelpButton.SetDisabled(false);
		
		Destroy(mUiGenericDB);
		mUiGenericDB = null;
		
		UiInterface.SetExclusive(null, Color.white);
	}
	
	/// <summary>
	/// The confirmed switch flips the mode, detaches page decals from mBtnAllLetters and restarts
	/// through StartGame.
	/// </summary>
	private void OnTransitYes()
	{
		SnChannel.StopPool("VO_Pool");
		mIdleMgr.StartIdles();
		
		mBackButton.SetDisabled(false);
		mHelpButton.SetDisabled(false);
		
		Destroy(mUiGenericDB);
		mUiGenericDB = null;
		
		UiInterface.SetExclusive(null, Color.white);
		
		pMode = (mMode == Mode.READ) ? Mode.LEARN : Mode.READ;
		
		foreach(UiItem dItem in mDroppedDecalsList)
			mBtnAllLetters.RemoveChildItem(dItem);
		
		StartGame();
	}
	
	/// <summary>
	/// Closes the dialog and restores Back and Help; the mode is left unchanged.
	/// </summary>
	private void OnTransitNo()
	{
		SnChannel.StopPool("VO_Pool");
		mIdleMgr.StartIdles();
		
		mBackButton.SetDisabled(false);
		mHelpButton.SetDisabled(false);
		
		Destroy(mUiGenericDB);
		mUiGenericDB = null;
		
		UiInterface.SetExclusive(null, Color.white);
	}

	string GetDocumentsPath()
	{
		return Application.persistentDataPath + "/";
	}
	
	/// <summary>
	/// Create save data. Takes the screen shot
	/// </summary>
	/// <returns>
	/// The save data.
	/// </returns>
	IEnumerator CreateSaveData()
	{
		yield return new WaitForEndOfFrame();
		
		// The album lists both books' pages under the same user names.
		string fileName 		= ABCBook.pFullImageName;
		string thumbnailName 	= ABCBook.pThumbnailName;

		bool isFull = GetSaveFileName(ref fileName, ref thumbnailName);

		if(isFull)
			Debug.LogError("All Slots are full");
		
		
		
		bool result = false;
		if(!isFull)
		{
			if(Application.isEditor)
			{
				Application.CaptureScreenshot(fileName);
				yield return new WaitForEndOfFrame();
				Application.CaptureScreenshot(thumbnailName);
				result = true;
			}
			else 
			{
				yield return null;

				fileName 		= GetDocumentsPath() + fileName;
				thumbnailName 	= GetDocumentsPath() + thumbnailName;
				Application.CaptureScreenshot(fileName);
				Application.CaptureScreenshot(thumbnailName);
				result = true;
				
			}
		}
		
		// Restores the arrows that the Save button hid, with the same rule as SetCurrentLetter.
		if(mMode == Mode.READ)
		{
			mPrevLetterButton.SetVisibility( (mCurrentLetterIndex==0) ? false : true );
			mNextLetterButton.SetVisibility( (mCurrentLetterIndex==NUM_LETTERS-1) ? false : true );
		}
		
		if(!Application.isEditor)
			Orientation.pInstance._LandscapeOnly = true;
			
		ShowSavedMessage(result);
	}

	/// <summary>
	/// Slot example: if slots 0 and 1 exist, i stops at 2. The editor returns
	/// "&lt;documents&gt;/&lt;name&gt;2.png" at once; a device returns "&lt;name&gt;2.png" and the
	/// caller adds the path.
	/// </summary>
	bool GetSaveFileName(ref string fileName, ref string thumbnailName)
	{
		int i = 0;
		// Slots 0 through 9 are tried; if all ten files exist, i ends at 10 and true means full.
		for(; i < 10; i++)
		{
			if(File.Exists(GetDocumentsPath() + fileName + i + ".png"))
				continue;
			else if(Application.isEditor)
			{
				fileName 		= GetDocumentsPath() + fileName + i + ".png";
				thumbnailName 	= GetDocumentsPath() + thumbnailName + i + ".png";
				return false;
			}
				
			break;
		}

		fileName 		= fileName + i + ".png";
		thumbnailName 	= thumbnailName + i + ".png";
		return (i >= 10);
	}
	/// <summary>
	/// Shows the saved message.
	/// </summary>
	/// <param name='success'>
	/// True if result is successful, false if open file fails
	/// </param>
	void ShowSavedMessage(bool success)
	{
		mIdleMgr.StopIdles();
		
		mBackButton.SetDisabled(true);
		mHelpButton.SetDisabled(true);
		
		string message = "The picture is saved to My Album. To see the picture tap My Album.";
		if(!success)
			message = "Failed to save the image. Please delete old Images from My Album.";
			
		// Instantiate an Gen DB Ctrl object.
		mUiGenericDB = Instantiate( RsResourceManager.LoadAssetFromResources("PfUiGenericDB") as GameObject ) as GameObject;
		KAUiGenericDB uiGenDlgCtlr = mUiGenericDB.GetComponent<KAUiGenericDB>();
		
		// Set the dialog's msg instruction handler, this GameObj can then receive callbacks from the GenDB Ctrl object
		uiGenDlgCtlr._MessageObject = this.gameObject;
		uiGenDlgCtlr._OKMessage 	= "OnSaveOk";
		
		uiGenDlgCtlr.SetButtonVisibility(false, false, true, false);
		uiGenDlgCtlr.SetText(message , false);
		
		if(_SavedPromptVO != null && success)
			SnChannel.Play(_SavedPromptVO, "VO_Pool", true);
		
		KAUI.SetExclusive(uiGenDlgCtlr, new Color(1.0f, 1.0f, 1.0f, 0.5f)); 	
	}
	
	/// <summary>
	/// Invoked by name after the last answer. It fills the result screen, whose OK calls OnOk, and
	/// chooses the first achievement voice for five or more correct answers, otherwise the second.
	/// </summary>
	private void ShowResultScreen()
	{
		mIdleMgr.StopIdles();
		
		mLearnMenu.enabled = false;
		mBkgLearnModeAnswer.SetVisibility(false);
		
		mLearnMenu.pAniCorrectAnswer.SetVisibility(false);
		
		mBackButton.SetDisabled(true);
		mHelpButton.SetDisabled(true);
		// DropItem left these non-interactive; here they become interactive again but stay
		// disabled.
		mBackButton.SetInteractive(true);
		mHelpButton.SetInteractive(true);
		
		mLearnMenu.enabled = false;
		
		if(_UiResultScreen != null)
		{
			_UiResultScreen._MessageObject = this.gameObject;
			_UiResultScreen._OKMessage = "OnOk";
			_UiResultScreen.SetMessage( mLearnMenu.GetResult() );
			_UiResultScreen.SetCaption( mLearnMenu.GetCaptionMessage() );
			
			_UiResultScreen.SetStars( mLearnMenu.pNumStarEarned );
			_UiResultScreen.SetVisibility( true );
		}
		
		AudioClip vo = ( mLearnMenu.pNumCorrectAnswers >= 5 ? _AchievementVO1 :_AchievementVO2 );
		if( vo != null )
			SnChannel.Play(vo, "VO_Pool", true);
				
		UiInterface.SetExclusive(_UiResultScreen, new Color(1.0f, 1.0f, 1.0f, 0.5f)); 
	}
	
	/// <summary>
	/// Switches READ controls and every child of mBtnAllLetters, including dropped decals.
	/// mHelpButton is checked for null because it is assigned only in StartGame.
	/// </summary>
	public void EnableABCUI(bool isInteractive)
	{
		mBtnSave.SetInteractive(isInteractive);
		mSongButton.SetInteractive(isInteractive);
		mPoemButton.SetInteractive(isInteractive);
		mBigLetterItem.SetInteractive(isInteractive);
		
		if(mHelpButton != null) 
			mHelpButton.SetInteractive(isInteractive);
		
		for(int i=0; i<mBtnAllLetters.GetNumChildren();i++)
			mBtnAllLetters.FindChildItemAt(i).SetInteractive(isInteractive);
	}
	// ---------------------------------------------
	
}
