// Stand-in for the Unity Ads SDK behind the game's UnityAds class: there is no ad network here,
// so every request to show an ad answers at once that no ad was shown.
using System;
using UnityEngine;

namespace Services
{
	public enum AdResult
	{
		Watched,
		NotShown
	}

	public static class AdsService
	{
		public static void Initialize(string gameId)
		{
			Debug.Log("Ads: initialized (" + gameId + ")");
		}

		public static void Show(string placementId, Action<AdResult> resultCallback)
		{
			Debug.Log("Ads: " + placementId + " requested, no ad shown");
			resultCallback(AdResult.NotShown);
		}
	}
}
