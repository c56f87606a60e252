/*
 * Checks the menu's social and service buttons, the scrolling high-score table and the score,
 * achievement and event calls. A score submitted before the build seeds the board, so the table
 * has a row to show. Table and Row read the table's children by index, and the tests track their
 * position, scale and text fade over time.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayGamesTests : SceneTest
{
	[Theory]
	[InlineData("btn_leaderboard", "[Play Games] leaderboard")]
	[InlineData("btn_achievements", "[Play Games] achievements")]
	[InlineData("btn_facebook", "[OpenURL] fb://page/000000000000000")]
	[InlineData("btn_more_games", "[Chartboost] more apps")]
	public void MenuButtons(string button, string shows)
	{
		Menu();
		Assert.True(Scene.Tap(button));
		// Each button acts without leaving the menu (status 0).
		Assert.Contains(shows, Log);
		Assert.Equal(0, play.get_status());
	}

	[Fact]
	public void MoreGamesIsLoggedAndButtonsWaitWhileAPromoShows()
	{
		Menu();
		Scene.Tap("btn_more_games");
		Assert.Contains("[Analytics] ingame space show more apps", Log);
		// While a fullscreen ad is up, button taps are ignored.
		play.fullscreen_ad(false);
		Scene.Play(0.3f);
		Scene.Tap("btn_leaderboard");
		Assert.DoesNotContain("[Play Games] leaderboard", Log);
	}

	static Transform Table { get { return GameObject.Find("hiscore_table").transform; } }
	static Transform Row(int i) { return Table.GetChild(i); }

	[Fact]
	public void TableFillsFromTheBoardAndScrolls()
	{
		GooglePlayManager.instance.submitScore("leaderboard_easy", 4200);
		play = Scene.Build(false);
		// Until the scores arrive the table is parked at y 1000; 2.2 s later it is in view, and
		// row 0 shows rank ".1", the machine's user name and 4200m.
		Scene.Play(5);
		Assert.Equal(1000, Table.position.y);
		Scene.Play(2.2f);
		Assert.InRange(Table.localPosition.y, -6.5f, -6.3f);
		Assert.Equal(".1", Row(0).FindChild("rank").GetComponent<TextMesh>().text);
		Assert.Equal(System.Environment.UserName, Row(0).FindChild("name").GetComponent<TextMesh>().text);
		Assert.Equal("4200m", Row(0).FindChild("score").GetComponent<TextMesh>().text);
		Assert.True(Row(0).gameObject.activeSelf);
		Assert.False(Row(1).gameObject.activeSelf);
		// After 74 s the scroll has come round to about the same height again.
		Scene.Play(74);
		Assert.InRange(Table.localPosition.y, -7f, -6f);
	}

	[Fact]
	public void RowsFadeAndShrinkByHeight()
	{
		GooglePlayManager.instance.submitScore("leaderboard_easy", 4200);
		Menu();
		Scene.Play(10);
		scoreitem row = Row(0).GetComponent<scoreitem>();
		TextMesh score = Row(0).FindChild("score").GetComponent<TextMesh>();
		float y = Row(0).position.y;
		Assert.InRange(y, -3.5f, -1);
		// Scale follows height: b = clamp((2.5 - y) / 9, 0, 1) and scale = 1.125 - b; at y = -1, b
		// ≈ 0.389 and scale ≈ 0.736.
		float b = Mathf.Clamp((2.5f - y) / 9, 0, 1);
		Assert.Equal(1.125f - b, Row(0).localScale.x, 2);
		Assert.Equal(1, score.color.a);
		// Near the top, at y 2–2.5, the score text fades to at most half alpha.
		Scene.Play(7.3f);
		Assert.InRange(Row(0).position.y, 2, 2.5f);
		Assert.InRange(score.color.a, 0, 0.5f);
	}

	[Fact]
	public void TableMovesAsideInARunAndBackWithTheNewBestAfter()
	{
		Menu();
		Crash(2500);
		// During the run the table is pushed back to z -200; on the menu it returns to z 0 with
		// its scroll restarted near -7, and 11 s later it shows the new 2500.
		Assert.Equal(-200, Table.localPosition.z);
		Scene.Play(2.2f);
		Scene.Tap("btn_menu");
		Assert.Equal(0, Table.position.z);
		Assert.InRange(Table.localPosition.y, -7f, -6.9f);
		Scene.Play(11);
		Assert.Equal("2500m", Row(0).FindChild("score").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void TablePausesAfterTheQuit()
	{
		Menu();
		// After the back key the table stops scrolling.
		Input.PressKey(KeyCode.Escape);
		Scene.Play(0.1f);
		Vector3 stopped = Table.localPosition;
		Assert.Equal(-200, stopped.z);
		Scene.Play(1);
		Assert.Equal(stopped.y, Table.localPosition.y);
	}

	[Fact]
	public void SignInLoadsScoresAndReturningToTheMenuReloadsThem()
	{
		Menu();
		// Sign-in plus the menu load scores twice; returning to the menu loads them a third time.
		Assert.Equal(2, Regex.Matches(Log, "Scores loaded").Count);
		StartRun();
		Input.PressKey(KeyCode.Escape);
		Scene.Play(2.2f);
		Assert.Equal(3, Regex.Matches(Log, "Scores loaded").Count);
	}

	[Fact]
	public void ScoresAchievementsAndEventsGoToTheServices()
	{
		Menu();
		GameObject g = GameObject.Find("game");
		g.BroadcastMessage("submit_score", 3000);
		// Of two submitted scores, only the higher 3000 stays on the board.
		g.BroadcastMessage("submit_score", 1000);
		Scene.Play(Scene.FrameTime);
		Assert.Equal(3000, GooglePlayManager.instance.GetLeaderBoard("any").GetScore(1, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).score);
		g.BroadcastMessage("report_achievement", "achievement_10000m");
		Assert.Contains("[Play Games] achievement achievement_10000m", Log);
		play.log_event("continue");
		Assert.Contains("[Analytics] ingame space continue", Log);
	}
}
