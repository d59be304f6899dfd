/*
 * A gallery page that switches between its thumbnail and a full-size image loaded asynchronously
 * from _FullImagePath. Show flips the state and tells the gallery. The load callbacks then fill or
 * clear the gallery's shared full-screen widget, and the texture it held is destroyed each time it
 * is replaced. Clear frees the thumbnail texture.
 */
using UnityEngine;

public class KAPage
{
	public KAWidget		_Item					= null;
	public Texture2D	_ThumbnailTexture		= null;
	public KAWidget		_BkgFrame				= null;
	public KAWidget		_BkgImage				= null;
	public UiGallery	_Gallery				= null;
	public bool			_IsShowingThumbnail		= true;
	public string		_ThumbnailPath			= string.Empty;
	public string		_FullImagePath			= string.Empty;
	
	public KAPage (KAWidget item, UiGallery gallery)
	{
		_Item = item;
		_Gallery = gallery;
		_BkgImage = _Item.FindChildItem("BkgScreenShot");
		_BkgFrame = _Item.FindChildItem("BkgFrame");
		
		// The screenshot stays hidden until OnTextureLoaded supplies a thumbnail.
		_BkgImage.SetVisibility(false);
	}
	
	public void Show (UiGallery caller)
	{
		if (_IsShowingThumbnail == true)
		{	// load the full sized image
			UtUtilities.ShowExclusiveLoadingGear(true);
			caller.StartCoroutine(KAEtcetera.textureFromFileAtPath(_FullImagePath, new KAEtcetera.EceteraTextureDelegate( OnFullSizeTextureLoaded ), new KAEtcetera.EceteraTextureFailedDelegate( OnFullSizeTextureLoadFailed )));
			_BkgFrame.SetVisibility(false);
		}
		else
		{	// go back to the thumbnail
			ShowFullSizeImage(false, null);
			_BkgImage.SetTexture(_ThumbnailTexture);
			_BkgFrame.SetVisibility(true);
		}
		
		// The flag flips before the load finishes, so the gallery is told it is full screen at
		// once; OnFullSizeTextureLoadFailed sets both back if the load fails.
		_IsShowingThumbnail = !_IsShowingThumbnail;
		caller.OnFullScreenChanged(!_IsShowingThumbnail);
	}
	
	public void OnTextureLoaded(Texture2D texture)
	{
		_BkgImage.SetTexture(texture);
		_ThumbnailTexture = texture;
		_BkgImage.SetVisibility(true);
	}
	
	public void OnTextureLoadFailed (string error)
	{
		UtUtilities.ShowExclusiveLoadingGear(false);
		ShowFullSizeImage(false, null);
		_BkgImage.SetVisibility(false);
	}
	
	public void OnFullSizeTextureLoaded(Texture2D texture)
	{
		UtUtilities.ShowExclusiveLoadingGear(false);
		ShowFullSizeImage(true, texture);
		_BkgImage.SetVisibility(true);
		KAUIStretch stretch = _BkgImage.GetComponentInChildren<KAUIStretch>();
		if (stretch != null)
		{
			stretch.enabled = true;
		}
	}
	
	public void OnFullSizeTextureLoadFailed (string error)
	{
		UnityEngine.Debug.LogError("ERROR : Failed to load fullsized texture : " + _FullImagePath);
		// Back to the thumbnail, as Show left it before the load.
		UtUtilities.ShowExclusiveLoadingGear(false);
		_BkgFrame.SetVisibility(true);
		_IsShowingThumbnail = true;
		_Gallery.OnFullScreenChanged(false);
	}
	
	/// <summary>
	/// Destroys the texture the full-screen widget held, then hides the gallery's first menu while
	/// a full image shows and brings it back when show is false.
	/// </summary>
	private void ShowFullSizeImage(bool show, Texture2D inTex)
	{
		if (_Gallery._BkgFullScreen.GetTexture() != null)
		{
			Object.DestroyImmediate(_Gallery._BkgFullScreen.GetTexture());
		}
		_Gallery._MenuList[0].SetVisibility(!show);
		_Gallery._BkgFullScreen.SetVisibility(show);
		_Gallery._BkgFullScreen.SetTexture(inTex);
	}
	
	public void Clear()
	{
		Texture texture = _BkgImage.GetTexture();
		if (texture != null)
		{
			Object.DestroyImmediate(texture);
		}
		_BkgImage.SetTexture(null);
		_BkgImage.SetVisibility(false);
		_BkgFrame.SetState(KAUIState.INTERACTIVE);
	}
}
