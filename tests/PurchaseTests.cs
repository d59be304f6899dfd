using UnityEngine;
using Xunit;

public class PurchaseTests
{
	static UiOptions OpenOptions(bool inNetwork = true)
	{
		Game.Start();
		Game.Do("wait 2", "open PfUiOptions");
		Application.internetReachability = inNetwork ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		return Engine.FindActive("PfUiOptions").GetComponent<UiOptions>();
	}

	[Fact]
	public void OptionsTogglesMuteAndAreSavedOnCloseThenReadBackAtTheNextStart()
	{
		OpenOptions();
		Game.Do("click BtnMusic", "click BtnSound");
		Assert.True(SnChannel._MuteMusicPools);
		Assert.True(SnChannel._MuteVOPools);
		Assert.True(Game.Printed("analytics event Parents - Options - Music"));
		Game.Do("click BtnClose");
		Assert.Null(Engine.FindActive("PfUiOptions"));

		Game.Start(inDataPath: Game.DataPath);
		Game.Do("wait 2", "open PfUiOptions");
		Assert.False(GameSettings.pInstance.pIsMusicOn);
		Assert.False(GameSettings.pInstance.pIsSFXOn);
		Assert.True(Engine.FindActive("BtnMusic").GetComponent<KAToggleButton>().IsChecked());

		// A change made elsewhere while the panel is open is not saved by its close.
		GameSettings.pInstance.pIsMusicOn = true;
		Game.Do("click BtnClose");
		Game.Start(inDataPath: Game.DataPath);
		Game.Do("wait 2");
		Assert.False(GameSettings.pInstance.pIsMusicOn);
	}

	[Fact]
	public void CreditsHideThePanelUntilTheirScrollEnds()
	{
		UiOptions lOptions = OpenOptions();
		Game.Do("click BtnCredits");
		Assert.False(lOptions.GetVisibility());
		Assert.NotNull(Engine.FindActive("TxtCredits"));
		Game.Do("wait 10");
		Assert.Null(Engine.FindActive("TxtCredits"));
		Assert.True(lOptions.GetVisibility());
	}

	[Fact]
	public void PrivacyOpensThePolicyOrWithNoNetworkTheDialogWhoseOkBringsThePanelBack()
	{
		UiOptions lOptions = OpenOptions(false);
		Game.Do("click BtnPrivacyPolicy");
		Assert.False(Game.Printed("url " + lOptions._PrivacyPolicyURL));
		Assert.False(lOptions.GetVisibility());
		Assert.Equal("Oops! You have lost connection to the server! Please check your connection and try again.", Engine.FindActive("TxtDialog").GetComponent<UILabel>().text);
		Game.Do("click OKBtn");
		Assert.True(lOptions.GetVisibility());
		Assert.Null(KAUI._GlobalExclusiveUI);

		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Game.Do("click BtnPrivacyPolicy");
		Assert.True(Game.Printed("url " + lOptions._PrivacyPolicyURL));
	}
}
