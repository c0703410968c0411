using UnityEngine;
using Services;

public class UnityAds : MonoBehaviour
{
	public string GameId = "YOUR_UNITY_ADS_GAME_ID";
	public string RewardedPlacementId = "rewardedVideo";
	public string NonRewardedPlacementId = "video";
	//coins given for a rewarded ad watched to the end
	public int RewardedAdCoins = 100;

	private static UnityAds _instance = null;

	public static UnityAds SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(UnityAds)) as UnityAds;
				if (_instance == null)
				{
					GameObject obj = new GameObject();
					_instance = obj.AddComponent<UnityAds>();
					DontDestroyOnLoad(obj);
				}
			}
			return _instance;
		}
	}

	public void UnityAds_Init()
	{
		AdsService.Initialize(GameId);
	}

	//FREE COINS: the coins are given only when the ad was watched
	public void Show_Rewarded_Ads()
	{
		AdsService.Show(RewardedPlacementId, RewardedAdResult);
	}

	public void Show_NonRewarded_Ads()
	{
		AdsService.Show(NonRewardedPlacementId, result => { });
	}

	void RewardedAdResult(AdResult result)
	{
		if (result == AdResult.Watched)
		{
			GameManager.SharedInstance.updateTotalcoinsEarned(RewardedAdCoins);
		}
		else
		{
			Debug.Log("Rewarded ad not shown, no coins");
		}
	}
}
