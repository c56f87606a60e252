/*
 * Plays runs from the menu and checks distance, oxygen drain and refill, the wave script,
 * asteroids and canisters, achievements, ship control and collisions. Most tests disable the
 * asteroid field so chance can't end the run early. Values set through Set reach private fields of
 * play or of asteroids, and Incoming places an asteroid on the ship to force a hit.
 */
using UnityEngine;
using Xunit;

public class RunTests : SceneTest
{
	/// <summary>Keeps chance's asteroids out of a test that doesn't want them.</summary>
	static void NoAsteroids() { GameObject.Find("asteroids").SetActive(false); }

	[Fact]
	public void DistanceRisesAndOxygenDrainsThenRefillsFromTheStack()
	{
		PlayerPrefs.SetInt("first", 1);
		PlayerPrefs.SetInt("oxy", 20);
		PlayerPrefs.SetInt("hisc", 100);
		Menu();
		StartRun();
		NoAsteroids();
		Scene.Play(1);
		Assert.InRange(play.get_oxygen(), 3.67f, 3.71f);
		// With the saved best lowered to 100 the run passes it early, and by 3 s the distance text
		// is yellow.
		Scene.Play(2);
		Assert.Equal(new Color(1, 1, 0, 1), GameObject.Find("meters").GetComponent<TextMesh>().color);
		// By 14 s one unit has been taken from the stack (20 to 19) and the gauge refilled to
		// 3.5–4.
		Scene.Play(11);
		Assert.InRange(play.get_oxygen(), 3.5f, 4f);
		Assert.Equal(19, play.get_oxy_count());
		Assert.Equal("19", Text("oxy_count"));
		// With the stack empty the gauge runs dry, and the run ends in status 3 without the glass
		// crack.
		Set(play, "oxy_count", 0);
		Scene.Play(14);
		Assert.Equal(3, play.get_status());
		Assert.False(Shown("glass"));
	}

	[Fact]
	public void WavesFollowTheScript()
	{
		Menu();
		StartRun();
		NoAsteroids();
		Assert.Equal(0, play.get_wave_type());
		// At 16.5 s the script is on wave type 2, with its banner and one belt.
		Scene.Play(16.5f);
		Assert.Equal(2, play.get_wave_type());
		Assert.Equal("INCOMING WAVE", Text("wave"));
		Assert.Equal(1, GameObject.Find("belts").transform.childCount);
		belt b = GameObject.Find("belts").transform.GetChild(0).GetComponent<belt>();
		float x = b.transform.position.x;
		// After spawn(2, 2) the belt holds still for about 2 s, then moves about 2 units in the
		// next second.
		b.spawn(2, 2);
		Scene.Play(1.9f);
		Assert.Equal(x, b.transform.position.x);
		Scene.Play(1.1f);
		Assert.InRange(x - b.transform.position.x, 1.9f, 2.3f);
		Scene.Play(5);
		Assert.InRange(play.get_wave_speed(), 1.45f, 1.55f);
		Assert.InRange(play.get_wave_strength(), 0.45f, 0.55f);
		// After that the wave types alternate between 4 and 2 every 20 s.
		Scene.Play(20);
		Assert.Equal(4, play.get_wave_type());
		Scene.Play(20);
		Assert.Equal(2, play.get_wave_type());
	}

	[Fact]
	public void AsteroidsCarryOxygenCanistersNowAndThen()
	{
		Menu();
		StartRun();
		Transform field = GameObject.Find("asteroids").transform;
		Assert.Equal(480, field.childCount);
		asteroid first = field.GetChild(0).GetComponent<asteroid>();
		// An asteroid placed at z 0.02 is respawned further out (z > 1) with ast_id 8, the id the
		// canister test uses.
		first.pos = new Vector3(14, 14, 0.02f);
		Scene.Play(0.5f);
		Assert.Equal(8, Get<int>(first, "ast_id"));
		Assert.True(first.pos.z > 1);
	}

