/*
 * Drives the main menu and level select through the host's text commands and checks what the
 * scripts leave on scene objects, in saved ints and in printed output. Each test starts afresh as
 * a new install, optionally with a saved PassLevel or Hongbao, then advances time with waits at 30
 * frames a second.
 */
using UnityEngine;
using Xunit;

public class MainTests : Game
{
	[Fact]
	public void MenuIsAnimatedAndStartOpensTheLevelSelectWithTheSavedProgress ()
	{
		Start(passLevel: 3);
		Run("wait 0.5");
		Assert.True(Find("Logo").transform.eulerAngles.z > 1);
		Assert.True(Find("Start").transform.localScale.x < 0.95f);

		Run("click Start", "wait 0.1");

		Assert.Contains("scene SelectLevel", Printed);
		Assert.Equal("level_bg", Get<UISprite>("Level3").spriteName);
		Assert.True(Get<UIButton>("Level3").enabled);
		// A level past the saved PassLevel gets the unclick sprite and a disabled button.
		Assert.Equal("level_bg_unclick", Get<UISprite>("Level4").spriteName);
		Assert.False(Get<UIButton>("Level4").enabled);
	}

	[Theory]
	[InlineData("Hongbao", "PnlHonbao", "BtnHideHonbao", "Info", "PnlInfo")]
	[InlineData("Info", "PnlInfo", "BtnHideInfo", "Hongbao", "PnlHonbao")]
	public void APanelCoversTheMenuOnlyWhileTheOtherIsAway (string open, string panel, string close, string other, string otherPanel)
	{
		Start();
		Run("click " + open, "wait 1.5");
		Assert.Equal(0, X(panel));
		Assert.True(Find("BgGrey").activeInHierarchy);
		Assert.False(Get<UIButton>("Start").enabled);
		// While one panel is open, Start loads nothing and the other panel stays at x 5.
		Run("click Start", "click " + other, "wait 1.5");
		Assert.DoesNotContain("scene SelectLevel", Printed);
		Assert.Equal(5, X(otherPanel));

		Run("click " + close);
		Assert.True(Get<UIButton>("Start").enabled);
		// BgGrey outlasts this 27-frame wait after the close and is gone three frames later.
		Run("wait 0.9");
		Assert.True(Find("BgGrey").activeInHierarchy);
		Run("wait 0.1");
		Assert.False(Find("BgGrey").activeInHierarchy);
		Assert.Equal(5, X(panel));
	}

	[Theory]
	[InlineData(80, "49")]
	[InlineData(7, "7")]
	public void RedPacketLabelShowsTheSavedBalanceUpTo49 (int saved, string shown)
	{
		Start(hongbao: saved);
		Assert.Equal("话费券: " + shown + "¥", Get<UILabel>("LblHongbao").text);
	}

	[Fact]
	public void QuitEndsTheGame ()
	{
		Start();
		Assert.False(Run("click Quit"));
		Assert.Contains("Application.Quit", Printed);
	}

	[Fact]
	public void MainAsksForAnInterstitialAndTuijianForTheOfferWall ()
	{
		Start();
		Assert.Contains("activity ShowInterstitialAd", Printed);
		Assert.DoesNotContain("activity ShowWallAd", Printed);
		Run("click Tuijian");
		Assert.Contains("activity ShowWallAd", Printed);
	}
}
