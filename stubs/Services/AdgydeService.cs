// Stand-in for the Adgyde attribution SDK behind AdgydeDemo: no Adgyde back-end here, every call is only logged.
// With no back-end there is no Adgyde user id: GetUserId answers an empty string.
using System.Collections.Generic;
using UnityEngine;

namespace Services
{
	public static class AdgydeService
	{
		public static void Init(string appKey)
		{
			Debug.Log("Adgyde: init (" + appKey + ")");
		}

		public static string GetUserId()
		{
			Debug.Log("Adgyde: user id asked, none without a back-end");
			return string.Empty;
		}

		public static void SetToken(string token)
		{
			Debug.Log("Adgyde: push token " + token);
		}

		public static void Event(string eventName, Dictionary<string, string> parameters)
		{
			string text = "Adgyde: event " + eventName;
			foreach (KeyValuePair<string, string> pair in parameters)
			{
				text += " " + pair.Key + "=" + pair.Value;
			}
			Debug.Log(text);
		}
	}
}
