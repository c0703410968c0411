using UnityEngine;
using System.Collections.Generic;

//The store's power-ups: bought with coins, kept unlocked in PlayerPrefs under GameManager.StoreProducts until used in a match
public class Store : MonoBehaviour
{
	private static Store _instance = null;

	//the unlocked power-ups the HUD offers in a match, batting ones while batting and bowling ones while bowling
	public List<STORE> StoreBattingUnLockList = new List<STORE>();
	public List<STORE> StoreBowlingUnLockList = new List<STORE>();

	public static Store SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Store)) as Store;
				if (_instance == null)
				{
					GameObject obj = new GameObject("Store");
					_instance = obj.AddComponent<Store>();
					DontDestroyOnLoad(obj);
				}
			}
			return _instance;
		}
	}

	void Awake()
	{
		for (int i = 0; i < GameManager.SharedInstance.StoreProducts.Length; i++)
		{
			if (isUnLock((STORE)i))
			{
				addToUnLockList((STORE)i);
			}
		}
	}

	public bool isUnLock(STORE item)
	{
		return PlayerPrefs.GetInt(GameManager.SharedInstance.StoreProducts[(int)item]) == 1;
	}

	//a purchase with coins takes the price from the coins, or shows the insufficient-coins popup and unlocks nothing
	public void UnLock(STORE item)
	{
		GameManager manager = GameManager.SharedInstance;
		if (manager.PuchaseByCoins)
		{
			manager.PuchaseByCoins = false;
			int coins = PlayerPrefs.GetInt("TotalCoinsEarned");
			int price = manager.StoreCoinsBuyValue[(int)item];
			if (coins < price)
			{
				manager.store_popup_insufficient_coins = true;
				return;
			}
			manager.TotalCoinsEarned = coins - price;
			PlayerPrefs.SetInt("TotalCoinsEarned", manager.TotalCoinsEarned);
			manager.store_popup_success = true;
		}
		PlayerPrefs.SetInt(manager.StoreProducts[(int)item], 1);
		PlayerPrefs.Save();
		addToUnLockList(item);
	}

	//a used power-up is locked again (the HUD takes it off its list itself)
	public void Lock(STORE item)
	{
		PlayerPrefs.SetInt(GameManager.SharedInstance.StoreProducts[(int)item], 0);
		PlayerPrefs.Save();
	}

	//JUMP_TO_SEMIFINAL is no HUD power: the tournament menu uses it
	private void addToUnLockList(STORE item)
	{
		switch (item)
		{
		case STORE.SPRING_BAT:
		case STORE.VAMPIRE_BATSMAN:
		case STORE.BAT_MAD_UMPIRE:
			if (!StoreBattingUnLockList.Contains(item))
			{
				StoreBattingUnLockList.Add(item);
			}
			break;
		case STORE.FIRE_BALL:
		case STORE.SPEED_BALL:
		case STORE.BALL_MAD_UMPIRE:
			if (!StoreBowlingUnLockList.Contains(item))
			{
				StoreBowlingUnLockList.Add(item);
			}
			break;
		}
	}
}
