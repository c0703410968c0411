using UnityEngine;
using System.Collections.Generic;
using Services;

public class AdgydeDemo : MonoBehaviour
{
	public string AdgydeAppKey = "YOUR_ADGYDE_APP_KEY";
	public string UserID = string.Empty;

	private static AdgydeDemo _instance = null;

	public static AdgydeDemo SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(AdgydeDemo)) as AdgydeDemo;
				if (_instance == null)
				{
					GameObject obj = new GameObject();
					_instance = obj.AddComponent<AdgydeDemo>();
					DontDestroyOnLoad(obj);
				}
			}
			return _instance;
		}
	}

	public void Adgyde_Init()
	{
		AdgydeService.Init(AdgydeAppKey);
	}

	public void getUserID()
	{
		UserID = AdgydeService.GetUserId();
	}

	//hands the push registration token (GameManager.Token) on to Adgyde
	public void AdgydeToken()
	{
		AdgydeService.SetToken(GameManager.SharedInstance.Token);
	}

	public void SimpleEvent(string eventName, Dictionary<string, string> paramList)
	{
		AdgydeService.Event(eventName, paramList);
	}
}
