using UnityEngine;
using System;
using Services;

public class InAppIntegration : MonoBehaviour
{
	//the coin packs on sale, in the order of GameManager.StoreCoinsDetails
	public string[] ProductIds = new string[] {
		"coins_1500",
		"coins_3500",
		"coins_5000",
		"coins_10000"
	};

	private static InAppIntegration _instance = null;

	public static InAppIntegration SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(InAppIntegration)) as InAppIntegration;
				if (_instance == null)
				{
					GameObject obj = new GameObject();
					_instance = obj.AddComponent<InAppIntegration>();
					DontDestroyOnLoad(obj);
				}
			}
			return _instance;
		}
	}

	public void Google_InApp_Init()
	{
		BillingService.Initialize(ProductIds);
	}

	public void PurchaseInAppProduct(string productId)
	{
		BillingService.Purchase(productId, PurchaseAnswer);
	}

	//a paid pack adds its coins and shows the store's success popup; anything else shows the not-successful popup
	void PurchaseAnswer(string productId, bool paid)
	{
		if (paid)
		{
			int index = Array.IndexOf(ProductIds, productId);
			GameManager.SharedInstance.updateTotalcoinsEarned(GameManager.SharedInstance.StoreCoinsDetails[index]);
			GameManager.SharedInstance.store_popup_success = true;
		}
		else
		{
			GameManager.SharedInstance.store_popup_Not_Succesfull = true;
		}
	}
}
