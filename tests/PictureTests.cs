/*
 * Checks the book's pictures: camera photos as the background and in the photo tray, a background
 * picked from the gallery, removing it, saving the page, the refusals, and the gallery's thumbnail
 * and full views. Every file lives in Game.DataPath, which Saved joins names onto.
 * EtceteraAndroid._CameraPhoto names the file the camera returns, and GAME_CAMERA set to none
 * makes the camera unavailable. AssertPng checks a file both by its header and by decoding it to
 * the expected size.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PictureTests
{
	static readonly byte[] PngSignature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

	// The file is a real PNG of that size.
	static void AssertPng(string inPath, int inWidth, int inHeight)
	{
		byte[] lBytes = File.ReadAllBytes(inPath);
		// The header must match before decoding; LoadImage then resizes the 2x2 texture to the
		// image's own size, and the tuple compares both sides in one step.
		Assert.Equal(PngSignature, lBytes[..8]);
		Texture2D lTexture = new Texture2D(2, 2);
		Assert.True(lTexture.LoadImage(lBytes));
		Assert.Equal((inWidth, inHeight), (lTexture.width, lTexture.height));
	}

	static KAWidget Widget(string inName) { return Engine.FindActive(inName).GetComponent<KAWidget>(); }

	static string Dialog() { return Widget("TxtDialog").GetText(); }

	static string Saved(string inName) { return Path.Combine(Game.DataPath, inName); }

	// The title, then the book on letter A with the first-time tutorial skipped; the camera returns a 640x480 PNG.
	static void OpenBook()
	{
		// The camera file is named and written after Game.Start, because the start picks the data
		// folder it goes in.
		Game.Start();
		EtceteraAndroid._CameraPhoto = Saved("camera.png");
		Game.WritePng("camera.png", 640, 480);
		Game.Do("wait 2", "click BtnRead", "wait 2", "click BtnSkip", "wait 1");
	}

	[Fact]
	public void CameraPhotoBecomesTheBackgroundIsSavedAndJoinsThePhotoTray()
	{
		OpenBook();
		// The 640x480 photo is saved at full size with a 249x189 thumbnail and becomes the
		// background, the remove button replaces the take button, and the thumbnail fills the tray
		// entry named Song.
		Game.Do("click BtnTakePicture", "click BtnCamera", "wait 1");
		string lFull = Saved(PhotoManager.pFullImageName + "0.png");
		AssertPng(lFull, 640, 480);
		AssertPng(Saved(PhotoManager.pThumbnailName + "0.png"), 249, 189);
		Assert.Equal(640, Widget("Background").GetTexture().width);
		Assert.True(Widget("BtnRemovePicture").GetVisibility());
		Assert.False(Widget("BtnTakePicture").GetVisibility());
		Assert.Equal(249, Widget("PhotoMenu/Grid/Song").GetTexture().width);

		Game.Do("click BtnABCPhotoTrayIcon", "click PhotoMenu/Grid/Song", "wait 1");
		Assert.Equal(249, Widget("ABCBook/Song").GetTexture().width);

		// Leaving and reopening keeps the photo's path under _BackgroundKey plus the letter and
		// restores both the background and the placed photo.
		Game.Do("click BtnBack", "wait 1", "click BtnRead", "wait 2");
		Assert.Contains(lFull, GameSettings.pInstance.pPairData.GetValue(ABCBook._BackgroundKey + "A"));
		Assert.Equal(640, Widget("Background").GetTexture().width);
		// The photo placed on the page comes back with it once the tray's photos have loaded.
		Assert.Equal(249, Widget("ABCBook/Song").GetTexture().width);
	}

	[Fact]
	public void GalleryPicksOneOfThePhotosAsTheBackground()
	{
		Game.Start();
		Game.WritePng(PhotoManager.pFullImageName + "0.png", 640, 480);
		Game.WritePng(PhotoManager.pThumbnailName + "0.png", 249, 189);
		Game.WritePng(ABCBook.pFullImageName + "0.png", 1024, 768);
		Game.WritePng(ABCBook.pThumbnailName + "0.png", 249, 189);
		Game.Do("wait 2", "click BtnRead", "wait 2", "click BtnSkip", "wait 1");
		Game.Do("click BtnTakePicture", "click BtnGallery", "wait 2");
		Assert.Equal("Gallery", Game.Level);
		// Tapping a frame returns to the book with that photo as the background and clears the
		// selection flag.
		Game.Do("click BkgFrame", "wait 3");
		Assert.Equal("ABCBook", Game.Level);
		Assert.Equal(PhotoManager.pFullImageName + "0.png", Widget("Background").GetTexture().name);
		Assert.True(Widget("BtnRemovePicture").GetVisibility());
		Assert.False(GalleryViewData.SharedInstance()._BackgroundSelection);
	}

	[Fact]
	public void RemovingTheBackgroundAsksFirstAndClearsItsSavedPath()
	{
		OpenBook();
		Game.Do("click BtnTakePicture", "click BtnCamera", "wait 1", "click BtnRemovePicture");
		Assert.Equal("Are you sure you want to clear this background?", Dialog());
		// No leaves the 640-wide photo; Yes brings back a texture whose name starts with Bg, shows
		// the take button again, and on leaving drops the photo from the saved background.
		Game.Do("click NoBtn");
		Assert.Equal(640, Widget("Background").GetTexture().width);

		Game.Do("click BtnRemovePicture", "click YesBtn");
		Assert.StartsWith("Bg", Widget("Background").GetTexture().name);
		Assert.True(Widget("BtnTakePicture").GetVisibility());
		Game.Do("click BtnBack", "wait 1");
		Assert.DoesNotContain(PhotoManager.pFullImageName, GameSettings.pInstance.pPairData.GetValue(ABCBook._BackgroundKey + "A"));
	}

	[Fact]
	public void SavingThePageWritesItFlashesShrinksAndTellsUntilTheQuotaIsFull()
	{
		OpenBook();
		// The full image is screen-sized and the thumbnail 249x189, named for user 42; a copy of
		// the full image goes to DeviceGallery.
		UserInfo.pInstance = new UserInfo { UserID = "42" };
		Game.Do("click BtnABCSaveIcon", "wait 0.2");
		AssertPng(Saved(ABCBook.pFullImageName + "0.png"), Screen.width, Screen.height);
		AssertPng(Saved("42-Thumbnail0.png"), 249, 189);
		Assert.True(File.Exists(Path.Combine(Game.DataPath, "DeviceGallery", ABCBook.pFullImageName + "0.png")));
		Assert.True(Game.Printed("sound CameraClickSFX on SFX_Pool"));
		// At 0.2 s the flash is still bright and the shrink image runs with Back hidden; 12 s
		// later it is gone and the dialog shows.
		Assert.True(((CameraFlash)Object.FindObjectOfType(typeof(CameraFlash)))._CurrentBrightness > 0.5f);
		Assert.True(Widget("ShrinkImage").GetVisibility());
		Assert.False(Widget("BtnBack").GetVisibility());

		Game.Do("wait 12");
		Assert.False(Widget("ShrinkImage").GetVisibility());
		Assert.Equal("The picture is saved to My Album. To see the picture tap My Album.", Dialog());
		Game.Do("click OKBtn");

		// With page 0 saved and a photo written, the next save is refused and no page 1 appears.
		Game.WritePng(PhotoManager.pFullImageName + "0.png", 8, 8);
		Game.Do("click BtnABCSaveIcon", "wait 0.2");
		Assert.Equal("Failed to save the image. Please delete old Images from My Album.", Dialog());
		Assert.False(File.Exists(Saved(ABCBook.pFullImageName + "1.png")));
	}

	[Fact]
	public void CameraRefusedUnavailableClosedOrOverQuota()
	{
		OpenBook();
		AndroidPermissionsManager._PermissionsGranted = false;
		Game.Do("click BtnTakePicture", "click BtnCamera", "wait 0.5");
		Assert.Equal("Permission to take pictures and record video is required to access this feature.", Dialog());
		Game.Do("click OKBtn");

		AndroidPermissionsManager._PermissionsGranted = true;
		// A camera closed without a photo leaves no loading gear and writes no file.
		EtceteraAndroid._CameraPhoto = null;
		Game.Do("click BtnTakePicture", "click BtnCamera", "wait 0.5");
		Assert.False(UtUtilities.IsLoadingGearVisible());
		Assert.Empty(Directory.GetFiles(Game.DataPath, PhotoManager.pFullImageName + "*"));

		// The finally block clears the variable even if a click throws, so later tests still get a
		// camera.
		System.Environment.SetEnvironmentVariable("GAME_CAMERA", "none");
		try { Game.Do("click BtnTakePicture", "click BtnCamera"); }
		finally { System.Environment.SetEnvironmentVariable("GAME_CAMERA", null); }
		Assert.Equal("Camera is unavailable on your device.", Dialog());
		Game.Do("click OKBtn");

		Game.WritePng(PhotoManager.pFullImageName + "0.png", 8, 8);
		Game.WritePng(ABCBook.pFullImageName + "0.png", 8, 8);
		// A photo and a page are in the folder and the camera returns a named file, so the take is
		// refused on the quota and no photo 1 is written.
		EtceteraAndroid._CameraPhoto = "unused.png";
		Game.Do("click BtnTakePicture", "click BtnCamera", "wait 0.5");
		Assert.Equal("Failed to save the image. Please delete old Images from My Album.", Dialog());
		Assert.False(File.Exists(Saved(PhotoManager.pFullImageName + "1.png")));
	}

	[Fact]
	public void NoCameraRemovesThePhotoTrayAndPictureButtons()
	{
		System.Environment.SetEnvironmentVariable("GAME_CAMERA", "none");
		try { OpenBook(); }
		finally { System.Environment.SetEnvironmentVariable("GAME_CAMERA", null); }
		// With no camera at opening, these buttons are missing entirely rather than just hidden.
		Assert.Null(Engine.FindActive("BtnTakePicture"));
		Assert.Null(Engine.FindActive("BtnABCPhotoTrayIcon"));
	}

	[Fact]
	public void GallerySlotTogglesBetweenThumbnailAndFullPicture()
	{
		Game.Start();
		Game.Do("wait 2");
		Game.WritePng(ABCBook.pThumbnailName + "0.png", 249, 189);
		Game.WritePng(ABCBook.pFullImageName + "0.png", 1024, 768);
		Game.WritePng(ABCBook.pThumbnailName + "1.png", 249, 189);
		Game.Do("open PfUiGallery", "wait 0.1");
		string lSlot = ABCBook.pThumbnailName + "0/";
		Assert.Equal(249, Widget(lSlot + "BkgScreenShot").GetTexture().width);
		// A picture whose full image is gone stays a thumbnail, and the gallery takes taps again.
		Game.Do("click " + ABCBook.pThumbnailName + "1/BkgFrame", "wait 0.1");
		Assert.False(UtUtilities.IsLoadingGearVisible());
		Assert.True(Widget(ABCBook.pThumbnailName + "1/BkgFrame").GetVisibility());

		// Tapping a slot that has a full image shows it at full size in BkgFullScreen and hides
		// the page menu.
		Game.Do("click " + lSlot + "BkgFrame", "wait 0.1");
		KAWidget lFull = Widget("BkgFullScreen");
		Assert.True(lFull.GetVisibility());
		Assert.Equal(ABCBook.pFullImageName + "0.png", lFull.GetTexture().name);
		Assert.Equal(1024, lFull.GetTexture().width);
		Assert.False(Engine.FindActive("MenuPages").GetComponent<KAUIMenu>().GetVisibility());

		// A tap on the full view hides it, drops its texture and shows the slot again.
		Game.Do("click BkgFullScreen");
		Assert.False(lFull.GetVisibility());
		Assert.Null(lFull.GetTexture());
		Assert.True(Widget(lSlot + "BkgFrame").GetVisibility());
	}
}
