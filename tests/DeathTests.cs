/*
 * Checks what follows a death: the high score update, the continue panel and its oxygen price, and
 * the back key both in a run and on the menu. Crash(score) ends a run at the given distance, and
 * time is then advanced with Scene.Play. In the asserts, status 0 is the menu, 2 a run, 3 the
 * death sequence and 4 the continue panel. Results are read from shown buttons, texts, PlayerPrefs
 * and the Log.
 */
using UnityEngine;
using Xunit;

public class DeathTests : SceneTest
{
	[Fact]
	public void NewHighScoreIsShownSavedAndSubmittedThenTheContinuePanelOpens()
	{
		Menu();
		Crash(2500);
		Assert.Equal("HI SCORE: 2500m", Text("hiscore"));
		Assert.Equal(2500, PlayerPrefs.GetInt("hisc"));
		Assert.Contains("[Play Games] score 2500 submitted", Log);
		// The panel opens between 1.8 s and 2.1 s after the crash, when status 3 becomes 4 and
		// btn_contplay appears.
		Scene.Play(1.8f);
		Assert.Equal(3, play.get_status());
		Assert.False(Shown("btn_contplay"));
		Scene.Play(0.3f);
		Assert.Equal(4, play.get_status());
		Assert.True(Shown("btn_contplay"));

		// After a reset the menu still shows 2500, so the score was persisted.
		Engine.Reset();
		Menu();
		Assert.Equal("HI SCORE: 2500m", Text("hiscore"));
	}

	[Fact]
	public void ShorterRunKeepsTheHighScore()
	{
		Menu();
		Crash(1500);
		// 2000 is the first-launch high score, so a 1500 m run changes nothing and submits
		// nothing.
		Assert.Equal("HI SCORE: 2000m", Text("hiscore"));
		Assert.DoesNotContain("submitted", Log);
	}

	[Fact]
	public void ContinueCostsTenOxygenAndResumesInSlowMotion()
	{
		Menu();
		Crash(300);
		Scene.Play(2.2f);
		Assert.False(Shown("btn_shop100"));
		Assert.True(Scene.Tap("btn_contplay"));
		// Continue takes 10 from the starting 20 and resumes with matrix time near 0.25, so after
		// one second the distance is still between 300 and 360.
		Assert.Equal(10, play.get_oxy_count());
		Assert.Equal(2, play.get_status());
		Assert.False(Shown("btn_contplay"));
		Assert.InRange(play.get_matrix_time(), 0.25f, 0.26f);
		Scene.Play(1);
		Assert.InRange(float.Parse(Text("meters").TrimEnd('m')), 300, 360);
		Assert.Contains("[Analytics] ingame space continue 10ox", Log);
	}

	[Fact]
	public void ContinueIsLockedBelowTenAndMenuGoesBackWithTheBanner()
	{
		Menu();
		Set(play, "no_ads", 0);
		Crash();
		// 7 is below the price of 10, so both packs are offered and tapping the hidden continue
		// leaves status 4 and the stack unchanged.
		Set(play, "oxy_count", 7);
		Scene.Play(2.2f);
		Assert.True(Shown("btn_shop100"));
		Assert.True(Shown("btn_shop500"));
		Assert.DoesNotContain("btn_contplay", Scene.Look());
		Scene.Tap("btn_contplay");
		Assert.Equal(4, play.get_status());
		Assert.Equal(7, play.get_oxy_count());
		Scene.Tap("btn_menu");
		Assert.Equal(0, play.get_status());
		Assert.True(Shown("btn_shop"));
		Assert.False(Shown("btn_menu"));
		// With no_ads at 0 the banner shows again on the menu.
		Assert.Contains(AndroidAdMobController.instance.banners.Values, b => b.visible);
	}

	[Fact]
	public void BackKeyInARunReturnsToTheMenuWithoutContinue()
	{
		Menu();
		StartRun();
		Scene.Play(0.5f);
		Input.PressKey(KeyCode.Escape);
		Scene.Play(0.1f);
		// Back in a run goes through the death status without the glass crack, then straight to
		// the menu after about 2 s with no continue.
		Assert.Equal(3, play.get_status());
		Assert.False(Shown("glass"));
		Scene.Play(2.1f);
		Assert.Equal(0, play.get_status());
		Assert.False(Shown("btn_contplay"));
		Assert.True(Shown("btn_shop"));
	}

	[Fact]
	public void BackKeyOnTheMenuQuitsOneSecondAfterTheQuitAd()
	{
		Menu();
		Input.PressKey(KeyCode.Escape);
		Scene.Play(0.1f);
		Assert.False(Shown("btn_shop"));
		Assert.True(Shown("crosspromo"));
		Scene.Play(2);
		Assert.False(Engine.HasQuit);
		// A tap dismisses the quit promo; the quit follows between 0.9 s and 1.1 s later.
		Scene.Tap(640, 360);
		Scene.Play(0.9f);
		Assert.False(Engine.HasQuit);
		Scene.Play(0.2f);
		Assert.True(Engine.HasQuit);
		Assert.Contains("[Chartboost] closed", Log);
	}
}
