// Builds the scene that the game's scripts look up, as the engine's editor would have laid it
// out, and plays frames, taps and keys as the engine would.
using System;
using System.Globalization;
using UnityEngine;

public static class Scene
{
	public const float FrameTime = 1f / 60;

	/// <summary>The whole scene, Android build or iOS build; returns the game.</summary>
	public static game Build(bool ios)
	{
		// Set before any component is added, so every Awake below already sees the chosen
		// platform; the same flag also picks the billing component further down.
		Application.platform = ios ? RuntimePlatform.IPhonePlayer : RuntimePlatform.Android;
		// At 1280 by 720 the screen centre is (640, 360), which is the point the tests tap for the
		// middle of the view.
		Screen.SetResolution(1280, 720, true);

		// Prefabs stay inactive, so GameObject.Find and Look skip them. Only copies made by
		// Instantiate, which makes its copy active, take part in play.
		GameObject asteroid = Prefab("asteroid");
		Draw(asteroid);
		asteroid.AddComponent<asteroid>();

		GameObject belt = Prefab("belt");
		belt.AddComponent<belt>();
		Make("near", belt.transform, 0, 0);
		Make("far", belt.transform, 0, 0);

		GameObject promo = Prefab("crosspromo");
		Draw(promo);
		promo.AddComponent<my_input>();
		crosspromo cp = promo.AddComponent<crosspromo>();
		// Three textures for three promos, each matched with the URL at the same index in the list
		// for the platform; the tests expect the second promo to open the second Android URL.
		cp.textures = new Texture[] { new Texture(), new Texture(), new Texture() };
		cp.android_urls = new[] { "market://details?id=YOUR_PROMO_APP_1", "market://details?id=YOUR_PROMO_APP_2", "market://details?id=YOUR_PROMO_APP_3" };
		cp.ios_urls = new[] { "itms-apps://itunes.apple.com/app/idYOUR_PROMO_APP_1", "itms-apps://itunes.apple.com/app/idYOUR_PROMO_APP_2", "itms-apps://itunes.apple.com/app/idYOUR_PROMO_APP_3" };

		GameObject row = Prefab("scoreitem");
		row.AddComponent<scoreitem>();
		Draw(Make("icon", row.transform, -2, 0));
		Text("rank", row.transform, -3, 0);
		Text("name", row.transform, 0, 0);
		Text("score", row.transform, 3, 0);

		// Attaching the Camera registers it with the engine. The HUD texts and buttons below are
		// its children, so their positions are relative to it.
		GameObject cam = new GameObject("camera");
		cam.transform.localPosition = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<hud_adjust>();
		cam.AddComponent<reply_button_click>();
		Transform c = cam.transform;
		Text("wave", c, 0, 2);
		Text("hiscore", c, 0, -2);
		Text("meters", c, 0, 3.75f);
		Text("oxy_count", c, 0, -3.5f);
		Draw(Make("logo", c, 0, 3));
		Draw(Make("tutorial", c, 0, 0));
		GameObject free = Make("free_game", c, 0, -4.3f);
		Draw(free);
		Draw(Make("label", free.transform, 0, 0));
		GameObject stack = Make("oxy_stack", c, 0, -2.2f);
		Draw(stack);
		stack.AddComponent<tap_it>();
		Draw(Make("tap", stack.transform, 0, 0));
		GameObject gauge = Make("hud_oxy", c, 0, 4.3f);
		gauge.AddComponent<oxygen>();
		gauge.AddComponent<AudioSource>();
		// Four oxygen units sit 0.7 apart in the gauge's space, from unit0 at x 0 to unit3 at x
		// 2.1, and each has its own tap ripple.
		for (int i = 0; i < 4; i++)
		{
			GameObject unit = Make("unit" + i, gauge.transform, i * 0.7f, 0);
			Draw(unit);
			unit.AddComponent<oxy>();
			Draw(Make("tap", unit.transform, 0, 0));
		}
		GameObject table = Make("hiscore_table", c, 0, 0);
		table.AddComponent<hiscoretable>().score_prefab = row.transform;
		// Button gives a floating_button with autoreset. The leaderboard below gets only a
		// tap_button on a bare Pad, with just its function_id set.
		Button("btn_facebook", c, 0, 3, 0, 0);
		Pad("btn_leaderboard", c, 0, 1.3f).AddComponent<tap_button>().function_id = 1;
		Button("btn_achievements", c, 0, -0.4f, 2, 0);
		Button("btn_pause", c, 0, -2.1f, 6, 2);
		Button("btn_more_games", c, 0, 3, 4, 0);
		Button("btn_shop", c, 0, 1.3f, 7, 0);
		Button("btn_restore_shop", c, 0, -0.4f, 14, 0);

		// The game's AudioSource is its music, which plays from the start.
		GameObject g = new GameObject("game");
		// AddComponent calls game's Awake right here. At that point the camera and HUD objects
		// already exist and can be found by name, but the prefab and sound fields assigned below
		// are still empty.
		game play = g.AddComponent<game>();
		g.AddComponent<my_input>();
		g.AddComponent<AudioSource>().Play();
		g.AddComponent<ad_banner>();
		// Exactly one billing component is added, chosen by the platform flag.
		if (ios) g.AddComponent<ios_billing>();
		else g.AddComponent<ad_billing>();
		g.AddComponent<ad_chartboost>();
		g.AddComponent<ad_play>();
		g.AddComponent<ad_vungle>();
		g.AddComponent<heyzap>();
		g.AddComponent<naps_AdColony>();
		play.asteroid_prefab = asteroid.transform;
		play.belt_prefab = belt.transform;
		play.crosspromo_prefab = promo.transform;
		play.oxy_consume_sound = Clip("oxy_consume_sound");
		play.oxy_sound = Clip("oxy_sound");
		play.sboom_sound = Clip("sboom_sound");
		play.incoming_sound = Clip("incoming_sound");
		play.click_sound = Clip("click_sound");
		play.snd_death = Clip("snd_death");
		Transform t = g.transform;
		foreach (string name in new[] { "loading", "space", "shuttle", "sboom", "station", "glass" })
			Draw(Make(name, t, 0, 0));
		Text("tap_start", t, 0, -1).text = "TAP TO START";
		GameObject earth = Make("earth", t, 0, 0);
		for (int i = 0; i < 2; i++)
		{
			GameObject piece = Make("earth" + (i + 1), earth.transform, 0, 0);
			Draw(piece);
			piece.AddComponent<earthpiece>().id = i;
		}
		GameObject player = Make("player", t, 0, 0);
		Draw(player);
		player.AddComponent<AudioSource>();
		for (int i = 0; i < 4; i++)
			Draw(Make("pf" + i, player.transform, 0, 0));
		Make("asteroids", t, 0, 0);
		Make("belts", t, 0, 0);
		Make("comet", t, 0, 0).AddComponent<comet>();

		GameObject shop = Make("shop", t, 0, 0);
		shop.AddComponent<reply_button_click>();
		// The four shop buttons share function 7 and differ by sub 1 to 4. The same names appear
		// again under continue; GameObject.Find returns the first active match in creation order,
		// so a tap by name reaches the shop's copy whenever the shop is active.
		Button("btn_shop100", shop.transform, -4.5f, 1, 7, 1);
		Button("btn_shop200", shop.transform, -1.5f, 1, 7, 2);
		Button("btn_shop500", shop.transform, 1.5f, 1, 7, 3);
		Button("btn_noads", shop.transform, 4.5f, 1, 7, 4);
		Button("btn_extra", shop.transform, 0, -1.5f, 3, 1);
		Button("btn_close", shop.transform, 5.5f, 3.5f, 6, 0);

		GameObject cont = Make("continue", t, 0, 0);
		cont.AddComponent<reply_button_click>();
		Button("btn_contplay", cont.transform, 0, 1.5f, 5, 0);
		Button("btn_contfree_video", cont.transform, 0, -0.8f, 3, 0).gameObject.AddComponent<autotap>();
		Button("btn_shop100", cont.transform, -3, -3, 7, 1);
		Button("btn_shop200", cont.transform, 0, -3, 7, 2);
		Button("btn_shop500", cont.transform, 3, -3, 7, 3);
		Button("btn_menu", cont.transform, 5.5f, 3.5f, 6, 1);
		return play;
	}

