using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The album (level Gallery, UiAlbum): the saved pages, three a page.
public class AlbumTests
{
	static UiAlbum Album() { return Engine.FindActive("PfUiAlbum").GetComponent<UiAlbum>(); }
	static List<UiItem> Slots() { return Album()._Items.FindAll(i => i.GetName() == "BkgImage" && i.IsVisible()); }

	// Ten saved pages of user 42 (as the book names them), a thumbnail 249 wide, then the album from the title.
	static void OpenAlbum()
	{
		Game.Start();
		Game.Do("wait 2");
		UserInfo.pInstance = new UserInfo { UserID = "42" };
		for (int i = 0; i < 10; i++)
		{
			Game.WritePng("42-Thumbnail" + i + ".png", 249, 189);
			Game.WritePng("42-ScreenShot" + i + ".png", 1024, 768);
		}
		Game.Do("click BtnMyAlbum", "wait 1");
	}

	[Fact]
	public void TheAlbumShowsTheThumbnailsPagesTogglesTheFullPictureDeletesAndGoesBack()
	{
		OpenAlbum();
		Assert.Equal("Page 1 of 4", Album().FindItem("TxtPage")._Text);
		Assert.Equal(3, Slots().Count);
		Assert.Equal(249, Slots()[0].FindChildItemAt(0).GetTexture().width);
		Game.Do("click BtnAlbumArrowRight", "wait 1", "click BtnAlbumArrowRight", "wait 1", "click BtnAlbumArrowRight", "wait 1");
		Assert.Equal("Page 4 of 4", Album().FindItem("TxtPage")._Text);
		Assert.True(Slots()[0].FindChildItemAt(0).IsVisible());
		Assert.True(Slots()[1].FindChildItemAt(1).IsVisible());
		Game.Do("click BtnAlbumArrowLeft", "wait 1", "click BtnAlbumArrowLeft", "wait 1", "click BtnAlbumArrowLeft", "wait 1");

		Game.Do("click BkgFrame", "wait 1");
		UiItem lImage = Assert.Single(Slots()).FindChildItemAt(0);
		Assert.Equal(1024, lImage.GetTexture().width);
		Assert.Equal("42-ScreenShot0.png", lImage.GetTexture().name);
		Assert.Equal(new Vector2(800, 600), lImage.GetSize());
		Assert.False(Album().FindItem("BtnBack").IsVisible());
		Game.Do("click BkgScreenShot", "wait 1");
		Assert.Equal(3, Slots().Count);
		Assert.Equal(249, Slots()[0].FindChildItemAt(0).GetTexture().width);

		Game.Do("click BtnDelete");
		Assert.Equal("Do you want to Delete the picture?", Engine.FindActive("PfUiGenericDB(Clone)").GetComponent<UiGenericDB>().FindItem("TxtMessage")._Text);
		Game.Do("click NoBtn", "click BtnDelete", "click YesBtn", "wait 1");
		Assert.False(File.Exists(Path.Combine(Game.DataPath, "42-Thumbnail0.png")));
		Assert.False(File.Exists(Path.Combine(Game.DataPath, "42-ScreenShot0.png")));
		Assert.True(File.Exists(Path.Combine(Game.DataPath, "42-Thumbnail1.png")));
		Assert.Equal(3, Slots().FindAll(s => s.FindChildItemAt(0).IsVisible()).Count);

		Game.Do("click BtnBack", "wait 1");
		Assert.Equal("MainMenu", Game.Level);
	}

	// A page goes when a whole page of slots is empty, counted by slot after the files are gone: with
	// pictures 4 to 9 left in two pages, deleting 4 keeps both.
	[Fact]
	public void DeletingKeepsAPageWhileItsSlotsHoldPictures()
	{
		OpenAlbum();
		for (int i = 0; i < 5; i++)
			Game.Do("click BtnDelete", "click YesBtn", "wait 1");
		Assert.Equal("Page 1 of 2", Album().FindItem("TxtPage")._Text);
		Game.Do("click BtnAlbumArrowRight", "wait 1");
		Assert.Equal(2, Slots().FindAll(s => s.FindChildItemAt(0).IsVisible()).Count);
	}
}
