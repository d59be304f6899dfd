using System.IO;
using UnityEngine;
using Xunit;

public class PictureTests
{
	static readonly byte[] PngSignature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

	static void WritePng(string inPath, int inWidth, int inHeight)
	{
		File.WriteAllBytes(inPath, new Texture2D(inWidth, inHeight).EncodeToPNG());
	}

	// The file is a real PNG of that size.
	static void AssertPng(string inPath, int inWidth, int inHeight)
	{
		byte[] lBytes = File.ReadAllBytes(inPath);
		Assert.Equal(PngSignature, lBytes[..8]);
		Texture2D lTexture = new Texture2D(2, 2);
		Assert.True(lTexture.LoadImage(lBytes));
		Assert.Equal((inWidth, inHeight), (lTexture.width, lTexture.height));
	}

	static KAWidget Widget(string inName) { return Engine.FindActive(inName).GetComponent<KAWidget>(); }

	[Fact]
	public void GallerySlotTogglesBetweenThumbnailAndFullPicture()
	{
		Game.Start();
		Game.Do("wait 2");
		WritePng(Path.Combine(Game.DataPath, ABCBook.pThumbnailName + "0.png"), 249, 189);
		WritePng(Path.Combine(Game.DataPath, ABCBook.pFullImageName + "0.png"), 1024, 768);
		Game.Do("open PfUiGallery", "wait 0.1");
		string lSlot = ABCBook.pThumbnailName + "0/";
		Assert.Equal(249, Widget(lSlot + "BkgScreenShot").GetTexture().width);

		Game.Do("click " + lSlot + "BkgFrame", "wait 0.1");
		KAWidget lFull = Widget("BkgFullScreen");
		Assert.True(lFull.GetVisibility());
		Assert.Equal(ABCBook.pFullImageName + "0.png", lFull.GetTexture().name);
		Assert.Equal(1024, lFull.GetTexture().width);
		Assert.False(Engine.FindActive("MenuPages").GetComponent<KAUIMenu>().GetVisibility());

		Game.Do("click BkgFullScreen");
		Assert.False(lFull.GetVisibility());
		Assert.Null(lFull.GetTexture());
		Assert.True(Widget(lSlot + "BkgFrame").GetVisibility());
	}
}
