// Stand-in for the Flurry analytics plugin: no analytics service here; each session and event is
// printed with its parameters.
using System;
using System.Collections.Generic;
using System.Linq;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool initializeInAppBilling, bool enableTestAds)
	{
		Console.WriteLine("Flurry session " + apiKey);
	}

	public static void logEvent(string eventName)
	{
		Console.WriteLine("Flurry event " + eventName);
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed)
	{
		Console.WriteLine("Flurry " + (isTimed ? "timed event " : "event ") + eventName + " " + string.Join(", ", parameters.Select(pair => pair.Key + "=" + pair.Value)));
	}

	public static void endTimedEvent(string eventName)
	{
		Console.WriteLine("Flurry end timed event " + eventName);
	}
}
