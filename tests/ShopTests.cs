/*
 * Checks the Android shop: opening and closing it, unpaid and paid packs, no-ads, the purchase
 * wait on the menu and buying from the continue panel. The pays flag on the store singleton
 * decides whether a tap on a pack succeeds.
 */
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
	[Fact]
	public void ShopOpensAndUnpaidPackBuysNothing()
	{
		Menu();
		Assert.True(Scene.Tap("btn_shop"));
		Assert.True(Shown("btn_shop100"));
		Assert.False(Shown("btn_facebook"));
		Assert.False(Shown("btn_shop"));
		Scene.Play(0.3f);
		Scene.Tap("btn_shop100");
		// Unpaid, the buy is logged along with "payment not made", and purchase_wait is cleared
		// again.
		Assert.Contains("[Google Play] buy ox100", Log);
		Assert.Contains("payment not made", Log);
		Assert.False(game.purchase_wait);
		Assert.Equal(20, play.get_oxy_count());
		Scene.Play(0.3f);
		Scene.Tap("btn_close");
		Assert.False(Shown("btn_shop100"));
		Assert.True(Shown("btn_shop"));
	}

	[Theory]
	[InlineData("btn_shop100", 120)]
	[InlineData("btn_shop200", 220)]
	[InlineData("btn_shop500", 520)]
	public void PaidPackGrowsTheStackAndIsSaved(string button, int stack)
	{
		Menu();
		AndroidInAppPurchaseManager.instance.pays = true;
		Scene.Tap("btn_shop");
		Scene.Play(0.3f);
		Scene.Tap(button);
		// A pack adds its size to the default 20 straight from the tap and is saved.
		Assert.Equal(stack, play.get_oxy_count());
		Assert.Equal(stack, PlayerPrefs.GetInt("oxy"));
	}

	[Fact]
	public void PaidNoAdsRemovesTheBannerAndTheButton()
	{
		Menu();
		AndroidInAppPurchaseManager.instance.pays = true;
		Scene.Tap("btn_shop");
		Scene.Play(0.3f);
		Scene.Tap("btn_noads");
		Assert.False(Shown("btn_noads"));
		Assert.Equal(1, PlayerPrefs.GetInt("noads"));
		Scene.Tap("btn_close");
		Scene.Play(0.3f);
		Scene.Tap("btn_shop");
		Assert.False(Shown("btn_noads"));
	}

	[Fact]
	public void MenuTapsWaitWhileTheStoreAnswers()
	{
		Menu();
		// While purchase_wait is set, a menu tap doesn't start a run.
		game.purchase_wait = true;
		Scene.Tap(640, 360);
		Assert.Equal(0, play.get_status());
	}

	[Fact]
	public void PackFromTheContinuePanelUnlocksContinue()
	{
		Menu();
		AndroidInAppPurchaseManager.instance.pays = true;
		Crash();
		Set(play, "oxy_count", 3);
		Scene.Play(2.1f);
		Assert.DoesNotContain("btn_contplay", Scene.Look());
		// 3 + 100 = 103 clears the price of 10, so continue appears without reopening the panel.
		Scene.Tap("btn_shop100");
		Assert.Equal(103, play.get_oxy_count());
		Assert.Contains("btn_contplay", Scene.Look());
	}
}
