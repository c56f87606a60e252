/*
 * Drives the game's billing and rating flows on both store builds through the SceneTest harness
 * and checks what comes back. Each test builds or opens the scene and sets the fake store's pays
 * flag, which decides whether a purchase succeeds. It then advances frames with Scene.Play so the
 * store's answers arrive, and inspects the store inventory, PlayerPrefs, the shared Log text and a
 * Recorder on the "game" object. A Recorder only hears messages sent after it is added, so it has
 * to go on after the scene exists and before the message it should catch.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Test side: records the messages the billing scripts send that no game script takes.</summary>
public class Recorder : MonoBehaviour
{
	/// <summary>
	/// Entries are kept in arrival order, and a repeated message adds a second entry, which the
	/// rating tests count on.
	/// </summary>
	public readonly List<string> heard = new List<string>();
	void rate_rated() { heard.Add("rated"); }
	void rate_remind() { heard.Add("remind"); }
	void rate_declined() { heard.Add("declined"); }
	/// <summary>
	/// Keeps the sku so a test can tell which pack was consumed, e.g. "consumed ox200".
	/// </summary>
	void consumed(string sku) { heard.Add("consumed " + sku); }
	void consume_failed() { heard.Add("consume failed"); }
	void restore_failed() { heard.Add("restore failed"); }
}

public class AndroidBillingTests : SceneTest
{
	/// <summary>
	/// Read from the singleton on every access rather than cached in a field.
	/// </summary>
	static AndroidInAppPurchaseManager Store { get { return AndroidInAppPurchaseManager.instance; } }

	[Fact]
	public void OwnedPacksAreConsumedAndOwnedNoAdsIsAppliedWhenTheStoreLoads()
	{
		// These purchases happen before the scene is built, so the game's first store load already
		// finds an owned consumable and an owned no-ads item.
		Store.pays = true;
		Store.purchase("ox200");
		Store.purchase("noads");
		Engine.Frame(Scene.FrameTime);
		play = Scene.Build(false);
		// Added before Scene.Play so it catches the consume message sent while the store loads.
		Recorder r = GameObject.Find("game").AddComponent<Recorder>();
		Scene.Play(0.1f);
		Assert.Contains("Store Loaded", Log);
		Assert.True(ad_billing.isInited);
		// ox200 is consumed during loading and is no longer owned, while noads stays owned and
		// sets no_ads to 1.
		Assert.False(Store.inventory.IsProductPurchased("ox200"));
		Assert.Contains("consumed ox200", r.heard);
		Assert.True(Store.inventory.IsProductPurchased("noads"));
		Assert.Equal(1, Get<int>(play, "no_ads"));
		// The extra 7.1 s lets the menu come up before the shop is tapped; the no-ads button stays
		// hidden because noads is already owned.
		Scene.Play(7.1f);
		Scene.Tap("btn_shop");
		Assert.False(Shown("btn_noads"));
	}

	[Fact]
	public void PurchaseFreezesTimeUntilTheStoreAnswers()
	{
		Menu();
		GameObject g = GameObject.Find("game");
		// With pays still false, time freezes at once and is set back to 1 one frame later when
		// the store answers, with nothing bought.
		g.BroadcastMessage("purchase", "noads");
		Assert.Equal(0, Time.timeScale);
		Scene.Play(Scene.FrameTime);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Store.inventory.IsProductPurchased("noads"));
		// The second attempt succeeds and persists noads as 1 in PlayerPrefs.
		Store.pays = true;
		g.BroadcastMessage("purchase", "noads");
		Scene.Play(Scene.FrameTime);
		Assert.True(Store.inventory.IsProductPurchased("noads"));
		Assert.Equal(1, PlayerPrefs.GetInt("noads"));
	}

	[Fact]
	public void ConsumablePurchaseConsumesAnOwnedPackFirst()
	{
		Menu();
		Recorder r = GameObject.Find("game").AddComponent<Recorder>();
		Store.pays = true;
		// The first ox100 adds 100 to the starting 20, giving 120.
		play._purchase("ox100", true);
		Scene.Play(Scene.FrameTime);
		Assert.Equal(120, play.get_oxy_count());
		// The pack from the first buy is still owned, so this buy consumes it first; that is
		// logged before any frame runs, and after the frame the stack is 220.
		play._purchase("ox100", true);
		Assert.Contains("consumed ox100", Log);
		Scene.Play(Scene.FrameTime);
		Assert.Equal(220, play.get_oxy_count());
		// Exactly one consume message is heard, so the first buy consumed nothing.
		Assert.Equal(new[] { "consumed ox100" }, r.heard);
	}

	[Fact]
	public void StoreAndConsumeFailuresAreBroadcast()
	{
		play = Scene.Build(false);
		Recorder r = GameObject.Find("game").AddComponent<Recorder>();
		// Two frames start the store without finishing its load; the failure is then injected by
		// dispatching the store callback by its event name.
		Scene.Play(2 * Scene.FrameTime);
		Store.dispatch("on_retrieve_produc_finished", new BillingResult { isSuccess = false, message = "no products" });
		// The dispatch sets _store_failed synchronously, and a frame later the store has still not
		// reported loaded.
		Assert.True(game._store_failed);
		Scene.Play(Scene.FrameTime);
		Assert.DoesNotContain("Store Loaded", Log);
		// A failed consume is broadcast, and its response code and message end up together in one
		// log line.
		Store.dispatch("on_product_consumed", new BillingResult { isSuccess = false, response = 8, message = "not owned" });
		Assert.Contains("consume failed", r.heard);
		Assert.Contains("Cousume Responce: 8 not owned", Log);
	}

	[Theory]
	[InlineData("RATED", "rated")]
	[InlineData("REMIND", "remind")]
	[InlineData("DECLINED", "declined")]
	public void RatingPopUpAnswers(string answer, string heard)
	{
		Menu();
		GameObject g = GameObject.Find("game");
		Recorder r = g.AddComponent<Recorder>();
		// Six strings: title, message, link, then three button labels; the Android pop-up logs
		// only the title and message.
		g.BroadcastMessage("ask_rating", new[] { "Rate us", "Like it?", "market://details?id=YOUR_APP", "Rate", "Later", "No" });
		Assert.Contains("[Rate] Rate us: Like it?", Log);
		// The same answer is dispatched twice, yet only one message is expected, so a pop-up
		// answers once.
		AndroidRateUsPopUp.shown.dispatch("complete", answer);
		AndroidRateUsPopUp.shown.dispatch("complete", answer);
		Assert.Equal(new[] { heard }, r.heard);
	}
}

public class IOSBillingTests : SceneTest
{
	static IOSInAppPurchaseManager Store { get { return IOSInAppPurchaseManager.instance; } }

	[Fact]
	public void PurchaseBeforeTheStoreLoadsGoesThroughOnceItIs()
	{
		// Build(true) gives the iOS build; after one frame its store is not loaded yet.
		play = Scene.Build(true);
		Scene.Play(Scene.FrameTime);
		Store.pays = true;
		// Buying now only sets purchase_wait; the next frame loads the store and sends the queued
		// buy.
		play._purchase("ox500", true);
		Assert.True(game.purchase_wait);
		Assert.False(Store.IsStoreLoaded);
		Scene.Play(Scene.FrameTime);
		Assert.Contains("Store Loaded", Log);
		Assert.Contains("[App Store] buy ox500", Log);
		Scene.Play(Scene.FrameTime);
		// One more frame completes the buy: 20 + 500 = 520, and the wait clears.
		Assert.Equal(520, play.get_oxy_count());
		Assert.False(game.purchase_wait);
	}

	[Fact]
	public void UnpaidPurchaseShowsTheStoreError()
	{
		Menu(true);
		play._purchase("ox100", true);
		Scene.Play(Scene.FrameTime);
		// Unpaid, the store error is shown under the "Fail" title and the stack stays at 20.
		Assert.Contains("[Message] Fail: Payment not made", Log);
		Assert.False(game.purchase_wait);
		Assert.Equal(20, play.get_oxy_count());
	}

	[Fact]
	public void WithoutNetworkPurchaseAndRestoreFailAtOnce()
	{
		Menu(true);
		Recorder r = GameObject.Find("game").AddComponent<Recorder>();
		// With no network the purchase never waits and no buy reaches the store; the 14, 0 click
		// (restore here) fails at once with the connection message.
		Application.internetReachability = NetworkReachability.NotReachable;
		play._purchase("ox100", true);
		Assert.False(game.purchase_wait);
		play.button_click(new[] { 14, 0 });
		Assert.Equal(new[] { "restore failed" }, r.heard);
		Assert.Contains("[Message] Fail: Make sure your In App Purchases are active\nAnd you have an Internet Connection", Log);
		Assert.DoesNotContain("[App Store] buy", Log);
	}

	[Fact]
	public void RestoreFailsWithItsMessageAndSetStringsChangesTheTexts()
	{
		Menu(true);
		Recorder r = GameObject.Find("game").AddComponent<Recorder>();
		play.button_click(new[] { 14, 0 });
		Scene.Play(Scene.FrameTime);
		Assert.Contains("[Message] Fail: Restore Failed", Log);
		// set_strings replaces the failure title and text, so the second restore shows "Oops:
		// Nothing to restore".
		GameObject.Find("game").BroadcastMessage("set_strings", new[] { "Oops", "Nothing to restore" });
		play.button_click(new[] { 14, 0 });
		Scene.Play(Scene.FrameTime);
		Assert.Contains("[Message] Oops: Nothing to restore", Log);
		Assert.Equal(new[] { "restore failed", "restore failed" }, r.heard);
	}

	[Theory]
	[InlineData("RATED", "rated")]
	[InlineData("REMIND", "remind")]
	[InlineData("DECLINED", "declined")]
	public void RatingPopUpAnswers(string answer, string heard)
	{
		Menu(true);
		GameObject g = GameObject.Find("game");
		Recorder r = g.AddComponent<Recorder>();
		g.BroadcastMessage("ask_rating", new[] { "Rate us", "Like it?", "itms-apps://YOUR_APP", "Rate", "Later", "No" });
		// Unlike the Android log, the iOS log lists the three button labels after the text.
		Assert.Contains("[Rate] Rate us: Like it? [Rate] [Later] [No]", Log);
		IOSRateUsPopUp.shown.dispatch("complete", answer);
		Assert.Equal(new[] { heard }, r.heard);
	}
}
