// Stand-in for the Chartboost plugin: interstitials and the more-apps page always have fill.
using System;
using UnityEngine;

namespace Chartboost
{
	public static class CBBinding
	{
		static bool cached;

		static CBBinding() { Engine.AddReset(() => cached = false); }

		public static void init(string appId, string appSignature) { }
		public static void cacheInterstitial(string location) { cached = true; }
		public static void cacheMoreApps() { }
		public static bool hasCachedInterstitial(string location) { return cached; }
		public static void showInterstitial(string location) { Console.WriteLine("[Chartboost] interstitial " + location); }
		public static void showMoreApps() { Console.WriteLine("[Chartboost] more apps"); }

		/// <summary>True when the back key closed a Chartboost page; none stays open here.</summary>
		public static bool onBackPressed()
		{
			Console.WriteLine("[Chartboost] back key");
			return false;
		}

		public static void pause(bool paused) { Console.WriteLine(paused ? "[Chartboost] paused" : "[Chartboost] resumed"); }
		public static void destroy() { Console.WriteLine("[Chartboost] closed"); }
	}
}
