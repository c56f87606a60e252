// Stand-in for the Google Play Games plugin: one local player, named after the machine's user,
// and one leaderboard, the game's only one, that keeps the player's best score.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GPBoardTimeSpan { ALL_TIME }

public enum GPCollectionType { GLOBAL }

public class GPScore
{
	public string playerId;
	public int score;
}

public class GooglePlayerTemplate
{
	public string playerId;
	public string name;
	public Texture2D icon;
	public Texture2D image;
}

public class GooglePlayResult
{
}

public class GPLeaderBoard
{
	internal readonly Dictionary<string, int> best = new Dictionary<string, int>();

	/// <summary>The rank-th best score (from 1), or null.</summary>
	public GPScore GetScore(int rank, GPBoardTimeSpan span, GPCollectionType collection)
	{
		List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>(best);
		list.Sort((a, b) => b.Value.CompareTo(a.Value));
		if (rank < 1 || rank > list.Count) return null;
		return new GPScore { playerId = list[rank - 1].Key, score = list[rank - 1].Value };
	}
}

public class GooglePlayConnection : Singleton<GooglePlayConnection>
{
	/// <summary>
	/// Connecting always succeeds a frame later here, unlike the real service, which can fail.
	/// </summary>
	public void connect() { Engine.Later(() => dispatch("player_connected")); }
}

public class GooglePlayManager : Singleton<GooglePlayManager>
{
	readonly GooglePlayerTemplate player = new GooglePlayerTemplate { playerId = "local", name = Environment.UserName };
	readonly GPLeaderBoard board = new GPLeaderBoard();
	bool loaded;

	public void submitScore(string leaderboardName, int score)
	{
		if (!board.best.TryGetValue(player.playerId, out int best) || score > best) board.best[player.playerId] = score;
		Console.WriteLine("[Play Games] score " + score + " submitted");
	}

	public void loadTopScores(string leaderboardId, GPBoardTimeSpan span, GPCollectionType collection, int count)
	{
		// The leaderboard id and count are ignored here; every id reaches the one board, unlike
		// the real service.
		Engine.Later(() =>
		{
			loaded = true;
			dispatch("score_request_received", new GooglePlayResult());
		});
	}

	/// <summary>The leaderboard, once its scores were loaded; null before.</summary>
	public GPLeaderBoard GetLeaderBoard(string leaderboardId) { return loaded ? board : null; }

	public GooglePlayerTemplate GetPlayerById(string playerId) { return playerId == player.playerId ? player : null; }

	public void reportAchievement(string achievement) { Console.WriteLine("[Play Games] achievement " + achievement); }
	public void showLeaderBoardById(string leaderboardId) { Console.WriteLine("[Play Games] leaderboard"); }
	public void showAchievementsUI() { Console.WriteLine("[Play Games] achievements"); }
}
