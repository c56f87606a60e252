/*
 * Wraps the Android billing and rate-us plugins, and reports every outcome as a Unity message sent
 * with BroadcastMessage to this object and its children. Products are registered with addProduct,
 * and then init_store subscribes to the purchase, setup and consume events and starts the store
 * load. A successful setup requests product details, and a successful retrieval broadcasts
 * store_loaded and sets the static isInited flag. purchase freezes game time, and
 * OnProductPurchased restores it whatever the result.
 */
using UnityEngine;

public class ad_billing : MonoBehaviour {

	/// <summary>
	/// Static, so it is shared by every instance; it only becomes true after both billing setup and
	/// product retrieval succeed.
	/// </summary>
	static private bool _isInited = false; // has connection finished?
	public static bool isInited {get {return _isInited;}}

	
	private static string[] strings;



	private void Awake() {

		AndroidGoogleAnalytics.instance.StartTracking();
		

	}


	public void ask_rating(string[] strs)
	{	
		// strs needs at least six entries, passed in order as the popup's six arguments; a shorter
		// array throws IndexOutOfRangeException.
		AndroidRateUsPopUp popup = AndroidRateUsPopUp.Create(strs[0], strs[1], strs[2], strs[3], strs[4], strs[5]);
		popup.addEventListener("complete", OnRatePopUpClose);
	}
	
	private void OnRatePopUpClose(CEvent e) {
		
		(e.dispatcher as AndroidRateUsPopUp).removeEventListener ("complete", OnRatePopUpClose);
		// The listener is removed first, so each popup reports once; any result other than the
		// three below is ignored without a message.
		string rating = e.data.ToString ();
		switch (rating)
		{
			case "RATED":
				BroadcastMessage ("rate_rated");
				break;

			case "REMIND":
				BroadcastMessage ("rate_remind");
				break;

			case "DECLINED":
				BroadcastMessage ("rate_declined");
				break;

		}
		
	}



	// add a product SKU
	public void addProduct(string SKU)
	{
		AndroidInAppPurchaseManager.instance.addProduct(SKU);
	}




	public void init_store()
	{
		

		AndroidInAppPurchaseManager.instance.addEventListener ("on_product_purchased", OnProductPurchased);
		AndroidInAppPurchaseManager.instance.addEventListener ("on_billing_setup_finished",  OnBillingConnected);
		AndroidInAppPurchaseManager.instance.addEventListener ("on_product_consumed", OnProductConsumed);
		// Listeners are attached before loadStore so the setup-finished event cannot arrive
		// unheard.
		AndroidInAppPurchaseManager.instance.loadStore("YOUR_GOOGLE_PLAY_PUBLIC_KEY");

	}

	public void set_strings(string[] strs)
	{



	}

	public void is_purchased(string SKU) {

		// broadcast purchase state
		if (this.IsProductPurchased(SKU)) {
			BroadcastMessage ("purchased_true", SKU);
		} else {
			BroadcastMessage ("purchased_false", SKU);
		}

	}

	public void purchase(string SKU)
	{
		// Time stays frozen until on_product_purchased arrives; purchase_consumable does not
		// freeze it.
		Time.timeScale = 0f;
		AndroidInAppPurchaseManager.instance.purchase(SKU);



	}

	public void purchase_consumable(string SKU)
	{
		// If product does not support multiple purchase you need it to consume it first
		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(SKU)) {
			this.consume(SKU);
		}

		AndroidInAppPurchaseManager.instance.purchase(SKU);
	}


	public void consume(string SKU)
	{
		// Consume is requested only for owned products, but the log line below runs either way and
		// does not mean the consume succeeded.
		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(SKU)) {
			AndroidInAppPurchaseManager.instance.consume(SKU);
		}
		
		Debug.Log ("consumed " + SKU);

	}

	

	//--------------------------------------
	//  EVENTS
	//--------------------------------------


	private void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {


		BroadcastMessage ("purchased", purchase.SKU);
		
	}

	private void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {

		BroadcastMessage ("consumed", purchase.SKU);
		
	}


	public bool IsProductPurchased(string SKU) {

		return AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(SKU);

	}



	private void OnProductPurchased(CEvent e) {
		BillingResult result = e.data as BillingResult;

		// turn back on
		Time.timeScale = 1f;

		// On failure only purchase_failed is broadcast, with no SKU attached.
		if(result.isSuccess) {

			OnProcessingPurchasedProduct(result.purchase);


		} else {


			// fire purchase_failed
			BroadcastMessage("purchase_failed");

		}


		
		
	}

	private void OnProductConsumed(CEvent e) {
		BillingResult result = e.data as BillingResult;

		if(result.isSuccess) {

			OnProcessingConsumeProduct(result.purchase);


		} else {


			// fire consume_failed
			BroadcastMessage("consume_failed");

		}

		Debug.Log("Cousume Responce: " + result.response.ToString() + " " + result.message);
	}

	private void OnBillingConnected(CEvent e) {
		// Removed before the result is checked, so a failed setup broadcasts nothing and is not
		// retried unless init_store is called again.
		AndroidInAppPurchaseManager.instance.removeEventListener ("on_billing_setup_finished",  OnBillingConnected);
		
		BillingResult result = e.data as BillingResult;

		
		if(result.isSuccess) {
			AndroidInAppPurchaseManager.instance.retrieveProducDetails();
			AndroidInAppPurchaseManager.instance.addEventListener ("on_retrieve_produc_finished",  OnRetriveProductsFinished);
			
			Debug.Log ("OnBillingConnected, success");
		}

	}


	private void OnRetriveProductsFinished(CEvent e) {

		BillingResult result = e.data as BillingResult;

		AndroidInAppPurchaseManager.instance.removeEventListener ("on_retrieve_produc_finished",  OnRetriveProductsFinished);

		

		
		// UpdateStoreData broadcasts store_loaded before _isInited is set, so receivers of that
		// message still read isInited as false.
		if(result.isSuccess) {

			UpdateStoreData();


			_isInited = true;

		} else {

			BroadcastMessage ("store_failed");

		}
		
	}


	private void UpdateStoreData()
	{

		BroadcastMessage ("store_loaded");
		
	}



}
