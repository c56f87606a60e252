// Stand-in for the AdColony plugin: every configured zone has a video, and a shown one ends,
// fully watched, on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
	public delegate void VideoStartedDelegate();
	public delegate void VideoFinishedDelegate(bool ad_was_shown);
	public delegate void V4VCResultDelegate(bool success, string name, int amount);
	public delegate void AdAvailabilityChangeDelegate(bool available, string zone_id);

	public static VideoStartedDelegate OnVideoStarted;
	public static VideoFinishedDelegate OnVideoFinished;
	public static V4VCResultDelegate OnV4VCResult;
	public static AdAvailabilityChangeDelegate OnAdAvailabilityChange;
	static readonly List<string> zones = new List<string>();

	static AdColony()
	{
		Engine.AddReset(() =>
		{
			OnVideoStarted = null;
			OnVideoFinished = null;
			OnV4VCResult = null;
			OnAdAvailabilityChange = null;
			zones.Clear();
		});
	}

	public static void Configure(string version, string appId, params string[] zoneIds)
	{
		zones.AddRange(zoneIds);
		foreach (string zone in zoneIds)
			Engine.Later(() => { if (OnAdAvailabilityChange != null) OnAdAvailabilityChange(true, zone); });
	}

	public static bool IsVideoAvailable(string zone) { return zones.Contains(zone); }

	public static void ShowVideoAd(string zone)
	{
		Console.WriteLine("[AdColony] video");
		Engine.Later(() => Play());
	}

	public static void OfferV4VC(bool popup, string zone)
	{
		Console.WriteLine("[AdColony] rewarded video");
		Engine.Later(() =>
		{
			Play();
			// The reward is always a success of 1 "oxygen", whatever the zone; the real plugin
			// reports what the zone is set up to give.
			if (OnV4VCResult != null) OnV4VCResult(true, "oxygen", 1);
		});
	}

	static void Play()
	{
		if (OnVideoStarted != null) OnVideoStarted();
		if (OnVideoFinished != null) OnVideoFinished(true);
	}
}
