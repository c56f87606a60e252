// What every test shares: a fresh scene built as the example builds it, the printed lines, and
// reading the game's private state where the scene shows it only as pictures.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;
	protected game play;

	protected SceneTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = 1;
		Console.SetOut(log);
	}

	public void Dispose() { Console.SetOut(console); }

	/// <summary>
	/// Builds the scene and plays through the loading screen (6 s) to the menu, which takes taps
	/// a second later.
	/// </summary>
	protected void Menu(bool ios = false)
	{
		play = Scene.Build(ios);
		Scene.Play(7.2f);
	}

	/// <summary>From the menu: starts a run and closes the tutorial; play begins.</summary>
	protected void StartRun()
	{
		Scene.Tap(640, 360);
		Scene.Tap(640, 360);
	}

	/// <summary>From the menu: a run that an asteroid ends once the entry is over.</summary>
	protected void Crash(float meters = 0)
	{
		StartRun();
		Scene.Play(2.1f);
		if (meters > 0) Set(play, "meters", meters);
		Incoming(3, 1);
		Scene.Play(0.1f);
		Assert.Equal(3, play.get_status());
	}

	/// <summary>Puts the asteroid with that index on the ship, just before it arrives.</summary>
	protected static asteroid Incoming(int index, int kind)
	{
		asteroid a = GameObject.Find("asteroids").transform.GetChild(index).GetComponent<asteroid>();
		a.pos = new Vector3(0, 0, 0.014f);
		Set(a, "ast_id", kind);
		return a;
	}

	protected static T Get<T>(object o, string field)
	{
		return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
	}

	protected static void Set(object o, string field, object value)
	{
		o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
	}

	protected static string Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>().text; }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected string Log { get { return log.ToString(); } }
}
