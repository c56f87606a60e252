/*
 * Drives the Chartboost SDK. Start initialises it, and the public methods cache and show the
 * "default" interstitial and the more-apps page. The lifecycle hooks pass app pause, back-button
 * presses and disabling through to the SDK.
 */
using Chartboost;
using UnityEngine;

public class ad_chartboost : MonoBehaviour {



	private void Awake() {

	}



	public void load_chartboost_interstitial()
	{
		CBBinding.cacheMoreApps();
		CBBinding.cacheInterstitial("default");
	}
	
	public void show_chartboost_interstitial()
	{
		CBBinding.showInterstitial( "default" );
	}

	public void show_chartboost_more_apps()
	{
		CBBinding.showMoreApps();
	}

	void Start () {
		// Initialise with IDs
		CBBinding.init("YOUR_CHARTBOOST_APP_ID","YOUR_CHARTBOOST_APP_SIGNATURE");
	}


	public void Update()
	{
		
		// Responding to the back button
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Returns early when the SDK reports that it handled the back press itself.
			if(CBBinding.onBackPressed())
				return;
		}
	}

	
	void OnEnable()
	{
	}


	public bool has_cached_interstitial()
	{
		return CBBinding.hasCachedInterstitial(null);
	}
	

	void OnApplicationPause( bool paused )
	{
		CBBinding.pause( paused );
	}
	
	
	void OnDisable()
	{
		CBBinding.destroy();
	}
}
