// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements) behind the game's UnityAds class: there is no ad network
// here, so every request to show an ad answers at once that no ad was shown.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static void Initialize(string gameId)
		{
			Debug.Log("Ads: initialized (" + gameId + ")");
		}

		public static void Show(string placementId, ShowOptions showOptions = null)
		{
			Debug.Log("Ads: " + placementId + " requested, no ad shown");
			if (showOptions != null)
				showOptions.resultCallback(ShowResult.Failed);
		}
	}
}
