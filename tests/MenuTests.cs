/*
 * Steps the splash and menu scenes to check scene loads, star art, level locks, the quit button
 * and the shop. Each test sets prefs or the platform first, builds a scene, and counts frames or
 * taps before it reads Application state.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void SplashWaitsItsWholeSecondsThenLoadsTheMenu ()
	{
		// Nothing loads for 120 frames. The menu loads on frame 121.
		Scenes.Build("splash");
		Frames(120);
		Assert.Equal("splash", Application.loadedLevelName);
		Frames(1);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void OpenLevelShowsItsStarsAndOpensASecondAfterTheLoadingScene ()
	{
		// Stars1 set to 2 shows Stars_2 on level 1. Level 2 stays locked with Stars_0.
		PlayerPrefs.SetInt("Stars1", 2);
		Scenes.Build("menu");
		Frames(1);
		Assert.Equal("BotonLevel1", Art("Level1"));
		Assert.Equal("Stars_2", Art("Level1Stars"));
		Assert.Equal("BotonLevelCandado", Art("Level2"));
		Assert.Equal("Stars_0", Art("Level2Stars"));
		Click(80, 240);
		Assert.Equal("loading", Application.loadedLevelName);
		// The click loads "loading" at once. That scene waits 59 more frames and opens level 1 on
		// the 60th.
		Frames(59);
		Assert.Equal("loading", Application.loadedLevelName);
		Frames(1);
		Assert.Equal("1", Application.loadedLevelName);
	}

	[Fact]
	public void TheTenthTapOnALockedLevelUnlocksIt ()
	{
		Scenes.Build("menu");
		// Nine taps leave level 2 locked. The tenth unlocks it without leaving the menu.
		for(int tap = 0; tap < 9; tap++)
			Click(240, 240);
		Assert.Equal("BotonLevelCandado", Art("Level2"));
		Click(240, 240);
		Assert.Equal("BotonLevel2", Art("Level2"));
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void PhonesOpenALevelOnlyOnATouchThatBegins ()
	{
		Application.platform = RuntimePlatform.Android;
		Scenes.Build("menu");
		Touch(80, 240, TouchPhase.Ended);
		Assert.Equal("menu", Application.loadedLevelName);
		Touch(80, 240, TouchPhase.Began);
		Assert.Equal("loading", Application.loadedLevelName);
	}

	[Fact]
	public void TheQuitButtonQuitsOnAClick ()
	{
		Scenes.Build("menu");
		// Quitting sets Application.quit and loads no scene.
		Click(400, 80);
		Assert.True(Application.quit);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void ShopClickLoadsTheStore ()
	{
		Scenes.Build("menu");
		Click(80, 80);
		Assert.Equal("Store", Application.loadedLevelName);
	}

	[Fact]
	public void ShopRemovesItselfWhenTheGameIsBought ()
	{
		// Unlock set to 1 makes the Shop object remove itself within the first frame.
		PlayerPrefs.SetInt("Unlock", 1);
		Scenes.Build("menu");
		Frames(1);
		Assert.Null(GameObject.Find("Shop"));
	}

	[Fact]
	public void ShopTouchOpensTheStoreAddressOnlyWhenNivelDesbloqueado ()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		Scenes.Build("menu");
		// The began touch opens no URL until nivelDesbloqueado is set. After that, the same touch
		// opens one and the menu stays loaded.
		Input.touches = new[] { new Touch { position = new Vector2(80, 80), phase = TouchPhase.Began } };
		Host.Frame();
		Assert.Null(Application.openedURL);
		Get<LoadLevelShop>("Shop").nivelDesbloqueado = true;
		Input.touches = new[] { new Touch { position = new Vector2(80, 80), phase = TouchPhase.Began } };
		Host.Frame();
		Assert.NotNull(Application.openedURL);
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
