// Stand-in for the AdMob plugin: banners that always have fill; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize { SMART_BANNER }

public enum GADInAppResolution { RESOLUTION_SUCCESS }

public class GoogleMobileAdBanner
{
	public int id;
	/// <summary>Host side: whether the banner is on screen.</summary>
	public bool visible;

	public void Show()
	{
		if (!visible) Console.WriteLine("[AdMob] banner shown");
		visible = true;
	}

	public void Hide()
	{
		if (visible) Console.WriteLine("[AdMob] banner hidden");
		visible = false;
	}
}

public class AndroidAdMobController : Singleton<AndroidAdMobController>
{
	/// <summary>Host side: the banners that exist, by id.</summary>
	public readonly Dictionary<int, GoogleMobileAdBanner> banners = new Dictionary<int, GoogleMobileAdBanner>();
	int nextId = 1;

	public void Init(string adUnitId) { }
	public void TagForChildDirectedTreatment(bool tag) { }
	public void AddTestDevice(string deviceId) { }

	/// <summary>A hidden banner, loaded on the next frame.</summary>
	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		GoogleMobileAdBanner banner = new GoogleMobileAdBanner { id = nextId++ };
		banners[banner.id] = banner;
		Engine.Later(() =>
		{
			if (banners.ContainsKey(banner.id)) dispatch("on_banner_ad_loaded", banner);
		});
		return banner;
	}

	public void DestroyBanner(int id)
	{
		if (banners.TryGetValue(id, out GoogleMobileAdBanner banner)) banner.Hide();
		banners.Remove(id);
	}

	public void RecordInAppResolution(GADInAppResolution resolution)
	{
		Console.WriteLine("[AdMob] in-app request resolved: " + resolution);
	}
}

public static class AndroidNative
{
	public static void showMessage(string title, string message) { Console.WriteLine("[Message] " + title + ": " + message); }
}
