// Stand-in for the Flurry analytics SDK behind FlurryManager: no analytics back-end here, every call is only logged.
using UnityEngine;

namespace Services
{
	public static class AnalyticsService
	{
		public static void StartSession(string apiKey)
		{
			Debug.Log("Analytics: session started (" + apiKey + ")");
		}

		public static void LogEvent(string eventName)
		{
			Debug.Log("Analytics: event " + eventName);
		}
	}
}
