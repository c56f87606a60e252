// Stand-in for the Heyzap plugin: ads always have fill and a shown one ends on the next frame.
using System;
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 1;
	public delegate void AdDisplayListener(string adState, string adTag);
	static AdDisplayListener listener;

	static HeyzapAds() { Engine.AddReset(() => listener = null); }

	public static void start(int flags) { }
	public static void setDisplayListener(AdDisplayListener l) { listener = l; }

	internal static void Tell(string adState, string adTag)
	{
		if (listener != null) listener(adState, adTag);
	}
}

public static class HZIncentivizedAd
{
	/// <summary>
	/// Every fetch succeeds here, a frame later; the real plugin can also report a failed fetch.
	/// </summary>
	public static void fetch() { Engine.Later(() => HeyzapAds.Tell("available", "")); }

	public static void show()
	{
		Console.WriteLine("[Heyzap] rewarded video");
		HeyzapAds.Tell("show", "");
		Engine.Later(() =>
		{
			HeyzapAds.Tell("incentivized_result_complete", "");
			HeyzapAds.Tell("hide", "");
		});
	}
}

public static class HZInterstitialAd
{
	public static void show(string tag)
	{
		Console.WriteLine("[Heyzap] interstitial");
		HeyzapAds.Tell("show", tag);
		Engine.Later(() => HeyzapAds.Tell("hide", tag));
	}
}
