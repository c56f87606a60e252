/*
 * Wraps the iOS StoreKit plugin with the same message interface as the Android billing component,
 * and also shows a native popup on failure using the strings table. init_store subscribes to
 * StoreKit events and starts loading the store. purchase and restore_purchases check reachability
 * first; if the store is not loaded yet, they park the request in a static pending field and call
 * loadStore again. onStoreKitInitialized then replays a parked restore before a parked purchase.
 */
using UnityEngine;

public class ios_billing : MonoBehaviour {

	/// <summary>
	/// Popup text table: index 0 is the title, 1 the restore-failure text and 2 the connection
	/// hint; Awake fills these defaults.
	/// </summary>
	private static string[] strings;
	/// <summary>
	/// Empty means no purchase is waiting; only one SKU is held, so a second purchase before the
	/// store loads replaces the first.
	/// </summary>
	private static string pending_buy;
	private static bool pending_restore;
	private static bool IsInited;

	static private bool _isInited = false; // has connection finished?
	public static bool isInited {get {return _isInited;}}

	
	public void set_strings(string[] strs)
	{

		// Copies into the 20-slot array created in Awake, overwriting from index 0; more than 20
		// entries throws, and Awake must have run first.
		for(int i=0;i<strs.Length;i++)
		{
			strings[i] = strs[i];
		}
		
	}

	private void Awake() {
		strings = new string[20];
		strings[0] = "Fail";
		strings[1] = "Restore Failed";
		strings[2] = "Make sure your In App Purchases are active\nAnd you have an Internet Connection";

	}
	
	public void ask_rating(string[] strs)
	{	
	
		// Reads indices 0, 1, 3, 4 and 5 of strs, so it needs at least six entries.
		IOSRateUsPopUp popup =  IOSRateUsPopUp.Create( strs[0], strs[1], strs[3], strs[4], strs[5]);
		popup.addEventListener("complete", onRatePopUpClose);
	}
	
	private void onRatePopUpClose(CEvent e) {
		(e.dispatcher as IOSRateUsPopUp).removeEventListener ("complete", onRatePopUpClose);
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



	//Use this to add a new product
	public void addProduct(string SKU)
	{
		IOSInAppPurchaseManager.instance.addProductId(SKU);
	}


	
	public void init_store()
	{
		IOSInAppPurchaseManager.instance.addEventListener ("product_bought", OnProductPurchased);
		
		IOSInAppPurchaseManager.instance.addEventListener ("transaction_failed",  onTransactionFailed);
		IOSInAppPurchaseManager.instance.addEventListener ("restore_transaction_failed",  onRestoreTransactionFailed);
		
		IOSInAppPurchaseManager.instance.addEventListener( "verification_response", onVerificationResponce);
		IOSInAppPurchaseManager.instance.addEventListener( "store_kit_initialized", onStoreKitInitialized);
		//We assume that store is initialized right away. onStoreKitInitialized is just a formality.
		IOSInAppPurchaseManager.instance.loadStore();
		IsInited = true;
		// pending_buy starts as null; it is set to empty here so that onStoreKitInitialized can
		// read its Length.
		pending_buy = string.Empty;
		
	}
	
	
	public void onStoreKitInitialized(CEvent e) {
		IOSInAppPurchaseManager.instance.removeEventListener( "store_kit_initialized", onStoreKitInitialized);
		BroadcastMessage ("store_loaded");
		
		
		if(pending_restore)
		{
			restore_purchases ();
			pending_restore = false;
		}
		
		if(pending_buy.Length > 0)
		{
			purchase(pending_buy);
			pending_buy = string.Empty;
		}
	}
	
	public void restore_purchases()
	{
		// With no network it fails at once with the strings[0]/strings[2] popup and
		// restore_failed, without touching the store.
		if(Application.internetReachability == NetworkReachability.NotReachable) {
			
			IOSNativePopUpManager.showMessage(strings[0], strings[2]);
			
			BroadcastMessage("restore_failed");
			
			return;
		}
		
		//We assume that store is loaded. IOSInAppPurchaseManager.IsStoreLoaded is just a formaliti.
		//error will be triggered from native plugin.
		if(!IOSInAppPurchaseManager.instance.IsStoreLoaded) {
			// Holds the restore until onStoreKitInitialized; repeated calls still produce a single
			// restore.
			pending_restore = true;
			//Should, triger native iStore initialization
			IOSInAppPurchaseManager.instance.loadStore();
			
			
		} else {
			IOSInAppPurchaseManager.instance.restorePurchases();
		}

	}




	public void is_purchased(string SKU) {
		
		// broadcast purchase state
		int hasPurchased = PlayerPrefs.GetInt ("pch_" + SKU);
		// Reads the int saved under "pch_" plus the SKU; only this exact value counts as bought,
		// and a missing key reads as 0, so it is reported as not purchased.
		if (hasPurchased == 43983) {
			BroadcastMessage ("purchased_true", SKU);
		}
		else {
			BroadcastMessage ("purchased_false", SKU);
		}
		
	}


	public void purchase_consumable(string SKU)
	{
			Debug.Log("ios purchasing consumable... "+SKU);
		// Consumables take the same StoreKit buy path as other products.
		this.purchase (SKU);
	}


	public void purchase(string SKU)
	{	
			Debug.Log("ios purchasing... "+SKU);
		if(Application.internetReachability == NetworkReachability.NotReachable) {
			
			IOSNativePopUpManager.showMessage(strings[0], strings[2]);
			BroadcastMessage("purchase_failed");
			Debug.Log("failed ios purchasing... "+SKU);
			return;
		}
		//We assume that store is loaded. IOSInAppPurchaseManager.IsStoreLoaded is just a formaliti.
		//error will be triggered from native plugin.
		if(!IOSInAppPurchaseManager.instance.IsStoreLoaded) {
			pending_buy = SKU;
			//Should, triger native iStore initialization
			IOSInAppPurchaseManager.instance.loadStore();
			
			
		} else {
			IOSInAppPurchaseManager.instance.buyProduct(SKU);
		}
	}


	public void consume(string SKU)
	{
		// Only logs; nothing is sent to StoreKit.
		Debug.Log ("consumed " + SKU);
		
	}
	
	
	//--------------------------------------
	//  EVENTS
	//--------------------------------------

	
	
	private void onRestoreTransactionFailed() {
		
		IOSNativePopUpManager.showMessage(strings[0], strings[1]);
		BroadcastMessage ("restore_failed");
	}


	private static void onVerificationResponce(CEvent e) {
		
		IOSStoreKitVerificationResponse responce = e.data as IOSStoreKitVerificationResponse;
		Debug.Log("ORIJINAL JSON ON: "+ responce.originalJSON);
		
	}


	public bool IsProductPurchased(string SKU) {

		return (false);
		
	}




	private void onTransactionFailed(CEvent e) {
		IOSStoreKitResponse responce = e.data as IOSStoreKitResponse;
		
		// The plugin's error text becomes the popup body under the strings[0] title.
		IOSNativePopUpManager.showMessage(strings[0], responce.error);
		BroadcastMessage ("purchase_failed");
		
	}

	private void OnProductPurchased(CEvent e) {
		
		IOSStoreKitResponse responce = e.data as IOSStoreKitResponse;
		// Broadcasts the product identifier, so receivers get a SKU string just as they do from
		// the Android component.
		BroadcastMessage ("purchased", responce.productIdentifier);
		
	}





	//--------------------------------------
	//  PRIVATE METHODS
	//--------------------------------------

	private void UpdateStoreData() {

	}





	
}
