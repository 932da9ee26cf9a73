/*
 * Exercises the level-select screen through scripted clicks and waits, checking which page shows,
 * which levels are locked, and what gets logged. Each test first calls Open, then reads page x
 * positions, active buttons, sprites, SceneLevel fields and printed lines.
 */
using UnityEngine;
using Xunit;

public class SelectLevelTests : Game
{
	void Open (int passLevel, int currentLevel)
	{
		Start(passLevel);
		// Set after Start so the select screen, opened by the Start click, sees this current
		// level.
		SceneLevel.currentLevel = currentLevel;
		Run("click Start", "wait 0.1");
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(12, 2)]
	[InlineData(50, 6)]
	public void ThePageHoldingTheCurrentLevelIsShown (int currentLevel, int page)
	{
		Open(54, currentLevel);
		// Pages before the shown one sit at x -5, later ones at 5, and the shown one at 0. The
		// data fits ten levels per page, so level 12 lands on page 2.
		for (int p = 1; p <= 6; p++) Assert.Equal(p < page ? -5 : p > page ? 5 : 0, X("Page" + p));
		Assert.Equal(page > 1, Find("BtnPre").activeInHierarchy);
		Assert.Equal(page < 6, Find("BtnNext").activeInHierarchy);
	}

	[Fact]
	public void LevelsUpToTheProgressAreOpenWithTheirNumberAndTheRestLocked ()
	{
		Open(10, 12);
		for (int level = 1; level <= 10; level++)
		{
			Assert.Equal("level_bg", Get<UISprite>("Level" + level).spriteName);
			Assert.Equal(level.ToString(), Get<UILabel>("Level" + level + "/Label").text);
		}
		Assert.Equal("level_bg_unclick", Get<UISprite>("Level11").spriteName);
		Assert.False(Find("Level11/Label").activeInHierarchy);

		// A locked level ignores the click: no sound, and currentLevel stays 12.
		Run("click Level11", "wait 0.1");
		Assert.DoesNotContain("sound click", Printed);
		Assert.Equal(12, SceneLevel.currentLevel);

		Run("click Level10", "wait 0.1");
		Assert.Equal(10, SceneLevel.currentLevel);
		Assert.Contains("scene Scene2", Printed);
		Assert.Equal(0, X("Level10"));
	}

	[Fact]
	public void PreAndNextTurnThePagesAndHideAtTheEnds ()
	{
		Open(10, 12);
		Run("click BtnNext", "wait 0.5");
		// Halfway through the slide, Page3 is between its start at 5 and its end at 0.
		Assert.InRange(X("Page3"), 2, 3);
		Run("wait 0.6");
		Assert.Equal(0, X("Page3"));
		Assert.Equal(-5, X("Page2"));

		// Only one earlier page exists, so the second click has nowhere to go.
		Run("click BtnPre", "click BtnPre", "wait 1.1");
		Assert.Equal(0, X("Page1"));
		Assert.Equal(5, X("Page2"));
		Assert.False(Find("BtnPre").activeInHierarchy);

		Run("click BtnNext", "click BtnNext", "click BtnNext", "click BtnNext", "click BtnNext", "wait 1.1");
		Assert.Equal(0, X("Page6"));
		Assert.False(Find("BtnNext").activeInHierarchy);
		Assert.True(Find("BtnPre").activeInHierarchy);
	}

	[Fact]
	public void HomeGoesToMain ()
	{
		Open(0, 1);
		// Clears earlier output so the next Fresh returns only what Home printed.
		Fresh();
		Run("click Home", "wait 0.1");
		Assert.Contains("scene Main", Fresh());
		Assert.NotNull(Find("MainControl"));
	}

	[Fact]
	public void SelectLevelLogsTheProgressAndAClickPicksTheLevelButKeepsTheProgress ()
	{
		// The stored scene progress should appear in the log as passScene.
		PlayerPrefs.SetInt("PassScene", 2);
		Open(5, 3);
		Assert.Contains("passScene 2", Printed);
		Assert.Contains("passLevel 5", Printed);
		Assert.Contains("currentLevel 3", Printed);

		Run("click Level1");
		Assert.Contains("sound click", Printed);
		Assert.Equal(1, SceneLevel.currentLevel);
		// Choosing a level changes only currentLevel, never the progress.
		Assert.Equal(5, SceneLevel.passLevel);
	}
}
