/*
 * Picks a photo through the Etcetera Android plugin, loads it as a texture, and stores it in
 * persistent storage as a numbered full image plus a scaled thumbnail. A successful pick stores
 * the temporary path in static state and starts a coroutine load. On success, a free slot is
 * reserved, the file is moved, the thumbnail is written and cameraTextureLoaded is raised.
 * Cancellation and load failure both raise cameraCancelled.
 */
using System.IO;
using System;
using UnityEngine;

public class PhotoManager : MonoBehaviour
{
	public int _ThumbnailWidth = 249;
	public int _ThumbnailHeight = 189;
	
	static public string mTempFilePath = string.Empty;
	static public string mFullImageName = "CameraTexFullScreen";
	static public string mThumbnailName = "CameraTexThumbnail";
	
	/// <summary>
	/// Listeners receive the final full-image path and the loaded texture, only after both files
	/// have been written.
	/// </summary>
	static public event Action<string,Texture2D> cameraTextureLoaded;
	static public event Action cameraCancelled;
	
	static public string pThumbnailName
	{
		get
		{
			// Prefixes the user ID when there is one, so each user's files are numbered
			// separately; for user 42 the result is "42-CameraTexThumbnail".
			string lName = mThumbnailName;
			if(UserInfo.pInstance != null && UserInfo.pInstance.UserID != null)
			{
				lName = UserInfo.pInstance.UserID + "-" + mThumbnailName;
			}			
			return lName;
		}
	}
	
	static public string pFullImageName
	{
		get
		{
			string lName = mFullImageName;
			if(UserInfo.pInstance != null && UserInfo.pInstance.UserID != null)
			{
				lName = UserInfo.pInstance.UserID + "-" + mFullImageName;
			}
			return lName;
		}
	}
	
	
	void OnEnable ()
	{
		// Subscribed here and removed in OnDisable, so a disabled manager gets no chooser
		// callbacks and re-enabling adds no duplicate handler.
		EtceteraAndroidManager.photoChooserSucceededEvent += OnImageSelect;
    	EtceteraAndroidManager.photoChooserCancelledEvent += OnImageSelectCancelled;		
	}
	
	void OnDisable()
	{		
		EtceteraAndroidManager.photoChooserSucceededEvent -= OnImageSelect;
    	EtceteraAndroidManager.photoChooserCancelledEvent -= OnImageSelectCancelled;
	}
	
	static public bool OpenCameraView() 
	{
		string fullImageName = pFullImageName;
		string thumbnailName = pThumbnailName;
		// Only the limit result is used here; the computed names are discarded and worked out
		// again after the texture loads.
		if(GetSaveFileName(ref fullImageName, ref thumbnailName))
		    return false;
		EtceteraAndroid.promptToTakePhoto (Screen.width, Screen.height, "temp.jpg");
		return true;
	}
	
	void OnImageSelect( string imageFilePath )
	{
		PhotoManager.mTempFilePath = imageFilePath;
		StartCoroutine( KAEtcetera.textureFromFileAtPath(imageFilePath, OnTextureLoaded, OnTextureLoadFailed) );
	}

	void OnImageSelect( string imageFilePath, Texture2D camTexture)
	{
		PhotoManager.mTempFilePath = imageFilePath;
		StartCoroutine( KAEtcetera.textureFromFileAtPath(imageFilePath, OnTextureLoaded, OnTextureLoadFailed) );
	}
	
	void OnImageSelectCancelled()
	{
		if(cameraCancelled != null)
			cameraCancelled();
	}
	
	/// <summary>
	/// Returns true when the folder holds maxCount or more images, counting files that match this
	/// class's and ABCBook's full-image patterns against one shared limit. Separately, the loop
	/// picks the first missing index: with index 0 taken and 1 free, fileName becomes
	/// persistentDataPath + "/&lt;name&gt;1.png" and the thumbnail gets index 1 too. If every index
	/// below maxCount exists, both names stay as passed in.
	/// </summary>
	static public bool GetSaveFileName(ref string fileName, ref string thumbnailName)
	{
		int camPicCount = 0;
		int maxCount = GameSettings.pInstance._IsFullVersion ? GameSettings.pInstance._NumImages : GameSettings.pInstance._NumImagesInFreeVersion;
		for(camPicCount = 0; camPicCount < maxCount; ++camPicCount)
		{
			string curFileName = Application.persistentDataPath + "/" + fileName + camPicCount + ".png";
			if(!File.Exists(curFileName))
			{
				fileName = curFileName;
				thumbnailName = Application.persistentDataPath + "/" + thumbnailName + camPicCount + ".png";
				break;
			}
		}

		string camPattern = pFullImageName + "*.png";
		string abcPattern = ABCBook.pFullImageName + "*.png";
		int camPicInFolder = Directory.GetFiles(Application.persistentDataPath, camPattern, SearchOption.TopDirectoryOnly).Length;
		int abcPicInFolder = Directory.GetFiles(Application.persistentDataPath, abcPattern, SearchOption.TopDirectoryOnly).Length;
		camPicInFolder += abcPicInFolder;

		return (camPicInFolder >= maxCount);
	}
	
	void OnTextureLoaded (Texture2D texture) 
	{
		string fullImageName = pFullImageName;
		string thumbnailName = pThumbnailName;
		
		// Checked again because files may have been added since the prompt; when full, nothing is
		// saved and neither event is raised.
		if(GetSaveFileName(ref fullImageName, ref thumbnailName))
		{
		    UtDebug.Log("Save aborted! Camera images count at maximum.");
			return;
		}
		
		SaveImages(texture, fullImageName, thumbnailName);
		
		if(cameraTextureLoaded != null)
			cameraTextureLoaded(fullImageName, texture);
	}
	
	void OnTextureLoadFailed( string error ) 
	{
		UtDebug.Log("Camera texture load failed!");
		
		if(cameraCancelled != null)
			cameraCancelled();		
	}
	
	void SaveImages(Texture2D texture, string fullImageName, string thumbnailImageName) 
	{	
		//rename files
		File.Move(mTempFilePath, fullImageName);
		mTempFilePath = string.Empty;
		
		//save thumbnail
		Texture2D scaled = ScaleTexture(texture, _ThumbnailWidth, _ThumbnailHeight);
		byte[] pngData = scaled.EncodeToPNG();
		File.WriteAllBytes(thumbnailImageName, pngData);
		
		// The scaled copy is only needed for encoding, so it is destroyed at once to free its
		// texture memory.
		DestroyImmediate(scaled);
		scaled = null;
	}
	
	Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight) 
	{
	    Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, true);
	    Color[] rpixels = result.GetPixels(0);
	    // Simplifies to 1/targetWidth, so each target column maps to a fraction of the source
	    // width; rows work the same way.
	    float incX = (1.0f / (float)source.width) * ((float)source.width / (float)targetWidth);
	    float incY = (1.0f / (float)source.height) * ((float)source.height / (float)targetHeight);
	    for(int px = 0; px < rpixels.Length; px++) 
	    {
	        // Index px splits into column px % targetWidth and row px / targetWidth; with width
	        // 249, px 500 is column 2, row 2, sampled at (2/249, 2/189) in normalized coordinates.
	        rpixels[px] = source.GetPixelBilinear(incX * ((float)px % targetWidth), incY * Mathf.Floor(px / targetWidth));
	    }
	    result.SetPixels(rpixels,0);
	    result.Apply();
	    return result;
	}
}
