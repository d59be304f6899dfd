using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// The book's saved pages, one slot (KAPage) each in _MenuList[0]: a tap on a thumbnail shows the
// full picture in _BkgFullScreen, a tap there goes back to the thumbnails.
public class UiGallery : KAUI
{
	public KAWidget _BkgFullScreen;

	private List<KAPage> mPages = new List<KAPage>();
	private KAPage mCurrentPage = null;
	private bool mFullScreen = false;

	protected override void Start()
	{
		base.Start();
		_BkgFullScreen.SetVisibility(false);
		string[] lThumbnails = Directory.GetFiles(Application.persistentDataPath, ABCBook.pThumbnailName + "*.png");
		Array.Sort(lThumbnails, StringComparer.Ordinal);
		foreach (string lThumbnail in lThumbnails)
		{
			KAWidget lItem = _MenuList[0].AddWidget(Path.GetFileNameWithoutExtension(lThumbnail));
			lItem.SetVisibility(true);
			KAPage lPage = new KAPage(lItem, this);
			lPage._ThumbnailPath = lThumbnail;
			lPage._FullImagePath = lThumbnail.Replace(ABCBook.pThumbnailName, ABCBook.pFullImageName);
			mPages.Add(lPage);
			StartCoroutine(KAEtcetera.textureFromFileAtPath(lThumbnail, lPage.OnTextureLoaded, lPage.OnTextureLoadFailed));
		}
	}

	public override void OnClick(KAWidget inWidget)
	{
		base.OnClick(inWidget);
		if (mFullScreen)
		{
			if (inWidget == _BkgFullScreen)
				mCurrentPage.Show(this);
			return;
		}
		mCurrentPage = mPages.Find(page => inWidget == page._BkgFrame || inWidget == page._BkgImage);
		if (mCurrentPage != null)
			mCurrentPage.Show(this);
	}

	// A page's full picture is up (or asked for): taps then only take it back to the thumbnails.
	public void OnFullScreenChanged(bool inFullScreen)
	{
		mFullScreen = inFullScreen;
	}
}
