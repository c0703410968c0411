using UnityEngine;
using Services;

public class FlurryManager : MonoBehaviour
{
	public string FlurryApiKey = "YOUR_FLURRY_API_KEY";

	private static FlurryManager _instance = null;

	public static FlurryManager SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(FlurryManager)) as FlurryManager;
				if (_instance == null)
				{
					GameObject obj = new GameObject();
					_instance = obj.AddComponent<FlurryManager>();
					DontDestroyOnLoad(obj);
				}
			}
			return _instance;
		}
	}

	public void Flurry_Init()
	{
		AnalyticsService.StartSession(FlurryApiKey);
	}

	public void LogEvent(string eventName)
	{
		AnalyticsService.LogEvent(eventName);
	}
}
