/*
 * A lazily created shared object that carries gallery settings between screens: view mode, whether
 * a background is being picked, and the chosen file. Reset restores the defaults.
 */
using UnityEngine;

public class GalleryViewData 
{
	public GalleryViewMode _ViewMode = GalleryViewMode.All;
	public bool _BackgroundSelection = false;
	public string _SelectedFileName = string.Empty;
	
	private static GalleryViewData mSharedInstance;
	
	private GalleryViewData(){}
	
	public static GalleryViewData SharedInstance()
	{
		if (mSharedInstance == null)
		{
			mSharedInstance = new GalleryViewData();
		}
		
		return mSharedInstance;
	}
	
	public void Reset()
	{
		_ViewMode = GalleryViewMode.All;
		_BackgroundSelection = false;
		_SelectedFileName = string.Empty;
	}
}
