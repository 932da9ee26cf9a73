/*
 * Plays levels from the level select onward through the host and checks the spots, stars, timer,
 * Search, the pass and fail panels, scene changes, idle animations and the viewport camera. Entry
 * is always by clicks, so every check also covers the menus' wiring. Timings count whole frames at
 * 30 a second, including Enter's last 0.1 s wait.
 */
using UnityEngine;
using Xunit;

public class PlayTests : Game
{
	/// <summary>
	/// Through the implicit operator, this is (0, 0, 1, 150/255 ≈ 0.588), the colour a found spot's
	/// button is given.
	/// </summary>
	static readonly Color found = (Color)new Color32(0, 0, 255, 150);

	static void FindFive (int level)
	{
		// Five clicks cover all ten spots, since a find also marks the partner, as Click1 does
		// Click6 and Click2 does Click7 below. A spot already found ignores the click.
		for (int k = 1; k <= 5; k++) Run("click Level" + level + "/Click" + k);
	}

	static void AssertReset (int level)
	{
		for (int k = 1; k <= 10; k++) Assert.True(Get<UIButton>("Level" + level + "/Click" + k).enabled);
		for (int k = 1; k <= 5; k++) Assert.Equal("star_empty", Get<UISprite>("star" + k).spriteName);
		// The slider is back to nearly full.
		Assert.True(Get<UISlider>("Time").value > 0.99f);
		Assert.False(Get<AudioSource>("Time").enabled);
		Assert.True(Get<UIButton>("Search").enabled);
		Assert.True(Find("Search").GetComponent<iTween>().enabled);
	}

