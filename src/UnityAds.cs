using UnityEngine;
using UnityEngine.Advertisements;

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
		Advertisement.Initialize(GameId);
	}

	//FREE COINS: the coins are given only when the ad was watched
	public void Show_Rewarded_Ads()
	{
		Advertisement.Show(RewardedPlacementId, new ShowOptions { resultCallback = RewardedAdResult });
	}

	public void Show_NonRewarded_Ads()
	{
		Advertisement.Show(NonRewardedPlacementId);
	}

	void RewardedAdResult(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			GameManager.SharedInstance.updateTotalcoinsEarned(RewardedAdCoins);
		}
		else
		{
			Debug.Log("Rewarded ad not shown, no coins");
		}
	}
}
