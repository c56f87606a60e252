/*
 * Plays Vungle video ads, pausing game time and music during the ad and restoring both when
 * onAdEndedEvent fires. type records which reward vungle_ad_watched should broadcast: 0 sends
 * video_credit_reward with 1, 1 sends interstitial_shown, and -1 (plain ads) or any other value
 * sends nothing.
 */
using UnityEngine;

public class ad_vungle : MonoBehaviour {

	public int type;
	// Use this for initialization
	void Start () {
		VungleAndroid.init("YOUR_VUNGLE_APP_ID");
		VungleAndroid.onAdEndedEvent += vungle_ad_watched;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public bool is_video_available()
	{
		Debug.Log("vungle video available ?");
		bool res = VungleAndroid.isVideoAvailable();

		BroadcastMessage ("vungle_video_available", res);

		return res;
	}


	//play simple

	public void vungle_play()
	{
		if(is_video_available()){
			Time.timeScale = 0f;
			BroadcastMessage("music_stop");
			VungleAndroid.playModalAd();
			type = -1;
		}

	}

	public void vungle_play_incentivized_ad(int _type)
	{
		if(is_video_available()){
			Time.timeScale = 0f;
			BroadcastMessage("music_stop");
			VungleAndroid.playIncentivizedAd("some-user");
			type = _type;
		}

	}

	public void vungle_ad_watched(bool _w)
	{

		if(_w)
		{
			
			switch(type)
				{
			case 0:
			BroadcastMessage("video_credit_reward",1);	
				break;
			case 1:
				BroadcastMessage("interstitial_shown"); 
				break;
				}			
		}

		// Time and music are restored whether or not the ad was fully watched.
		Time.timeScale = 1f;
		BroadcastMessage("music_play");
	}
}
