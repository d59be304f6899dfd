// Stand-in for the Etcetera Android plug-in (native alert, device photo gallery, camera): the camera's photo is the image file named by the environment variable GAME_CAMERA_PHOTO or by _CameraPhoto set by a test (none: the player closes the camera); the device gallery is the folder "DeviceGallery" under the persistent data folder.
using System;
using System.IO;
using UnityEngine;

public static class EtceteraAndroid
{
	public static string _CameraPhoto = Environment.GetEnvironmentVariable("GAME_CAMERA_PHOTO");

	public static void promptToTakePhoto(int inWidth, int inHeight, string inFileName)
	{
		if (string.IsNullOrEmpty(_CameraPhoto) || !File.Exists(_CameraPhoto))
		{
			Debug.Log("Camera closed without a photo");
			EtceteraAndroidManager.Answer(null);
			return;
		}
		string path = Path.Combine(Application.persistentDataPath, inFileName);
		File.Copy(_CameraPhoto, path, true);
		Debug.Log("Camera photo taken: " + path);
		EtceteraAndroidManager.Answer(path);
	}

	public static void saveImageToGallery(string inFilePath, string inTitle)
	{
		if (!File.Exists(inFilePath))
		{
			Debug.Log("No image to save to the device gallery: " + inFilePath);
			return;
		}
		string folder = Path.Combine(Application.persistentDataPath, "DeviceGallery");
		Directory.CreateDirectory(folder);
		string path = Path.Combine(folder, Path.GetFileName(inFilePath));
		File.Copy(inFilePath, path, true);
		Debug.Log("Image saved to the device gallery: " + path);
	}

	public static void showAlert(string inTitle, string inMessage, string inButton)
	{
		Debug.Log("alert " + inTitle + ": " + inMessage);
	}
}
