/*
 * Starts the Heyzap SDK, fetches an incentivized video, and turns the SDK's display states into
 * BroadcastMessage calls on this object and its children. Those calls stop and restart music,
 * report whether a video is available, and grant rewards, with the reward chosen by the zone that
 * hz_show_credit_video recorded. Update re-fetches on a timer.
 */
using UnityEngine;

public class heyzap : MonoBehaviour {

	float fetch_timer = 1;
	int zone_view;
	void Start () {
		HeyzapAds.start(HeyzapAds.FLAG_NO_OPTIONS);
		HZIncentivizedAd.fetch();
		
		HeyzapAds.AdDisplayListener listener = delegate (string adState, string adTag) {
			
			if (adState.Equals("show")){BroadcastMessage("music_stop"); BroadcastMessage("heyzap_video_available",false);}
			if (adState.Equals("hide")){BroadcastMessage("music_play");}
			
			if (adState.Equals("click")) {
			}else if (adState.Equals("failed") ){
               BroadcastMessage("heyzap_video_available",false);
               
           }else if (adState.Equals("available")){
               BroadcastMessage("heyzap_video_available",true);
           }else if (adState.Equals("fetched_failed")){
               BroadcastMessage("heyzap_video_available",false);
           }else if (adState.Equals("incentivized_result_complete")){
               //Grant reward to user
               
			   switch(zone_view){
			   		case 2:	BroadcastMessage("interstitial_shown");			break;
			   		case 1: BroadcastMessage("video_lives_reward",1);  BroadcastMessage("interstitial_shown");		break;
			   }
               
               BroadcastMessage("heyzap_video_available",false);
               BroadcastMessage("music_play");
               
               // Availability was just cleared, so a new fetch is started to let another video
               // load.
               HZIncentivizedAd.fetch();
           }else if (adState.Equals("incentivized_result_incomplete")){
               //Don't grant reward to user
               
               BroadcastMessage("heyzap_video_available",false);
               BroadcastMessage("music_play");
               
               HZIncentivizedAd.fetch();
           }
           return;
		};
		
		HeyzapAds.setDisplayListener(listener);
		
	}
	
	void check_video(){
		HZIncentivizedAd.fetch();
		
	}
	
	void hz_show_credit_video(int v = 2){
	
		zone_view = v;
		HZIncentivizedAd.show();
	}
	
	void Awake(){
		// Keeps the object that hosts the listener alive across scene loads.
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		// The first check comes after about 1 second, then every 4 seconds.
		if (fetch_timer > 0){
			fetch_timer -=Time.deltaTime;
		}else{
			check_video();
			fetch_timer = 4.0f;
		}
	}
}
