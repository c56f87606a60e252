/*
 * Shows a scrolling list of top Google Play leaderboard scores. Start builds 30 rows one unit
 * apart; Update moves the list up at half a unit per second. Every 10 seconds while the
 * leaderboard is loaded, Update copies the first num_scores all-time global entries into rows and
 * hides rows with no entry. pause stops both scrolling and refresh.
 */
using UnityEngine;

public class hiscoretable : MonoBehaviour {
	
	
	private float renew_time = 1;
	private float y = -7.0f;
	const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
	bool paused = false;
	private GPLeaderBoard loadedLeaderBoard;
	private int num_scores = 20;
	
	private int plr_score = 2000;
	
	public Transform score_prefab;
	
	private scoreitem[] items;
	public void set_player_score(int sc){
		plr_score = sc;
	}
	
	public void pause(){paused = true;}
	public void unpause(){paused = false;}
	public void reset_pos(){y = -7.0f;}
	
	void Start () {
		// Rows past num_scores are never filled, so their rank stays 0 and scoreitem draws them
		// fully transparent.
		items = new scoreitem[30];
		float currpos = 0;
		
		for(int i = 0; i < 30; i++){				
				Transform newText = Instantiate(score_prefab, new Vector3(0, currpos, 0), new Quaternion (0f,0f,0f,0f)) as Transform;
				items[i] = newText.gameObject.GetComponent<scoreitem>();
				newText.parent = this.transform;
				newText.transform.position = new Vector3(0, currpos, 0);	
				newText.transform.localPosition = new Vector3(0, currpos, 0);		
				currpos -= 1;	
		}
				
	}
	// Update is called once per frame
	void Update () {
		if (paused) return;
	
		y += Time.deltaTime/2;			
		// With num_scores at 20 the list wraps at 30 back to -7, a run of 37 units that takes 74
		// seconds.
		if (y > num_scores+10) y = -7.0f;
		
		Vector3 deltay = transform.localPosition;
		deltay.y = y;
		transform.localPosition = deltay;
		
		loadedLeaderBoard = GooglePlayManager.instance.GetLeaderBoard(LEADERBOARD_ID);
		if (loadedLeaderBoard != null){
			// renew_time starts at 1, so the first fill comes about a second after the leaderboard
			// appears.
			if (renew_time <=0){
				renew_time = 10;
				if (loadedLeaderBoard != null) {
					for(int i = 0; i < num_scores; i++) {				
						// Leaderboard ranks are 1-based, so row i shows rank i+1.
						GPScore scoreObj =  loadedLeaderBoard.GetScore(i+1, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL);

						if(scoreObj != null) {
							GooglePlayerTemplate player =  GooglePlayManager.instance.GetPlayerById(scoreObj.playerId);
							if(player != null) {		
								if(player.icon != null)  items[i].set(player.name, player.icon, scoreObj.score,i+1);
									else if(player.image != null)  items[i].set(player.name, player.image, scoreObj.score,i+1);
										else items[i].set(player.name, null, scoreObj.score,i+1);
								} else {						
									items[i].set("Unknown", null, scoreObj.score,i+1);
								}
								
								items[i].gameObject.SetActive(true);
						}else{
							items[i].gameObject.SetActive(false);
						}
					}
				}
			}else{
				renew_time -= Time.deltaTime;
			}
			
		}
	}
}
