// Stand-in for the Vungle plugin: a video is always ready, and a shown one ends, fully watched,
// on the next frame.
using System;
using UnityEngine;

public static class VungleAndroid
{
	/// <summary>Raised when a video ends, with whether it was watched to the end.</summary>
	public static event Action<bool> onAdEndedEvent;

	static VungleAndroid() { Engine.AddReset(() => onAdEndedEvent = null); }

	public static void init(string appId) { }
	public static bool isVideoAvailable() { return true; }

	public static void playModalAd()
	{
		Console.WriteLine("[Vungle] video");
		End();
	}

	public static void playIncentivizedAd(string user)
	{
		Console.WriteLine("[Vungle] rewarded video");
		End();
	}

	static void End()
	{
		Engine.Later(() => { if (onAdEndedEvent != null) onAdEndedEvent(true); });
	}
}
