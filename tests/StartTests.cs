/*
 * Checks the start of the game: a first launch loading to the menu with its defaults, a later
 * launch restoring saved values, the tutorial tap sequence and both builds reaching play. The
 * "first" preference tells the two launches apart.
 */
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void FirstLaunchLoadsToTheMenu()
	{
		play = Scene.Build(false);
		Scene.Play(3);
		// At 3 s the loading screen is half faded and the menu is not up yet; by 6.5 s the store
		// has loaded and the defaults apply, 20 oxygen (also saved) and a best of 2000.
		Assert.Equal(0.5f, GameObject.Find("loading").renderer.material.color.a, 2);
		Assert.False(Shown("btn_shop"));
		Scene.Play(3.5f);
		Assert.Contains("Store Loaded", Log);
		Assert.Equal("20", Text("oxy_count"));
		Assert.Equal("HI SCORE: 2000m", Text("hiscore"));
		Assert.Equal(20, PlayerPrefs.GetInt("oxy"));
		foreach (string button in new[] { "btn_facebook", "btn_leaderboard", "btn_achievements", "btn_more_games", "btn_shop" })
			Assert.True(Shown(button), button);
	}
}

public class StartRunTests : SceneTest
{
	[Fact]
	public void LaterLaunchLoadsWhatWasSaved()
	{
		// Setting first to 1 makes this a later launch, so the saved values replace the defaults.
		PlayerPrefs.SetInt("first", 1);
		PlayerPrefs.SetInt("oxy", 33);
		PlayerPrefs.SetInt("hisc", 4321);
		Menu();
		Assert.Equal("33", Text("oxy_count"));
		Assert.Equal("HI SCORE: 4321m", Text("hiscore"));
	}

	[Fact]
	public void TapStartsARunWithTheTutorialThenASecondTapPlays()
	{
		Menu();
		// The first tap shows the tutorial (status 1) until a second tap starts play; one second
		// then covers 50 m.
		Scene.Tap(640, 360);
		Assert.Equal(1, play.get_status());
		Assert.True(Shown("tutorial"));
		Assert.False(Shown("btn_shop"));
		Scene.Play(0.5f);
		Assert.Equal(1, play.get_status());
		Scene.Tap(640, 360);
		Assert.Equal(2, play.get_status());
		Assert.False(Shown("tutorial"));
		Scene.Play(1);
		Assert.Equal("50.0m", Text("meters"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void BothBuildsReachPlay(bool ios)
	{
		Menu(ios);
		Assert.Contains("Store Loaded", Log);
		StartRun();
		Scene.Play(1);
		Assert.Equal(2, play.get_status());
	}
}