	/// <summary>Plays the seconds in frames of 1/60 s, until the game quits.</summary>
	public static void Play(float seconds)
	{
		// The frame count is Math.Round(seconds / FrameTime). For example, Play(2.1f) runs 126
		// frames, Play(FrameTime) runs one, and less than half a frame runs none. The loop also
		// stops as soon as the game has quit.
		for (int i = 0; i < Math.Round(seconds / FrameTime) && !Engine.HasQuit; i++)
			Engine.Frame(FrameTime);
	}

	/// <summary>Touches a screen point for one frame, then lifts for one.</summary>
	public static void Tap(float x, float y)
	{
		// The press is held for one whole frame so that frame's input handling sees it, and the
		// release gets a frame of its own.
		Input.PointerDown(x, y);
		Play(FrameTime);
		Input.PointerUp();
		Play(FrameTime);
	}

	/// <summary>Taps the centre of the active object of that name; false when there is none.</summary>
	public static bool Tap(string name)
	{
		// Find only returns objects active in the hierarchy, so a hidden button gives false and
		// nothing is tapped.
		GameObject g = GameObject.Find(name);
		if (g == null) return false;
		// The world position becomes screen coordinates; z is dropped when passed on to Tap.
		Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
		Tap(p.x, p.y);
		return true;
	}

