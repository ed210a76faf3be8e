/*
 * Drives the splash, menu and level-select scenes frame by frame, calling their scripts' public
 * methods directly, then checks which level is loaded and where objects stand.
 */
using UnityEngine;
using Xunit;

// The splash, the menu, the level select.
public class MenuTests
{
	[Fact]
	public void SplashLoadsTheMenuAfterOneAndAHalfSecondsAndKeepsGameCenter()
	{
		Game.Start("0");
		// At 0.02 s a frame, Run(1.4f) steps 70 frames; the level must still be "0" here and
		// change within the next 0.2 s, so the switch falls between 1.4 and 1.6 s.
		Game.Run(1.4f);
		Assert.Equal("0", Application.loadedLevelName);
		Assert.True(GameObject.Find("GameCenterEventListener(Clone)") && GameObject.Find("GameCenterManager(Clone)"));
		// The stub's autorotate flags all start true, so false here means the splash turned them
		// off.
		Assert.False(iPhoneKeyboard.autorotateToPortrait || iPhoneKeyboard.autorotateToLandscapeLeft);
		Game.Run(0.2f);
		Assert.Equal("1", Application.loadedLevelName);
		Assert.True(GameObject.Find("GameCenter"));
	}

	[Theory]
	[InlineData("OnStart", "Example 2 - Scroll View")]
	[InlineData("OnTeamWork", "teamwork")]
	public void MenuButtonsFadeInAndLoadTheirLevel(string button, string level)
	{
		Game.Start("1");
		Game.Run(0.1f);
		GameObject fadeCube = GameObject.Find("fade cube");
		// Buttons are called by name through reflection, so each InlineData name must match a
		// public parameterless method of StartScript.
		typeof(StartScript).GetMethod(button).Invoke(Game.Find<StartScript>(), null);
		Game.Run(0.02f);
		Assert.True(fadeCube.renderer.material.color.a > 0);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void MenuSkiesLeapfrogAsTheCameraPasses()
	{
		Game.Start("1");
		GameObject sky1 = GameObject.Find("sky1");
		Game.Run(0.1f);
		Assert.Equal(-7f, sky1.transform.position.x);
		Game.Run(4);
		Assert.Equal(6.9f, sky1.transform.position.x, 3);
		Assert.True(Game.Find<StartRound>().transform.eulerAngles.y > 0);
	}

	[Fact]
	public void LevelSelectLoadsTheRunAndTheSnowRunOnlyPastABestOf2000()
	{
		Game.Start("Example 2 - Scroll View");
		// A best of exactly 2000 must leave the level select in place, while 2001 must load "3".
		PlayerPrefs.SetInt("Player Score", 2000);
		Game.Find<LevelLoader>().LoadSnow();
		Game.Run(0.1f);
		Assert.Equal("Example 2 - Scroll View", Application.loadedLevelName);
		PlayerPrefs.SetInt("Player Score", 2001);
		Game.Find<LevelLoader>().LoadSnow();
		Game.Run(0.1f);
		Assert.Equal("3", Application.loadedLevelName);
		Game.Start("Example 2 - Scroll View");
		Game.Find<LevelLoader>().Load();
		Game.Run(0.1f);
		Assert.Equal("2", Application.loadedLevelName);
	}
}
