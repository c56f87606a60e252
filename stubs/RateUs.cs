// Stand-in for the rating pop-ups of the Android and iOS plugins: they are printed, and their
// answer ("complete" with RATED, REMIND or DECLINED) comes only from a test.
using System;
using UnityEngine;

public class AndroidRateUsPopUp : EventDispatcher
{
	/// <summary>Host side: the pop-up on screen.</summary>
	public static AndroidRateUsPopUp shown;

	static AndroidRateUsPopUp() { Engine.AddReset(() => shown = null); }

	public static AndroidRateUsPopUp Create(string title, string message, string url, string rate, string remind, string decline)
	{
		Console.WriteLine("[Rate] " + title + ": " + message + " [" + rate + "] [" + remind + "] [" + decline + "]");
		return shown = new AndroidRateUsPopUp();
	}
}

public class IOSRateUsPopUp : EventDispatcher
{
	/// <summary>Host side: the pop-up on screen.</summary>
	public static IOSRateUsPopUp shown;

	static IOSRateUsPopUp() { Engine.AddReset(() => shown = null); }

	public static IOSRateUsPopUp Create(string title, string message, string rate, string remind, string decline)
	{
		Console.WriteLine("[Rate] " + title + ": " + message + " [" + rate + "] [" + remind + "] [" + decline + "]");
		return shown = new IOSRateUsPopUp();
	}
}
