/*
 * Sets up a bottom-centred smart banner through the AdMob controller and exposes methods to
 * create, show, hide and destroy it. Start initialises the controller and subscribes to its
 * banner-loaded and in-app request events. banner_on must run before banner_show or banner_hide
 * can do anything, since both skip a null banner.
 */
using UnityEngine;

public class ad_banner : MonoBehaviour {

	private const string MY_BANNERS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	private const string MY_INTERSTISIALS_AD_UNIT_ID = "";
	private GoogleMobileAdBanner banner;

	void Start() {
		AndroidAdMobController.instance.Init(MY_BANNERS_AD_UNIT_ID);
		AndroidAdMobController.instance.TagForChildDirectedTreatment(true);
		AndroidAdMobController.instance.AddTestDevice("YOUR_TEST_DEVICE_ID");
		AndroidAdMobController.instance.addEventListener("on_banner_ad_loaded", OnBannerLoaded);

		
		AndroidAdMobController.instance.addEventListener("on_ad_purchase_request", OnInAppRequest);	
	}
	
	/// <summary>
	/// Each banner is hidden as soon as it loads, so it stays invisible until banner_show is
	/// called.
	/// </summary>
	private void OnBannerLoaded(CEvent e) {
		banner_hide();
	}

	private void OnInAppRequest(CEvent e) {
		string productId = (string) e.data;
		AndroidNative.showMessage ("In App Request", "In App Request for product Id: " + productId + " received");	
		AndroidAdMobController.instance.RecordInAppResolution(GADInAppResolution.RESOLUTION_SUCCESS);
	}

	public void banner_show(){
		if(banner!=null){
			banner.Show();
		}	
	}

	public void banner_hide(){
		if(banner!=null){
			banner.Hide();
		}
	}	
	
	public void banner_on(){
		if(banner==null){
			banner = AndroidAdMobController.instance.CreateAdBanner (TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);			
		}
	}
	
	public void banner_off(){
		if(banner!=null){
			AndroidAdMobController.instance.DestroyBanner(banner.id);
		}
		banner=null;
	}
	
    void Update() {

    }
}
