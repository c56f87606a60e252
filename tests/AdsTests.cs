/*
 * Drives the built scene through the SceneTest helpers and checks the ad flow: the fixed cycle of
 * full-screen ads after runs, taps the promo must swallow, the noads preference, the banner's
 * life, availability masks and rewarded videos. Results are read from Log, Shown, the game's
 * getters and private fields accessed with Get and Set.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
	/// <summary>From the menu: a run ended with the back key, back on the menu a moment later.</summary>
	void RunAndBack()
	{
		// Escape ends the run. After 2.1 s the status must be 0 again, and the extra 0.3 s passes
		// before the caller goes on.
		StartRun();
		Input.PressKey(KeyCode.Escape);
		Scene.Play(2.1f);
		Assert.Equal(0, play.get_status());
		Scene.Play(0.3f);
	}

	static bool Music { get { return GameObject.Find("game").audio.isPlaying; } }

	[Fact]
	public void FullscreenAdsFollowTheSixStepCycle()
	{
		// Run by run: run 1 shows promo 1 (a corner tap closes it with no click), run 2 shows
		// promo 2 (a centre tap opens its URL), run 3 shows nothing, run 4 a Chartboost
		// interstitial, run 5 a Vungle video that leaves time scale and music alone, run 6 a
		// Heyzap interstitial, and run 7 starts over with promo 3.
		Menu();
		RunAndBack();
		Assert.Contains("show promo 1", Log);
		Assert.True(Shown("crosspromo"));
		Scene.Play(1.1f);
		// World point (4.2, 4.2) is away from the promo's centre, so this tap closes it without
		// counting as a click.
		Vector3 corner = Camera.main.WorldToScreenPoint(new Vector3(4.2f, 4.2f, 0));
		Scene.Tap(corner.x, corner.y);
		Assert.False(Shown("crosspromo"));
		Assert.DoesNotContain("clicked promo", Log);
		Scene.Play(1);
		RunAndBack();
		Scene.Play(1.1f);
		Scene.Tap(640, 360);
		Assert.Contains("[OpenURL] market://details?id=YOUR_PROMO_APP_2", Log);
		Assert.Contains("clicked promo 2", Log);
		Scene.Play(1);
		RunAndBack();
		Assert.False(Shown("crosspromo"));
		Assert.DoesNotContain("[Chartboost] interstitial", Log);
		Scene.Play(1);
		RunAndBack();
		Assert.Contains("[Chartboost] interstitial default", Log);
		Scene.Play(1);
		RunAndBack();
		Assert.Contains("[Vungle] video", Log);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Music);
		Scene.Play(1);
		RunAndBack();
		Assert.Contains("[Heyzap] interstitial", Log);
		Assert.True(Music);
		Scene.Play(1);
		RunAndBack();
		Assert.Contains("show promo 3", Log);
	}

	[Fact]
	public void WhileThePromoShowsMenuTapsAndButtonsDoNothing()
	{
		Menu();
		RunAndBack();
		Scene.Play(0.3f);
		Scene.Tap("btn_shop");
		Scene.Tap(640, 360);
		Assert.False(Shown("btn_shop100"));
		Assert.Equal(0, play.get_status());
		Assert.True(Shown("crosspromo"));
	}

	[Fact]
	public void NoAdsOnceAdsAreRemoved()
	{
		// The prefs are set before Menu() so the game reads them when it starts.
		PlayerPrefs.SetInt("first", 1);
		PlayerPrefs.SetInt("oxy", 20);
		PlayerPrefs.SetInt("noads", 1);
		Menu();
		RunAndBack();
		Assert.False(Shown("crosspromo"));
		Assert.Empty(AndroidAdMobController.instance.banners);
	}

	[Fact]
	public void BannerAfterARunHiddenOnceLoadedShownOnTheMenuGoneInPlay()
	{
		Menu();
		Crash();
		Scene.Play(2.1f);
		Assert.Single(AndroidAdMobController.instance.banners);
		// The loaded banner stays hidden until the player goes back to the menu.
		Scene.Play(0.1f);
		Assert.False(Banner().visible);
		Scene.Tap("btn_menu");
		Assert.True(Banner().visible);
		Scene.Play(1.5f);
		Scene.Tap(640, 360);
		Scene.Play(1);
		StartRun();
		Assert.Empty(AndroidAdMobController.instance.banners);
	}

	static GoogleMobileAdBanner Banner()
	{
		foreach (GoogleMobileAdBanner b in AndroidAdMobController.instance.banners.Values) return b;
		return null;
	}

	[Fact]
	public void AdMobPurchaseRequestIsShownAndResolved()
	{
		Menu();
		AndroidAdMobController.instance.dispatch("on_ad_purchase_request", "ox100");
		Assert.Contains("[Message] In App Request: In App Request for product Id: ox100 received", Log);
		Assert.Contains("[AdMob] in-app request resolved: RESOLUTION_SUCCESS", Log);
	}

	[Fact]
	public void VideoAvailabilityReachesTheMask()
	{
		Menu();
		// The mask starts as {1,1,1,0}. Reporting both credit videos and Heyzap as unavailable
		// clears the middle two, leaving {1,0,0,0}.
		Assert.Equal(new List<int> { 1, 1, 1, 0 }, Get<List<int>>(play, "video_mask"));
		play.video_credit_available(new[] { false, false });
		play.heyzap_video_available(false);
		Assert.Equal(new List<int> { 1, 0, 0, 0 }, Get<List<int>>(play, "video_mask"));
	}

	[Fact]
	public void ExtraVideosRotateAmongTheNetworksAndCredit()
	{
		Menu();
		Scene.Tap("btn_shop");
		Scene.Play(0.3f);
		Scene.Tap("btn_extra");
		Assert.Contains("[Vungle] rewarded video", Log);
		Assert.Equal(21, play.get_oxy_count());
		Assert.Equal(1, Time.timeScale);
		Assert.True(Music);
		Scene.Play(0.3f);
		// The press is held 0.15 of the screen height (108 px) off centre in y. While it is down,
		// time scale is 0 and music stops; the release brings the AdColony video.
		Input.PointerDown(640, 360 - 0.15f * 720);
		Scene.Play(Scene.FrameTime);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Music);
		Input.PointerUp();
		Scene.Play(Scene.FrameTime);
		Assert.Contains("[AdColony] rewarded video", Log);
		Assert.Equal(22, play.get_oxy_count());
		Assert.True(Music);
		// interstial_alternate reads 3 after the AdColony video and 2 after Heyzap, and the Heyzap
		// video adds no oxygen here.
		Assert.Equal(3, Get<int>(play, "interstial_alternate"));
		Scene.Play(0.3f);
		Scene.Tap("btn_extra");
		Assert.Contains("[Heyzap] rewarded video", Log);
		Assert.Equal(22, play.get_oxy_count());
		Assert.True(Music);
		Assert.Equal(2, Get<int>(play, "interstial_alternate"));
	}

	[Fact]
	public void FreeContinueWithAVideoPlaysItAfterTheNextDeath()
	{
		Menu();
		// With 5 oxygen the free continue costs nothing now. Its video plays only at the next
		// death, and the count stays at 5.
		Set(play, "oxy_count", 5);
		Crash();
		Scene.Play(2.1f);
		Assert.True(Shown("btn_contfree_video"));
		Scene.Tap("btn_contfree_video");
		Assert.Equal(2, play.get_status());
		Assert.True(Shown("free_game"));
		Assert.DoesNotContain("rewarded video", Log);
		Scene.Play(2.1f);
		Crash();
		Scene.Play(2);
		Assert.Contains("[Vungle] rewarded video", Log);
		Scene.Play(0.1f);
		Assert.Equal(0, play.get_status());
		Assert.True(Shown("btn_shop"));
		Assert.False(Shown("btn_contplay"));
		Assert.Equal(5, play.get_oxy_count());
	}
}