	[Fact]
	public void AFindMarksTheSpotAndItsPartnerAndTheFifthPassesTheLevel ()
	{
		Enter(2, 2);
		// The level played sits at x 0 and the others wait at 5; a passed level later moves to -5.
		Assert.Equal(0, X("Level2"));
		Assert.Equal(5, X("Level1"));
		Assert.Equal(5, X("Level9"));
		Fresh();

		Run("click Level2/Click1");
		foreach (string spot in new[] { "Level2/Click1", "Level2/Click6" })
		{
			Assert.False(Get<UIButton>(spot).enabled);
			Assert.Equal(found, Get<UIButton>(spot).disabledColor);
		}
		Assert.Contains("sound click", Fresh());
		Assert.Equal("star", Get<UISprite>("star1").spriteName);
		// A found spot or its partner, clicked again, plays no sound and adds no star.
		Run("click Level2/Click1", "click Level2/Click6");
		Assert.DoesNotContain("sound click", Fresh());
		Assert.Equal("star_empty", Get<UISprite>("star2").spriteName);

		FindFive(2);
		Assert.Equal("star", Get<UISprite>("star5").spriteName);
		// The pass sound comes between 12 and 15 frames after the fifth find.
		Run("wait 0.4");
		Assert.DoesNotContain("sound pass", Fresh());
		Run("wait 0.1");
		Assert.Contains("sound pass", Fresh());
		// Passing level 2 saves PassLevel 3.
		Assert.Equal(3, PlayerPrefs.GetInt("PassLevel", 0));
		Assert.True(Find("BgGray").activeInHierarchy);
		Run("wait 1");
		Assert.Equal(0, X("PnlPass"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelKeepsTheProgress ()
	{
		Enter(2, 9);
		FindFive(2);
		Run("wait 1");
		// Passing level 2 again does not lower a saved 9.
		Assert.Equal(9, PlayerPrefs.GetInt("PassLevel", 0));
	}

	[Fact]
	public void SearchFindsTheFirstUnfoundSpotOncePerLevel ()
	{
		Enter(1, 1);
		Run("click Level1/Click1", "click Search");
		Assert.False(Get<UIButton>("Level1/Click2").enabled);
		Assert.False(Get<UIButton>("Level1/Click7").enabled);
		Assert.True(Get<UIButton>("Level1/Click3").enabled);
		Assert.Equal("star", Get<UISprite>("star2").spriteName);
		Assert.False(Get<UIButton>("Search").enabled);
		float scale = Find("Search").transform.localScale.x;
		Run("wait 0.5");
		// After its use, the Search button's pulse stops, so its scale holds still.
		Assert.Equal(scale, Find("Search").transform.localScale.x);

		FindFive(1);
		// Two seconds let the pass panel arrive before Next is clicked.
		Run("wait 2", "click BtnPassNext", "wait 0.1");
		Assert.True(Get<UIButton>("Search").enabled);
		FindFive(2);
		Fresh();
		Run("click Search");
		// With every spot found, Search plays nothing and stays enabled.
		Assert.DoesNotContain("sound click", Fresh());
		Assert.True(Get<UIButton>("Search").enabled);
	}

	[Fact]
	public void TheTimerRunsOutInTwentySecondsAndFailsTheLevel ()
	{
		Enter(1, 1);
		// With Enter's 0.1 s counted, the checks fall near 14.0, 14.5, 19.9 and 20.2 seconds into
		// the level. They bracket the warning sound and the 20-second end.
		Run("wait 13.9");
		Assert.False(Get<AudioSource>("Time").enabled);
		Run("wait 0.5");
		Assert.True(Get<AudioSource>("Time").enabled);
		Run("wait 5.4");
		Assert.True(Get<UISlider>("Time").value > 0);
		Assert.DoesNotContain("sound fail", Printed);
		Run("wait 0.3");
		Assert.Equal(0, Get<UISlider>("Time").value);
		Assert.Contains("sound fail", Printed);
		Run("wait 1.6");
		Assert.True(Find("BgGray").activeInHierarchy);
		Assert.Equal(0, X("PnlFail"));

		Fresh();
		Run("click Level1/Click1", "click Search");
		// After a failure, spots and Search no longer react.
		Assert.DoesNotContain("sound", Fresh());
		Assert.True(Get<UIButton>("Level1/Click2").enabled);
	}

	[Fact]
	public void PassNextPlaysTheNextLevelInTheSameScene ()
	{
		Enter(2, 2);
		Run("click Search");
		FindFive(2);
		Run("wait 2", "click BtnPassNext");
		AssertReset(3);
		Assert.False(Find("BgGray").activeInHierarchy);
		Run("wait 3");
		Assert.Equal(-5, X("Level2"));
		Assert.Equal(0, X("Level3"));
		Assert.Equal(5, X("PnlPass"));
	}

	[Theory]
	[InlineData(9, "BtnPassNext", "Scene2")]
	[InlineData(9, "BtnPassClose", "Scene2")]
	[InlineData(45, "BtnPassNext", "SelectLevel")]
	[InlineData(45, "BtnPassClose", "SelectLevel")]
	public void PassingTheLastLevelOfASceneLeavesIt (int level, string button, string scene)
	{
		// Level 9 ends Scene1 and level 45 ends Scene5. Next and Close both leave, and the
		// following level, Level10 or Level46, ends up at x 0.
		Enter(level, level);
		FindFive(level);
		Run("wait 2");
		Fresh();
		Run("click " + button, "wait 0.1");
		Assert.Contains("scene " + scene, Fresh());
		Assert.Equal(0, X("Level" + (level + 1)));
	}

	[Theory]
	[InlineData("BtnFailClose")]
	[InlineData("BtnFailRestart")]
	public void FailCloseAndRestartReplayTheSameLevel (string button)
	{
		Enter(4, 4);
		// A 21.5-second wait outlasts the 20-second timer and lets the fail panel arrive.
		Run("click Search", "click Level4/Click3", "wait 21.5", "click " + button);
		Assert.Equal(4, SceneLevel.currentLevel);
		Assert.Equal(0, X("Level4"));
		AssertReset(4);
		Assert.False(Find("BgGray").activeInHierarchy);
		Run("wait 1");
		Assert.Equal(5, X("PnlFail"));
	}

	[Fact]
	public void BackAndHomePulseAndLeave ()
	{
		Enter(1, 1);
		Run("wait 0.5");
		// Half a second in, Back is mid-pulse, between 0.91 and 0.99 of its size.
		Assert.InRange(Find("Back").transform.localScale.x, 0.91f, 0.99f);
		Run("click Back", "wait 0.5");
		Assert.Contains("scene SelectLevel", Fresh());
		Assert.InRange(Find("Home").transform.localScale.x, 0.91f, 0.99f);
		Run("click Home", "wait 0.1");
		Assert.Contains("scene Main", Fresh());
	}

	[Fact]
	public void TheLightAndThePageButtonsSwingBackAndForth ()
	{
		Start(passLevel: 1);
		Run("wait 1.9");
		// The light swings past 30 degrees and back below 6 about two seconds later.
		Assert.True(Find("Light").transform.eulerAngles.z > 30);
		Run("wait 2");
		Assert.True(Find("Light").transform.eulerAngles.z < 6);

		Run("click Start", "wait 1.4");
		Assert.True(Find("BtnNext").transform.eulerAngles.z > 12);
		Run("wait 1.5");
		Assert.True(Find("BtnNext").transform.eulerAngles.z < 3);
	}

	[Fact]
	public void TheViewportFollowsItsCorners ()
	{
		Enter(1, 1);
		Camera camera = Get<Camera>("Viewport");
		// Moving TopLeft to y 1 lifts its pixel from 480 to 640. The height becomes 480/640 = 0.75
		// of the screen, and orthographicSize becomes half of the 1.5 world units between the
		// corners.
		Assert.Equal(new Rect(1 / 6f, 0.25f, 1 / 3f, 0.5f), camera.rect);
		Assert.Equal(0.5f, camera.orthographicSize);

		Find("TopLeft").transform.position = new Vector3(-1, 1, 0);
		Run("wait 0.1");
		Assert.Equal(0.75f, camera.rect.height);
		Assert.Equal(0.75f, camera.orthographicSize);
	}
}
