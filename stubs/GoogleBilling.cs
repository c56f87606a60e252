// Stand-in for the Google Play billing plugin. It answers unpaid: a purchase fails unless a
// test's own call sets pays; only then is the product bought.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class BillingResult
{
	public bool isSuccess;
	public GooglePurchaseTemplate purchase;
	public int response;
	public string message;
}

public class AndroidInventory
{
	internal readonly HashSet<string> owned = new HashSet<string>();
	public bool IsProductPurchased(string SKU) { return owned.Contains(SKU); }
}

public class AndroidInAppPurchaseManager : Singleton<AndroidInAppPurchaseManager>
{
	/// <summary>Set only by a test's own call: the store takes the payment.</summary>
	public bool pays;
	public readonly AndroidInventory inventory = new AndroidInventory();
	readonly List<string> products = new List<string>();

	public void addProduct(string SKU) { products.Add(SKU); }

	public void loadStore(string publicKey) { Answer("on_billing_setup_finished", true, null, "Setup successful"); }
	public void retrieveProducDetails() { Answer("on_retrieve_produc_finished", true, null, products.Count + " products"); }

	public void purchase(string SKU)
	{
		Console.WriteLine("[Google Play] buy " + SKU);
		Engine.Later(() =>
		{
			if (pays) inventory.owned.Add(SKU);
			else Console.WriteLine("[Google Play] " + SKU + ": payment not made");
			dispatch("on_product_purchased", Result(pays, SKU, pays ? "Purchase successful" : "Payment not made"));
		});
	}

	public void consume(string SKU)
	{
		inventory.owned.Remove(SKU);
		Answer("on_product_consumed", true, SKU, "Consumed");
	}

	void Answer(string name, bool ok, string SKU, string message)
	{
		Engine.Later(() => dispatch(name, Result(ok, SKU, message)));
	}

	static BillingResult Result(bool ok, string SKU, string message)
	{
		return new BillingResult
		{
			isSuccess = ok,
			response = ok ? 0 : 1,
			message = message,
			purchase = SKU == null ? null : new GooglePurchaseTemplate { SKU = SKU },
		};
	}
}
