// Stand-in for the iOS StoreKit plugin. It answers unpaid: a purchase fails unless a test's own
// call sets pays; there is nothing to restore.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IOSStoreKitResponse
{
	public string productIdentifier;
	public string error;
}

public class IOSStoreKitVerificationResponse
{
	public string originalJSON;
}

public class IOSInAppPurchaseManager : Singleton<IOSInAppPurchaseManager>
{
	/// <summary>Set only by a test's own call: the store takes the payment.</summary>
	public bool pays;
	readonly List<string> products = new List<string>();

	public bool IsStoreLoaded { get; private set; }

	public void addProductId(string SKU) { products.Add(SKU); }

	public void loadStore()
	{
		Engine.Later(() =>
		{
			IsStoreLoaded = true;
			dispatch("store_kit_initialized");
		});
	}

	public void buyProduct(string SKU)
	{
		Console.WriteLine("[App Store] buy " + SKU);
		Engine.Later(() =>
		{
			if (pays) dispatch("product_bought", new IOSStoreKitResponse { productIdentifier = SKU });
			else dispatch("transaction_failed", new IOSStoreKitResponse { productIdentifier = SKU, error = "Payment not made" });
		});
	}

	public void restorePurchases() { Engine.Later(() => dispatch("restore_transaction_failed")); }
}

public static class IOSNativePopUpManager
{
	public static void showMessage(string title, string message) { Console.WriteLine("[Message] " + title + ": " + message); }
}
