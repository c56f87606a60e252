/*
 * Wraps AdColony for two zones: plain videos from zone1 and reward videos from either zone.
 * Showing a video pauses the game with timeScale 0 and stops music. The SDK callbacks restore time
 * and music and pass rewards and availability on by BroadcastMessage.
 */
using UnityEngine;


public class naps_AdColony : MonoBehaviour {

	string zone1;
	string zone2;
	
	bool[] av_zone;
	int zone_view;
	
	void Awake () {
		av_zone	 = new bool[2];
		AdColony.OnVideoStarted = new AdColony.VideoStartedDelegate( OnVideoStarted );
		AdColony.OnVideoFinished = new AdColony.VideoFinishedDelegate( OnVideoFinished );
		AdColony.OnV4VCResult = new AdColony.V4VCResultDelegate( OnV4VCResult );
		AdColony.OnAdAvailabilityChange = new AdColony.AdAvailabilityChangeDelegate ( OnAdAvailabilityChange );
	
		//Zone ID corresponding to the zone that has a video you wish to show
		//Value passed in is cached for later use
		zone1 = "YOUR_ADCOLONY_ZONE_ID_1";
		zone2 = "YOUR_ADCOLONY_ZONE_ID_2";
	
		AdColony.Configure( "1.02", "YOUR_ADCOLONY_APP_ID", zone1,zone2);
		
		DontDestroyOnLoad(this.gameObject);
		
	}
	
	void show_video () {
		Time.timeScale = 0;		
				
		BroadcastMessage("music_stop");  
		AdColony.ShowVideoAd(zone1);
	}
	
	void show_credit_video (int v = 2) {
	
		zone_view = v;
		Time.timeScale = 0;		
				
		BroadcastMessage("music_stop");  
		// A value of 1 offers zone1 and any other value offers zone2, but only 1 and 2 lead to a
		// reward in OnV4VCResult.
		AdColony.OfferV4VC(false, v == 1? zone1 : zone2 );
	}
	
	void OnVideoStarted(){   
    	Time.timeScale = 1;   
    } 
   	
   	void OnVideoFinished( bool ad_was_shown)
	{
     	Time.timeScale = 1;   
		BroadcastMessage("music_play");  	
		BroadcastMessage("interstitial_shown");
	}
	
	void OnV4VCResult( bool success, string name, int amount)
	{
     	if( success)
     	{
			switch(zone_view){
			   		case 2:		BroadcastMessage("video_credit_reward",amount); break;
			   		case 1: 	BroadcastMessage("video_lives_reward",amount); break;
			}
		}
     	else 
		{
     	}
     	
    	// This also runs on failure, so a failed reward video still leaves the game unpaused.
    	Time.timeScale = 1;   
	} 
	
	public void not_available_msg(){
	}
	
	void check_video(){
		
		// An empty zone id counts as unavailable without asking the SDK.
		av_zone[0] = zone1.Length>0?AdColony.IsVideoAvailable(zone1):false;
		av_zone[1] = zone2.Length>0?AdColony.IsVideoAvailable(zone2):false;
		// The same array object is sent every time, so receivers that keep it see later changes.
		BroadcastMessage("video_credit_available",av_zone);
	}
	
    void OnAdAvailabilityChange( bool avail, string zone_id )
    {
    	// These are separate ifs, so an id matching both zones updates both flags.
    	if (zone_id == zone1){
    		av_zone[0] = avail;    		
    		BroadcastMessage("video_credit_available",av_zone);
    	}
    	
    	if (zone_id == zone2){
    		av_zone[1] = avail;    		
    		BroadcastMessage("video_credit_available",av_zone);
    	}
    }
    
}
