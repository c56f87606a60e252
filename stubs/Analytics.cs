// Stand-in for the Google Analytics plugin: each event is printed.
using System;

public class AndroidGoogleAnalytics : Singleton<AndroidGoogleAnalytics>
{
	public void StartTracking() { }
	public void SendEvent(string category, string action, string label) { Console.WriteLine("[Analytics] " + category + " " + action + " " + label); }
}
