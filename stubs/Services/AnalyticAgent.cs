// Stand-in for the analytics service (Flurry): sessions and events are logged instead of sent.
using UnityEngine;

public static class AnalyticAgent
{
	public static void StartSession(string inAPIKey)
	{
		Debug.Log("analytics session start");
	}

	public static void EndSession()
	{
		Debug.Log("analytics session end");
	}

	public static void LogEvent(string inEventName)
	{
		Debug.Log("analytics event " + inEventName);
	}

	public static void LogEvent(string inEventName, string inParameter)
	{
		Debug.Log("analytics event " + inEventName + " " + inParameter);
	}
}
