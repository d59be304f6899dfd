using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The album (level Gallery, UiAlbum): the saved pages, three a page.
public class AlbumTests
{
	static UiAlbum Album() { return Engine.FindActive("PfUiAlbum").GetComponent<UiAlbum>(); }
	static List<UiItem> Slots() { return Album()._Items.FindAll(i => i.GetName() == "BkgImage" && i.IsVisible()); }

	// Four saved pages (as the book names them), a thumbnail 249 wide, then the album from the title.
	static void OpenAlbum()
	{
		Game.Start();
		for (int i = 0; i < 4; i++)
		{
			File.WriteAllBytes(Path.Combine(Game.DataPath, "Thumbnail" + i + ".png"), new Texture2D(249, 189).EncodeToPNG());
			File.WriteAllBytes(Path.Combine(Game.DataPath, "ScreenShot" + i + ".png"), new Texture2D(1024, 768).EncodeToPNG());
		}
		Game.Do("wait 2", "click BtnMyAlbum", "wait 1");
	}

	[Fact]
	public void TheAlbumShowsTheThumbnailsPagesTogglesTheFullPictureDeletesAndGoesBack()
	{
		OpenAlbum();
		Assert.Equal("Page 1 of 2", Album().FindItem("TxtPage")._Text);
		Assert.Equal(3, Slots().Count);
		Assert.Equal(249, Slots()[0].FindChildItemAt(0).GetTexture().width);
		Game.Do("click BtnAlbumArrowRight", "wait 1");
		Assert.Equal("Page 2 of 2", Album().FindItem("TxtPage")._Text);
		Assert.True(Slots()[0].FindChildItemAt(0).IsVisible());
		Assert.True(Slots()[1].FindChildItemAt(1).IsVisible());
		Game.Do("click BtnAlbumArrowLeft", "wait 1");

		Game.Do("click BkgFrame", "wait 1");
		UiItem lImage = Assert.Single(Slots()).FindChildItemAt(0);
		Assert.Equal(1024, lImage.GetTexture().width);
		Assert.Equal(new Vector2(800, 600), lImage.GetSize());
		Assert.False(Album().FindItem("BtnBack").IsVisible());
		Game.Do("click BkgScreenShot", "wait 1");
		Assert.Equal(3, Slots().Count);
		Assert.Equal(249, Slots()[0].FindChildItemAt(0).GetTexture().width);

		Game.Do("click BtnDelete");
		Assert.Equal("Do you want to Delete the picture?", Engine.FindActive("PfUiGenericDB(Clone)").GetComponent<UiGenericDB>().FindItem("TxtMessage")._Text);
		Game.Do("click NoBtn", "click BtnDelete", "click YesBtn", "wait 1");
		Assert.False(File.Exists(Path.Combine(Game.DataPath, "Thumbnail0.png")));
		Assert.False(File.Exists(Path.Combine(Game.DataPath, "ScreenShot0.png")));
		Assert.True(File.Exists(Path.Combine(Game.DataPath, "Thumbnail1.png")));
		Assert.Equal(3, Slots().FindAll(s => s.FindChildItemAt(0).IsVisible()).Count);

		Game.Do("click BtnBack", "wait 1");
		Assert.Equal("MainMenu", Game.Level);
	}
}
