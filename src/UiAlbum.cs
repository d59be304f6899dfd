/*
 * A paged photo album that finds saved thumbnail PNGs in the persistent data folder and lays them
 * out on copies of a template item, one slot for each entry of _PageItemPosiotions per page. The
 * user can view a picture full size or delete it after a yes/no dialog. When a background is being
 * picked, the chosen picture's path goes back through GalleryViewData instead. LoadAlbum creates
 * the slots, only the current page's textures are loaded, and they are destroyed on page change or
 * disable.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One album slot; its children must be in the fixed order image, empty icon, frame, delete button,
/// an order OnYes also uses by index.
/// </summary>
public class Page
{
	public UiItem 		_Item					= null;
	public Texture2D	_ThumbnailTexture		= null;
	public UiItem		_BtnDelete				= null;
	public UiItem		_BkgFrame				= null;
	public UiItem		_BkgImage				= null;
	public UiItem		_BkgEmpty				= null;
	public bool 		_IsShowingThumbnail 	= true;
	public string		_ThumbnailPath			= string.Empty;
	public string 		_FullImagePath			= string.Empty;
	
	private float _ThumbnailWidth				= 128.0f;
	private float _ThumbnailHeight				= 128.0f;
	private float _ImagePositionX				= 20.0f;
	private float _ImagePositionY				= 12.0f;
	
	public Page (UiItem item)
	{
		_Item = item;
		_BkgImage = _Item.FindChildItemAt(0);
		_BkgEmpty = _Item.FindChildItemAt(1);
		_BkgFrame = _Item.FindChildItemAt(2);
		_BtnDelete = _Item.FindChildItemAt(3);
		
		// The thumbnail size is the frame texture size times its scale less a margin; a 256-wide
		// frame at scale 1 gives 256 × 0.85 = 217.6 pixels.
		_ThumbnailWidth = _BkgFrame.GetTexture().width * (_BkgFrame.GetScale().x - 0.15f);
		_ThumbnailHeight = _BkgFrame.GetTexture().height * (_BkgFrame.GetScale().y - 0.12f);
		
		_BkgImage.SetVisibility(false);
	}
		
	public void Show (UiAlbum caller)
	{
		if (_IsShowingThumbnail == true)
		{
			// Going full size hides the frame and delete button while the image loads;
			// OnFullSizeTextureLoaded then fills the slot.
			caller.StartCoroutine(KAEtcetera.textureFromFileAtPath(_FullImagePath, OnFullSizeTextureLoaded, OnFullSizeTextureLoadFailed));
			_BkgFrame.SetVisibility(false);
			_BtnDelete.SetVisibility(false);
		}
		else
		{	// load the thumbnail
			// Destroys the full-size texture (if one came) before restoring the kept thumbnail.
			if (_BkgImage.GetTexture() != _ThumbnailTexture)
				Texture2D.DestroyImmediate(_BkgImage.GetTexture());
			_BkgImage.SetTexture(_ThumbnailTexture);
			_BkgImage.SetPosition(_ImagePositionX, _ImagePositionY);
			_BkgImage.SetScaleInPixels(_ThumbnailWidth, _ThumbnailHeight);
			_BkgFrame.SetVisibility(true);	
			_BtnDelete.SetVisibility(true);
		}
			
		_IsShowingThumbnail = !_IsShowingThumbnail;
	}
	
	public void OnTextureLoaded(Texture2D texture)
	{
		_BkgImage.SetTexture(texture);
		_ThumbnailTexture = texture;
		_BkgImage.SetVisibility(true);
		_BkgImage.SetScaleInPixels(_ThumbnailWidth, _ThumbnailHeight);
		_BtnDelete.SetInteractive(true);
		_BkgEmpty.SetVisibility(false);
	}
	
	public void OnTextureLoadFailed (string error)
	{
		_BkgImage.SetTexture(null);
		_BkgImage.SetVisibility(false);
		_BtnDelete.SetInteractive(false);
		_BkgEmpty.SetVisibility(true);
	}
	
	public void OnFullSizeTextureLoaded(Texture2D texture)
	{
		_BkgImage.SetTexture(texture);
		// Moving by the negative of the item's position puts the image at its parent's origin,
		// where it is drawn at a fixed 800 × 600.
		Vector2 displacement = Vector2.zero - _Item.GetPosition();
		_BkgImage.SetPosition(displacement.x, displacement.y);
		_BkgImage.SetVisibility(true);
		_BkgImage.SetScaleInPixels(800.0f, 600.0f);
		_BtnDelete.SetInteractive(true);
	}
	
	/// <summary>
	/// The state already flipped in Show, so the next tap takes the restore branch; the thumbnail
	/// is still set, so nothing is destroyed there.
	/// </summary>
	public void OnFullSizeTextureLoadFailed (string error)
	{
		UnityEngine.Debug.LogError("ERROR : Failed to load fullsized texture : " + _FullImagePath);
	}
}

public class UiAlbum : UiInterface 
{
	public UiTitle	_UiTitle;
	public AudioClip _DeleteImageVO;
	public AudioClip _TapVO;
	
	public Vector2[]	_PageItemPosiotions	= {  new Vector2(250.0f,		50.0f),
												 new Vector2(450.0f,		50.0f),
												 new Vector2(350.0f,		250.0f)};
	
	/// <summary>
	/// Sets how many file indices the scans check: _MaxPages × slots per page, e.g. 3 × 3 = 9 files
	/// numbered 0 to 8.
	/// </summary>
	public int	_MaxPages	= 3;	
	public string	_ItemName = "BkgImage";

    public int pNumSlots
	{
		get 	{	return _MaxPages * _ThumbnailsPerPage;	 }
	}
	
	// The book's saved pages, or its camera photos when a background is picked (GalleryViewData).
	string pThumbnailName { get { return GalleryViewData.SharedInstance()._ViewMode == GalleryViewMode.PhotosOnly ? PhotoManager.pThumbnailName : ABCBook.pThumbnailName; } }
	string pFullImageName { get { return GalleryViewData.SharedInstance()._ViewMode == GalleryViewMode.PhotosOnly ? PhotoManager.pFullImageName : ABCBook.pFullImageName; } }
	
	UiItem		mScrollLeftButton	= null;
	UiItem		mScrollRightButton	= null;
	UiItem		mItemToDelete		= null;
	UiItem		mBtnBack			= null;
	UiItem		mTxtPageNum			= null;
	GameObject	mUiGenericDB		= null;
	GameObject	mReturnObject		= null;
	
	List<Page>	mPages				= null;
	Page		mCurrentPage		= null;
	int			mCurrentPageIndex	= 0;
	
	/// <summary>
	/// Both are overwritten: _ThumbnailsPerPage in Initialize, _NumPages in LoadAlbum and OnYes.
	/// </summary>
	int 		_ThumbnailsPerPage	= 3;
	int 		_NumPages			= 3;
	
	public override void Initialize ()
	{
		base.Initialize ();
		
		SetVisibility(false);
		
		mScrollLeftButton = FindItem("BtnAlbumArrowLeft");
		mScrollRightButton = FindItem("BtnAlbumArrowRight");
		mBtnBack = FindItem("BtnBack");
		mTxtPageNum = FindItem("TxtPage");
		
		mScrollLeftButton.SetVisibility(true);
		mScrollRightButton.SetVisibility(true);
		
		// All slot-per-page arithmetic follows the position table, so adding a position adds one
		// slot to every page.
		_ThumbnailsPerPage = _PageItemPosiotions.Length;
		mPages = new List<Page>();
	}
	
	public override void Start ()
	{
		base.Start();
		
		ShowAlbum(gameObject, true);
		Input.ResetInputAxes();
	}
	
	public override void ProcessClicked (UiItem item)
	{
		base.ProcessClicked (item);
		
		string itemName = item.GetName();
		
		if (item == mBtnBack)
		{
			ExitAlbum();
		}
		else if (itemName == "BtnDelete")
		{	// A page has been selected to be deleted
			// The slot is the delete button's parent; mItemToDelete is kept for OnYes, which the
			// dialog reaches by its message name.
			mCurrentPage = GetPage(item.GetParentItem());
			mItemToDelete = item.GetParentItem();
			
			mUiGenericDB = (GameObject)Instantiate((GameObject) RsResourceManager.LoadAssetFromResources ("PfUiGenericDB"));		
			UiGenericDB uiGenericDB = (UiGenericDB) mUiGenericDB.GetComponent("UiGenericDB");		
			uiGenericDB._MessageObject = this.gameObject;		
			uiGenericDB._NoMessage = "OnNo";
			uiGenericDB._YesMessage = "OnYes";		
			uiGenericDB.SetButtonVisibility(true, true, false, false);
			uiGenericDB.SetText("Do you want to Delete the picture?", false);
			if (_DeleteImageVO != null)
			{
				SnChannel.Play(_DeleteImageVO, "VO_Pool", true);
			}
			SetExclusive (uiGenericDB, new Color(1.0f, 1.0f, 1.0f, 0.5f));			
		}
		else if (itemName.Contains("BkgScreenShot") || itemName.Contains("BkgFrame"))
		{			
			mCurrentPage = GetPage(item.GetParentItem());
			if (GalleryViewData.SharedInstance()._BackgroundSelection)
			{	// the picture picked goes back to the book as its background
				GalleryViewData.SharedInstance()._SelectedFileName = mCurrentPage._FullImagePath;
				ExitAlbum();
				return;
			}
			if (mCurrentPage != null)
			{
				mCurrentPage.Show(this);
			}
			
			// hide the other thumbnails
			int start = 0;
			int end = 0;
			GetRange(out start, out end);
			
			// After Show, _IsShowingThumbnail is false when going full size, so the page's other
			// slots and the back button hide; going back shows them again.
			for (int index = start; index <= end; index++)
			{
				if (mPages[index] != mCurrentPage)
				{
					mPages[index]._Item.SetVisibility(mCurrentPage._IsShowingThumbnail);
				}
			}
			
			mBtnBack.SetVisibility(mCurrentPage._IsShowingThumbnail);
		}
		else if (item == mScrollLeftButton)
		{
			ShowPrevPage();
		}
		else if (item == mScrollRightButton)
		{
			ShowNextPage();
		}
	}
	
	/// <summary>
	/// Each enable rebuilds the slots from the files on disk, starting again at page one.
	/// </summary>
	void OnEnable()
	{
		mCurrentPageIndex = 0;
		LoadAlbum();
		mScrollLeftButton.SetVisibility(false);
		UpdatePageNum();
		SnChannel.Play(_TapVO,"VO_Pool",true);
	}
	
	void OnDisable()
	{
	    // Textures are destroyed while each image widget still exists; the slot items are removed
	    // afterwards.
	    foreach (Page page in mPages)
        {
            if (page != null && page._Item != null)
            {
                Texture texture = page._BkgImage.GetTexture();
                page._BkgImage.SetTexture(null);
                Texture2D.DestroyImmediate(texture);
            }
        }

        foreach (Page page in mPages)
		{
			RemoveItem(page._Item);
		}
		SnChannel.StopPool("VO_Pool");
	}
	
	void OnYes()
	{
		SnChannel.StopPool("VO_Pool");
		if (mItemToDelete != null)
		{
			Texture2D.DestroyImmediate(mItemToDelete.FindChildItemAt(0).GetTexture());
			// The slot leaves the list and is added back at the end as an empty slot, so later
			// pictures move up one place; ShiftSlotData then repositions every slot.
			mPages.Remove(GetPage(mItemToDelete));
			RemoveItem(mItemToDelete);
			
			//  just in case there are more slots now
			int numCurSlots = mPages.Count / _ThumbnailsPerPage * _ThumbnailsPerPage;
			if (mPages.Count % _ThumbnailsPerPage != 0)
			{
				numCurSlots += _ThumbnailsPerPage;
			}
			
			// Clear the deleted page item
			mItemToDelete.SetVisibility(false);
			mItemToDelete.FindChildItemAt(0).SetTexture(null);
			mItemToDelete.FindChildItemAt(3).SetInteractive(false);
			mItemToDelete.FindChildItemAt(1).SetVisibility(true);
			
			AddItem(mItemToDelete);
			mPages.Add(mCurrentPage);
			
			// Removes both files of the deleted picture from storage, before the empty slots are counted.
			if (System.IO.File.Exists(mCurrentPage._ThumbnailPath) == true)
			{	// Delete from the storage device
				System.IO.File.Delete(mCurrentPage._ThumbnailPath);
			}
			else Debug.LogError("File does NOT exist : "+ mCurrentPage._ThumbnailPath);
			
			if (System.IO.File.Exists(mCurrentPage._FullImagePath) == true)
			{	// Delete from the storage device
				System.IO.File.Delete(mCurrentPage._FullImagePath);
			}
			else Debug.LogError("File does NOT exist : "+ mCurrentPage._FullImagePath);
			
			// check if there is still currently a full page 
			int numEmptySlots = GetNumEmptySlots();
			// An empty slot has no file behind it, the deleted one included. With 6 slots, 3 per
			// page and 4 pictures, one deletion leaves 3 empty, so slots 3 to 5 are removed and
			// one page remains.
			if (_NumPages > 1 && numEmptySlots >= _ThumbnailsPerPage)
			{	// remove the last batch of pages as we have 1 empty page
				int start = mPages.Count - _ThumbnailsPerPage;
				int end = start + _ThumbnailsPerPage;
				for (int i = start; i < end; i++)
				{
					RemoveItem(mPages[i]._Item);
				}
				mPages.RemoveRange(start, _ThumbnailsPerPage);
                int count = mPages.Count / _ThumbnailsPerPage;
                // ShowPrevPage runs while _NumPages still holds the old count, so the view leaves
                // the removed page before the count shrinks.
                if (count < _NumPages && mCurrentPageIndex >= count)
				{
					ShowPrevPage();
				}
				_NumPages = count;
			}
			else
			{
				_NumPages = numCurSlots / _ThumbnailsPerPage;
			}
			UpdatePageNum();
			
			ShiftSlotData();
		}
		mItemToDelete = null;
		Destroy(mUiGenericDB);
		mUiGenericDB = null;
		SetExclusive (null, Color.white);
	}
	
	void OnNo ()
	{
		SnChannel.StopPool("VO_Pool");
		mItemToDelete = null;
		Destroy(mUiGenericDB);
		mUiGenericDB = null;
		SetExclusive (null, Color.white);
	}
	
	public void ShowAlbum(GameObject go, bool show)
	{
		gameObject.SetActive(show);
		enabled = show;
		SetVisibility(show);
		mReturnObject = go;
	}
	
	void ExitAlbum()
	{	
		enabled = false;
		// Start passes the album's own object, so by default its own OnAlbumExit receives this and
		// reloads the previous level.
		mReturnObject.SendMessage("OnAlbumExit");
	}
	
	// The album is a level of its own: leaving it goes back to the level that opened it.
	void OnAlbumExit()
	{
		RsResourceManager.LoadLevel(RsResourceManager.pLastLevel, true);
	}
	
	public void LoadAlbum ()
	{
		int numImagesSaved = GetSavedImageCount();
		// Rounds the saved count up to whole pages; 4 pictures with 3 per page gives 3 + 3 = 6
		// slots.
		int numSlots = numImagesSaved / _ThumbnailsPerPage * _ThumbnailsPerPage;
		if (numImagesSaved % _ThumbnailsPerPage != 0)
		{
			numSlots += _ThumbnailsPerPage;
		}
		
		if (numSlots == 0)  // If there are no images saved... show empty slots
		{
			// With no pictures, 4 empty slots are made; at 3 per page, 4 / 3 sets _NumPages to 1.
			numSlots = 4;
		}
		mPages.Clear();
		
		int posIdx = 0;
		int prevFileNameIdx = -1;
		for (int i = 0; i < numSlots; i ++)
		{
			UiItem item = DuplicateItem (_ItemName);
			if (item == null)
				Debug.LogError("Could not find : "+ _ItemName);
				
			AddItem (item);
			item.SetPosition(_PageItemPosiotions[posIdx].x, _PageItemPosiotions[posIdx].y);
			Page page = new Page(item);
			// Each slot takes the next existing file index after the previous one, so gaps left by
			// deleted files are skipped: with files 0, 2 and 5 the first three slots get 0, 2 and
			// 5 and the rest stay empty.
			int fileNameIdx = GetSavedImageFileNameIndex(prevFileNameIdx + 1);
			if (fileNameIdx != -1)
			{	// If there is a file name available... create the file paths
				prevFileNameIdx = fileNameIdx;
				page._ThumbnailPath = Application.persistentDataPath + "/" + pThumbnailName + prevFileNameIdx + ".png";
				page._FullImagePath = Application.persistentDataPath + "/" + pFullImageName + prevFileNameIdx + ".png";
			}
			else
			{	// If no file name available... clear data and diable the icon button
				page._ThumbnailPath = string.Empty;
				page._FullImagePath = string.Empty;
				page._BtnDelete.SetInteractive(false);
			}
			item.SetVisibility (false);
			mPages.Add(page);
			
			posIdx++;
			if (posIdx >= _PageItemPosiotions.Length)
				posIdx = 0;
		}
		
		// Every slot starts hidden; only the current page's range is loaded and shown.
		_NumPages = mPages.Count / _ThumbnailsPerPage;
		mScrollLeftButton.SetVisibility((mCurrentPageIndex > 0));
		mScrollRightButton.SetVisibility((mCurrentPageIndex < _NumPages - 1));
		
		// make all the pages invisible
		foreach (Page page in mPages)
		{
			page._Item.SetVisibility(false);
		}
		
		// load images and show the images
		int start = 0;
		int end = 0;
		GetRange(out start, out end);
		for (int i = start; i <= end; i++)
		{
			LoadImages(mCurrentPageIndex, i);
		}	
	}
	
	public void LoadImages(int pageIndex, int item)
	{		
		if (item >= mPages.Count)
			return;
		
		Page page = mPages[item];
		// An empty slot shows the placeholder; otherwise the thumbnail loads asynchronously into
		// the page's callbacks. Either way, the item is shown at once.
		if (page._ThumbnailPath.Length == 0)
		{	// Empty... display standard icon
			page._BkgEmpty.SetVisibility(true);
		}
		else
			StartCoroutine(KAEtcetera.textureFromFileAtPath(page._ThumbnailPath, page.OnTextureLoaded, page.OnTextureLoadFailed));
		page._Item.SetVisibility(true);
	}	
	
	Page GetPage (UiItem item)
	{
		foreach (Page page in mPages)
		{
			if (page._Item == item)
			{
				return page;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Frees and hides the current page's slots; it must run before mCurrentPageIndex changes,
	/// because GetRange reads the index.
	/// </summary>
	void DeletePageData()
	{
		int start = 0;
		int end = 0;
		GetRange(out start, out end);
		for (int i = start; i <= end; i++)
		{
			if (i >= mPages.Count)
				continue;
				
			Page page = mPages[i];
		
			Texture2D.DestroyImmediate(page._BkgImage.GetTexture());
			page._BkgImage.SetTexture(null);
			page._Item.SetVisibility(false);
		}	
	}
	
	void ShowNextPage ()
	{
		DeletePageData();
		mCurrentPageIndex++;
		HandleSwitching();
	}
	
	void ShowPrevPage()
	{
		DeletePageData();
		mCurrentPageIndex--;
		HandleSwitching();
	}
	
	/// <summary>
	/// Loads the new current page, sets each arrow by whether a page lies in that direction, and
	/// updates the label.
	/// </summary>
	void HandleSwitching()
	{
		int start = 0;
		int end = 0;
		GetRange(out start, out end);
		for (int i = start; i <= end; i++)
		{
			LoadImages(mCurrentPageIndex, i);
		}
		
		mScrollLeftButton.SetVisibility((mCurrentPageIndex > 0));
		mScrollRightButton.SetVisibility((mCurrentPageIndex < _NumPages - 1));
				
		UpdatePageNum();
	}
	
	void ShiftSlotData()
	{
		// Positions cycle through the table, so list index i lands at position i mod slots per
		// page.
		int posIdx = 0;
		for (int i = 0; i < mPages.Count; i++)
		{
			Vector2 position = _PageItemPosiotions[posIdx++];
			mPages[i]._Item.SetPosition(position.x, position.y);
           
		    if (posIdx >= _ThumbnailsPerPage)
		    {
				posIdx = 0;
			}
		}
		DeletePageData();
		HandleSwitching();
	}
	
	void GetRange (out int start, out int end)
	{
		// Gives an inclusive range of list indices: page 1 with 3 per page gives 3 to 5. The end
		// can pass the list's end, and LoadImages and DeletePageData skip those indices.
		start = mCurrentPageIndex * _ThumbnailsPerPage;
		end = start + _ThumbnailsPerPage - 1;
	}
	
	int GetSavedImageCount()
	{
		// Counts existing files among indices 0 to the slot limit minus one, wherever the gaps
		// fall.
		int count = 0;
		string filePath = Application.persistentDataPath + "/" + pThumbnailName;
		int maxSlots = _MaxPages * _ThumbnailsPerPage;
		for (int i = 0; i < maxSlots; i++)
		{
			string path = filePath + i + ".png";
			if (System.IO.File.Exists(path) == true)
			{
				count ++;
			}
		}
		return count;
	}
	
	int GetSavedImageFileNameIndex(int startIndex)
	{
		// Uses the same limit as GetSavedImageCount and returns -1 when no later file exists.
		int maxSlots = pNumSlots;
		
		string filePath = Application.persistentDataPath + "/" + pThumbnailName;
		string fullPath = string.Empty;
        for (int i = startIndex; i < maxSlots; i++)
		{
			fullPath = filePath + i + ".png";
			if (System.IO.File.Exists(fullPath) == true)
			{
				return i;
			}
		}
		return -1;
	}
	
	void UpdatePageNum()
	{
		// Page numbers are shown counting from one.
		mTxtPageNum.SetText("Page " + (mCurrentPageIndex + 1) + " of " + _NumPages);
	}
	
	int GetNumEmptySlots()
	{
		int count = 0;
		// A slot is empty when no picture file stands behind it.
		foreach (Page page in mPages)
		{
			if (System.IO.File.Exists(page._ThumbnailPath) == false)
			{
				count ++;
			}
		}
		return count;
	}
}