	[Fact]
	public void AchievementsAtEachDistance()
	{
		Menu();
		StartRun();
		NoAsteroids();
		foreach (int m in new[] { 5000, 10000, 20000, 30000, 50000 })
		{
			// Each mark is approached from 10 m below, which 0.5 s of play covers.
			Set(play, "meters", m - 10f);
			Scene.Play(0.5f);
			Assert.Contains("[Play Games] achievement achievement_" + m + "m", Log);
		}
	}

	static Vector3 Ship() { return GameObject.Find("player").transform.localPosition; }

	[Fact]
	public void DragMovesTheShipAndKeepsItOnScreen()
	{
		Menu();
		StartRun();
		NoAsteroids();
		Scene.Play(2);
		Input.PointerDown(640, 360);
		Scene.Play(0.5f);
		// Dragging moves the ship by the pointer's movement; pushed to the corner it stops one
		// unit inside the right edge and at y 4.5, and dragging costs no oxygen.
		Input.PointerDown(900, 500);
		Scene.Play(1);
		Assert.InRange(Ship().x, 3.5f, 3.8f);
		Assert.InRange(Ship().y, 1.8f, 2.1f);
		Input.PointerDown(1280, 720);
		Scene.Play(2);
		Input.PointerUp();
		Scene.Play(0.1f);
		float right = Mathf.Abs(Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x) - 1;
		Assert.Equal(right, Ship().x, 1);
		Assert.Equal(4.5f, Ship().y);
		Assert.Equal(20, play.get_oxy_count());
	}

	[Fact]
	public void ShortTapBlinksTheShipForOneOxygenWithSlowMotion()
	{
		Menu();
		StartRun();
		NoAsteroids();
		Scene.Play(1);
		// A tap in the first second doesn't blink the ship; later a short tap jumps it to the tap
		// point for one oxygen with 0.25 matrix time, while a 0.5 s press blinks nothing.
		Scene.Tap(960, 540);
		Assert.Equal(20, play.get_oxy_count());
		Scene.Play(1);
		Scene.Tap(960, 540);
		Vector3 target = Camera.main.ScreenToWorldPoint(new Vector3(960, 540, 0));
		Assert.InRange(Ship().x, target.x - 0.1f, target.x + 0.1f);
		Assert.InRange(Ship().y, target.y - 0.1f, target.y + 0.1f);
		Assert.Equal(19, play.get_oxy_count());
		Assert.InRange(play.get_matrix_time(), 0.25f, 0.26f);
		Input.PointerDown(960, 540);
		Scene.Play(0.5f);
		Input.PointerUp();
		Scene.Play(0.1f);
		Assert.Equal(19, play.get_oxy_count());
	}

	[Fact]
	public void AsteroidKillsTheShipOnlyAfterTheFirstTwoSeconds()
	{
		Menu();
		StartRun();
		NoAsteroids();
		GameObject.Find("game").transform.FindChild("asteroids").gameObject.SetActive(true);
		// In the first two seconds a hit doesn't kill; it only sets near_time to between 0.9 and
		// 1.
		Incoming(5, 1);
		Scene.Play(0.1f);
		Assert.Equal(2, play.get_status());
		Assert.InRange(Get<float>(play, "near_time"), 0.9f, 1);
		Scene.Play(2);
		Incoming(6, 1);
		Scene.Play(0.1f);
		Assert.Equal(3, play.get_status());
		Assert.True(Shown("glass"));
		Assert.Equal("snd_death", GameObject.Find("game").audio.lastOneShot.name);
	}

	[Fact]
	public void CanisterAddsOneToTheStack()
	{
		Menu();
		StartRun();
		Scene.Play(2.1f);
		// Asteroid id 8 is a canister: touching it adds one (saved as 21) and resets its id to 0.
		asteroid a = Incoming(7, 8);
		Scene.Play(0.1f);
		Assert.Equal(2, play.get_status());
		Assert.Equal(21, play.get_oxy_count());
		Assert.Equal(0, Get<int>(a, "ast_id"));
		Assert.Equal(21, PlayerPrefs.GetInt("oxy"));
	}
}
