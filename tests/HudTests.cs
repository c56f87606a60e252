/*
 * Checks the on-screen interface: the HUD layout relative to the screen edges, how buttons decide
 * a hit and play their ripple, the oxygen gauge and the earth texture slices. It also covers the
 * my_input reader on its own. Taps are placed either by object name or by converting world offsets
 * from a button's centre to screen points, and hits are counted as log lines. The 0.3 s pauses
 * between repeated taps on the same button are part of every sequence here.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
	static Transform Find(string name) { return GameObject.Find(name).transform; }
	/// <summary>
	/// Escapes the text so brackets such as "[Play Games]" are matched literally across the whole
	/// Log.
	/// </summary>
	int Count(string text) { return Regex.Matches(Log, Regex.Escape(text)).Count; }

	/// <summary>
	/// Lets a tap be placed at a world offset from a button's centre.
	/// </summary>
	static void TapWorld(float x, float y)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
		Scene.Tap(p.x, p.y);
	}

	[Fact]
	public void HudIsPinnedToTheScreenEdges()
	{
		play = Scene.Build(false);
		Screen.SetResolution(1024, 768, true);
		Scene.Play(Scene.FrameTime);
		// At 1024x768 the half width of the view is 5 * 1024 / 768 ≈ 6.667; left buttons sit 1
		// unit in from the left edge at -5.667, right ones 1 unit in from the right, and hud_oxy 4
		// units in.
		float edge = 5 * 1024f / 768;
		foreach (string left in new[] { "btn_facebook", "btn_leaderboard", "btn_achievements" })
			Assert.Equal(1 - edge, Camera.main.transform.FindChild(left).localPosition.x, 3);
		foreach (string right in new[] { "btn_more_games", "btn_shop", "oxy_stack" })
			Assert.Equal(edge - 1, Camera.main.transform.FindChild(right).localPosition.x, 3);
		Assert.Equal(edge - 4, Camera.main.transform.FindChild("hud_oxy").localPosition.x, 3);
	}

	[Fact]
	public void ButtonHitsInsideItsBoxOncePerPress()
	{
		Menu();
		Vector3 c = Find("btn_achievements").position;
		// 0.75 right of centre falls outside the achievement button's hit box, while 0.65 on both
		// axes lands inside.
		TapWorld(c.x + 0.75f, c.y);
		Assert.Equal(0, Count("[Play Games] achievements"));
		Scene.Play(0.3f);
		Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(c.x + 0.65f, c.y - 0.65f, 0));
		// A one-second hold followed by release still counts as one press.
		Input.PointerDown(p.x, p.y);
		Scene.Play(1);
		Input.PointerUp();
		Scene.Play(Scene.FrameTime);
		Assert.Equal(1, Count("[Play Games] achievements"));
		Transform ripple = Find("btn_achievements").FindChild("tap");
		// The ripple is zero at rest; after a tap it starts near 6.5–7, shrinks to 3–3.6 after
		// 0.25 s and is back to zero 0.3 s later.
		Assert.Equal(0, ripple.localScale.x);
		Scene.Play(0.3f);
		Scene.Tap("btn_achievements");
		Assert.InRange(ripple.localScale.x, 6.5f, 7);
		Scene.Play(0.25f);
		Assert.InRange(ripple.localScale.x, 3, 3.6f);
		Scene.Play(0.3f);
		Assert.Equal(0, ripple.localScale.x);
	}

	[Fact]
	public void LockedSelectedOrFrozenButtonIgnoresTaps()
	{
		Menu();
		floating_button b = Find("btn_achievements").GetComponent<floating_button>();
		// A locked button is drawn half grey at half alpha and ignores the tap.
		b.locked = true;
		Scene.Tap("btn_achievements");
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), b.renderer.material.color);
		b.locked = false;
		// Without autoreset the button stays selected after one press, so the next tap does
		// nothing until reset() is called.
		b.autoreset = false;
		Scene.Play(0.3f);
		Scene.Tap("btn_achievements");
		Scene.Play(0.3f);
		Scene.Tap("btn_achievements");
		Assert.Equal(1, Count("[Play Games] achievements"));
		b.reset();
		Scene.Play(0.3f);
		// With timeScale at 0, taps are ignored too.
		Time.timeScale = 0;
		Scene.Tap("btn_achievements");
		Assert.Equal(1, Count("[Play Games] achievements"));
		Time.timeScale = 1;
		Scene.Play(0.3f);
		Scene.Tap("btn_achievements");
		Assert.Equal(2, Count("[Play Games] achievements"));
	}

	[Fact]
	public void TapButtonHitsWithinTwoThirdsOfItsScaleAndIsForwardedAsAButtonClick()
	{
		Menu();
		Vector3 c = Find("btn_leaderboard").position;
		// 1.05 to the side misses and 0.95 diagonally hits, so the reach is wider than on the
		// achievement button.
		TapWorld(c.x + 1.05f, c.y);
		Assert.Equal(0, Count("[Play Games] leaderboard"));
		Scene.Play(0.3f);
		TapWorld(c.x + 0.95f, c.y - 0.95f);
		Assert.Equal(1, Count("[Play Games] leaderboard"));
	}

	[Fact]
	public void RipplesOfTheStackAndTheFreeVideoButton()
	{
		Menu();
		Transform stackRipple = Find("oxy_stack").FindChild("tap");
		// Adding oxygen starts the stack's ripple on the next frame.
		play.add_oxygen(1);
		Scene.Play(Scene.FrameTime);
		Assert.InRange(stackRipple.localScale.x, 6.5f, 7);
		// With five oxygen continue is unaffordable, and the panel holds btn_contfree_video.
		Set(play, "oxy_count", 5);
		Crash();
		Scene.Play(2.1f);
		Transform videoRipple = Find("btn_contfree_video").FindChild("tap");
		// 90 frames of samples must include both a peak above 6.5 and a rest at zero, so the video
		// button's ripple repeats with no tap.
		float[] seen = new float[90];
		for (int i = 0; i < seen.Length; i++)
		{
			Scene.Play(Scene.FrameTime);
			seen[i] = videoRipple.localScale.x;
		}
		Assert.Contains(seen, s => s > 6.5f);
		Assert.Contains(seen, s => s == 0);
	}

	[Fact]
	public void OxygenGaugeShowsWhatIsLeftAndWarnsBelowOneUnit()
	{
		Menu();
		StartRun();
		GameObject.Find("asteroids").SetActive(false);
		Scene.Play(2.1f);
		// 2.4 units gives units 0 and 1 full, unit 2 at about 0.4 alpha and unit 3 empty, with the
		// warning sound silent.
		Set(play, "oxygen_value", 2.4f);
		Scene.Play(Scene.FrameTime);
		Assert.Equal(1, Find("unit0").GetComponent<oxy>().alpha);
		Assert.Equal(1, Find("unit1").GetComponent<oxy>().alpha);
		Assert.InRange(Find("unit2").GetComponent<oxy>().alpha, 0.35f, 0.41f);
		Assert.Equal(0, Find("unit3").GetComponent<oxy>().alpha);
		Assert.Equal(0, Find("hud_oxy").GetComponent<AudioSource>().volume);
		// Below one unit, at 0.3, the warning volume rises to about 0.7.
		Set(play, "oxygen_value", 0.3f);
		Scene.Play(Scene.FrameTime);
		Assert.InRange(Find("hud_oxy").GetComponent<AudioSource>().volume, 0.7f, 0.71f);
		GameObject.Find("hud_oxy").SendMessage("add_oxygen");
		Scene.Play(Scene.FrameTime);
		Assert.InRange(Find("unit0").FindChild("tap").localScale.x, 6.5f, 7);
	}

	[Fact]
	public void EarthPiecesPickTheirFifthOfTheTexture()
	{
		Menu();
		Assert.Equal(0.8f, Find("earth1").renderer.material.mainTextureOffset.y, 4);
		Assert.Equal(0.6f, Find("earth2").renderer.material.mainTextureOffset.y, 4);
	}
}

public class InputTests : SceneTest
{
	[Fact]
	public void DesktopReadsTheMouseAndTouchKeepsTheLastPoint()
	{
		my_input input = new GameObject("input").AddComponent<my_input>();
		// On desktop the mouse counts as the click and index 1 does not; on Android index 1
		// counts, and after release the last point is kept, even after switching back to desktop.
		Application.platform = RuntimePlatform.WindowsEditor;
		Input.PointerDown(10, 20);
		Assert.True(input.get_click());
		Assert.False(input.get_click(1));
		Application.platform = RuntimePlatform.Android;
		Assert.True(input.get_click(1));
		Assert.Equal(20, input.get_click_pos().y);
		Input.PointerUp();
		Assert.False(input.get_click());
		Assert.Equal(10, input.get_click_pos().x);
		Application.platform = RuntimePlatform.WindowsEditor;
		Assert.Equal(10, input.get_click_pos().x);
	}

	[Fact]
	public void ShakeFiresAfterAnEighthOfASecondAndAgain()
	{
		my_input input = new GameObject("input").AddComponent<my_input>();
		// At 0.05 s per call, an acceleration of 1.2 has to last three calls (0.15 s, past an
		// eighth of a second) before check_shake is true; it then needs three more.
		Time.deltaTime = 0.05f;
		Assert.False(input.check_shake());
		Input.acceleration = new Vector3(1.2f, 0, 0);
		Assert.False(input.check_shake());
		Assert.False(input.check_shake());
		Assert.True(input.check_shake());
		Assert.False(input.check_shake());
		Assert.False(input.check_shake());
		Assert.True(input.check_shake());
	}

	[Fact]
	public void PauseAndBackKeyGoToChartboost()
	{
		play = Scene.Build(false);
		Scene.Play(1);
		// Pause, resume and the back key are forwarded to the ad service, and the back key there
		// does not close it.
		Engine.Pause(true);
		Assert.Contains("[Chartboost] paused", Log);
		Engine.Pause(false);
		Assert.Contains("[Chartboost] resumed", Log);
		Input.PressKey(KeyCode.Escape);
		Scene.Play(Scene.FrameTime);
		Assert.Contains("[Chartboost] back key", Log);
		Assert.DoesNotContain("[Chartboost] closed", Log);
	}
}
