/*
 * Routes analytics calls through a static front to whichever Analytic backend is assigned to
 * AnalyticManager.analytic. Parameters gathered with AddEventParam ride along with the next
 * LogEvent and are then discarded. The Analytic base methods do nothing, so a subclass overrides
 * only the calls it supports. LocalyticAnalytic passes each call straight to LocalyticsAndroid.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class Analytic{
		
	public virtual void StartSession(string key){
	}
	
	public virtual void EndSession(){}
	
	public virtual void LogEvent(string eventName){}
	
	public virtual void LogEvent(string eventName, Dictionary<string, string> parameters){}
	
	public virtual void LogScreen(string screenName){}
}

public class AnalyticManager{
	
	public static Analytic analytic;
	
	private static Dictionary<string, string> eventParams = new Dictionary<string, string>();
	
	public static void AddEventParam(string paramKey, string paramContent)
	{
		if (paramContent != null)
		{
			// Dictionary.Add throws if the key is already present, so the same key must not be
			// added twice before the next LogEvent. Null contents are dropped silently.
			eventParams.Add(paramKey, paramContent);
		}
	}
	
	public static void LogEvent(string eventName)
	{
		if (analytic != null)
		{
			// The parameter overload is always used, even when no parameters were added.
			analytic.LogEvent(eventName, eventParams);
		}
		// Clearing happens even with no backend, so leftover parameters never attach to a later
		// event.
		eventParams.Clear();
	}
	
	public static void LogScreen(string screenName)
	{
		if (analytic != null)
		{
			analytic.LogScreen(screenName);
		}
	}
}

public class LocalyticAnalytic : Analytic{
	
	public override void StartSession (string key)
	{
		LocalyticsAndroid.startSession(key);
	}
	
	public override void EndSession ()
	{
		LocalyticsAndroid.endSession();
	}
	
	public override void LogEvent (string eventName)
	{
		LocalyticsAndroid.tagEvent(eventName);
	}
	
	public override void LogEvent (string eventName, Dictionary<string,string> parameters)
	{
		LocalyticsAndroid.tagEventWithAttributes(eventName, parameters);
	}
	
	public override void LogScreen (string screenName)
	{
		LocalyticsAndroid.tagScreen(screenName);
	}
}
