// Stand-in for the Google Analytics plug-in (GoogleAnalytics.Instance). No analytics service: each
// hit is printed.
using System;

public class GoogleAnalytics
{
	public static readonly GoogleAnalytics Instance = new GoogleAnalytics();

	public void LogScreen(string title) { Console.WriteLine("[analytics] screen " + title); }
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Console.WriteLine("[analytics] event " + eventCategory + " |" + eventAction + "| " + eventLabel + " " + value);
	}
}
