/*
 * Connects to Google Play Games at Start, persists across scene loads, and wraps leaderboard,
 * achievement and analytics calls. On connection and after each score submission it requests the
 * top global all-time scores. When they arrive, OnScoreListLoaded stores the board in
 * loadedLeaderBoard. OnDestroy detaches listeners only from singletons that still exist.
 */
using UnityEngine;

public class ad_play : MonoBehaviour {


	private const string LEADERBOARD_NAME  = "leaderboard_easy";
	/// <summary>
	/// Submission uses LEADERBOARD_NAME, while showing and loading the board use LEADERBOARD_ID.
	/// </summary>
	private const string LEADERBOARD_ID = "CgkI-ZKHsrgaEAIQBQ";

	
	/// <summary>
	/// Null until the first score list arrives through OnScoreListLoaded.
	/// </summary>
	GPLeaderBoard loadedLeaderBoard;
	


	//--------------------------------------
	// UI
	//--------------------------------------

	public void show_leaderboard ()
	{
		GooglePlayManager.instance.showLeaderBoardById(LEADERBOARD_ID);
	}
	
	public void show_achievements ()
	{
		GooglePlayManager.instance.showAchievementsUI();
	}


	public void report_achievement (string ach)
	{
		GooglePlayManager.instance.reportAchievement(ach);
	}
	//--------------------------------------
	// Init
	//--------------------------------------
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
		
		
		AndroidGoogleAnalytics.instance.StartTracking();
		
		
	}

	//--------------------------------------
	// ANALYTICS
	//--------------------------------------
	public void _log_event(string ev)
	{
		// Every event shares the fixed "ingame" and "space" arguments; only ev varies.
		AndroidGoogleAnalytics.instance.SendEvent( "ingame", "space", ev );
	}

	//--------------------------------------
	// SCORING
	//--------------------------------------
	
	public void submit_score(int score) {

		
		GooglePlayManager.instance.submitScore (LEADERBOARD_NAME, score);
		LoadGlobalLeaderBoard();
		
		// The board arrives later through score_request_received, so loadedLeaderBoard here still
		// holds the previous result, or null before the first load.
		if(loadedLeaderBoard != null) {
		
		} 
		
	}
	

	private void OnScoreListLoaded() {
		Debug.Log("Scores loaded");
		loadedLeaderBoard = GooglePlayManager.instance.GetLeaderBoard(LEADERBOARD_ID);
		

	}
	
	
	
	
	void Start () {
		
		// listen for connection
		GooglePlayConnection.instance.addEventListener("player_connected", OnPlayerConnected);
		GooglePlayConnection.instance.addEventListener("player_disconnected", OnPlayerDisconnected);
		
		GooglePlayManager.instance.addEventListener("score_request_received", OnScoreListLoaded);
		
		// Listeners are attached before connect so that player_connected cannot be missed.
		GooglePlayConnection.instance.connect();
	}
	
	void Update () {
		
	}
	
	
	
	void OnConnect () {
				
	}
	
	
	
	void OnAchivmentsLoaded (CEvent e) {
		GooglePlayManager.instance.removeEventListener ("achievements_loaded", OnAchivmentsLoaded);
	}
	
	void OnAchivmentUpdated (CEvent e) {
		
		GooglePlayResult result = e.data as GooglePlayResult;
	}
	
	void OnScoreSubmited (CEvent e) {
		
		GooglePlayResult result = e.data as GooglePlayResult;
	}
	
	void OnPlayerInfoLoaded (CEvent e) {
		
		GooglePlayResult result = e.data as GooglePlayResult;
		
	}
	
	
	void OnPlayerDisconnected () {
	}
	
	void OnPlayerConnected () {
		LoadGlobalLeaderBoard();
	}
	
	public void LoadGlobalLeaderBoard() {
		// Requests the top 21 entries of the global all-time board.
		GooglePlayManager.instance.loadTopScores(LEADERBOARD_ID, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL, 21);
	}
	
	
	private void OnDestroy() {
		if(!GooglePlayConnection.IsDestroyed) {
			
			GooglePlayConnection.instance.removeEventListener("player_connected", OnPlayerConnected);
			GooglePlayConnection.instance.removeEventListener("player_disconnected", OnPlayerDisconnected);
			
		}
		
		if(!GooglePlayManager.IsDestroyed) {
			GooglePlayManager.instance.removeEventListener("score_request_received", OnScoreListLoaded);
		}
		
		
		
	}
	
}
