// Stand-in for the Localytics Android analytics plugin: sessions, events and screens are logged.
using System.Collections.Generic;
using UnityEngine;

public static class LocalyticsAndroid
{
	public static void startSession(string appKey)
	{
		Debug.Log("Localytics session start " + appKey);
	}

	public static void endSession()
	{
		Debug.Log("Localytics session end");
	}

	public static void tagEvent(string eventName)
	{
		Debug.Log("Localytics event " + eventName);
	}

	public static void tagEventWithAttributes(string eventName, Dictionary<string, string> attributes)
	{
		List<string> pairs = new List<string>();
		foreach (KeyValuePair<string, string> pair in attributes)
		{
			pairs.Add(pair.Key + "=" + pair.Value);
		}
		Debug.Log("Localytics event " + eventName + " " + string.Join(" ", pairs));
	}

	public static void tagScreen(string screenName)
	{
		Debug.Log("Localytics screen " + screenName);
	}
}
