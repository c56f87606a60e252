using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void FirstLaunchLoadsToTheMenu()
	{
		play = Scene.Build(false);
		Scene.Play(3);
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