	/// <summary>
	/// The visible texts as "name: text", the ship's world position while it is active, then the
	/// buttons that can be tapped.
	/// </summary>
	public static string Look()
	{
		string texts = "", buttons = "";
		// Lines follow Engine.Objects() order. A text with alpha 0 counts as hidden, and a button
		// of either kind is listed only while it is not locked.
		foreach (GameObject g in Engine.Objects())
		{
			if (!g.activeInHierarchy) continue;
			TextMesh text = g.GetComponent<TextMesh>();
			if (text != null && text.color.a > 0) texts += g.name + ": " + text.text + "\n";
			floating_button button = g.GetComponent<floating_button>();
			tap_button tapper = g.GetComponent<tap_button>();
			if ((button != null && !button.locked) || (tapper != null && !tapper.locked)) buttons += " " + g.name;
		}
		GameObject player = GameObject.Find("player");
		// The player line uses one decimal and a point whatever the culture; for example, x 0.96
		// and y -2 give "player: 1.0 -2.0".
		if (player != null)
			texts += "player: " + Decimal(player.transform.position.x) + " " + Decimal(player.transform.position.y) + "\n";
		// The result is one "name: text" line per visible text, then "buttons:" with a space
		// before each name, for example "buttons: btn_shop btn_pause".
		return texts + "buttons:" + buttons;
	}

	static string Decimal(float f) { return f.ToString("0.0", CultureInfo.InvariantCulture); }

	static GameObject Prefab(string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	static GameObject Make(string name, Transform parent, float x, float y)
	{
		GameObject g = new GameObject(name);
		// Parent must be set before localPosition. Setting parent keeps the world position by
		// rewriting localPosition, so only this order leaves the object at (x, y) in the parent's
		// space.
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static void Draw(GameObject g) { g.AddComponent<Renderer>(); }

	static TextMesh Text(string name, Transform parent, float x, float y)
	{
		return Make(name, parent, x, y).AddComponent<TextMesh>();
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>A button that sends [function, sub] to its parent, and resets itself.</summary>
	static floating_button Button(string name, Transform parent, float x, float y, int function, int sub)
	{
		floating_button b = Pad(name, parent, x, y).AddComponent<floating_button>();
		b.function_id = function;
		b.sub_id = sub;
		b.autoreset = true;
		return b;
	}

	/// <summary>What a button is drawn on: its input, its renderer and its "tap" ripple.</summary>
	static GameObject Pad(string name, Transform parent, float x, float y)
	{
		GameObject g = Make(name, parent, x, y);
		// Scaling by 1.5 on x and y also scales the children, so the tap ripple and child offsets
		// are 1.5 times larger in world space.
		g.transform.localScale = new Vector3(1.5f, 1.5f, 1);
		Draw(g);
		g.AddComponent<my_input>();
		Draw(Make("tap", g.transform, 0, 0));
		return g;
	}

	/// <summary>Reads a number as typed, with a point for decimals.</summary>
	public static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
