using UnityEngine;

//The 26 achievements: unlocked for good in PlayerPrefs under GameManager.AchievementIcons (what the ACHIEVEMENTS screen reads); a new one shows a plate in the match for a few seconds once play is back on screen
public class Achievement : MonoBehaviour
{
	const float ShowTime = 3f;

	public bool showAchievement;
	public ACHIEVEMENTS currentAchievement;
	private float showStartTime;

	public static Achievement SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Achievement)) as Achievement;
			}
			return _instance;
		}
	}
	static Achievement _instance = null;

	public bool isUnLock(ACHIEVEMENTS achievement)
	{
		return PlayerPrefs.GetInt(GameManager.SharedInstance.AchievementIcons[(int)achievement]) == 1;
	}

	public void UnLock(ACHIEVEMENTS achievement)
	{
		if (isUnLock(achievement))
		{
			return;
		}
		PlayerPrefs.SetInt(GameManager.SharedInstance.AchievementIcons[(int)achievement], 1);
		currentAchievement = achievement;
		showAchievement = true;
		showStartTime = -1f;
	}

	//the plate of the achievement just earned, in the look of the ACHIEVEMENTS screen's rows, for a few seconds from when the match shows it
	public void AchievementsGUI()
	{
		if (showStartTime < 0f)
		{
			showStartTime = Time.time;
		}
		int i = (int)currentAchievement;
		gui.BeginGroup(141, 50, 678, 83);
		gui.DrawTexture(0, 0, 678, 83, IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
		gui.BeginGroup(10, 15, 53, 55, "");
		gui.DrawTexture(-(i * 53), 0, 1378, 55, IMAGE_TYPE.FHC_TEX_ACHIEVEMENT_ICONS);
		gui.EndGroup();
		gui.Label(73, 0, 534, 53, " " + GameManager.SharedInstance.AchievementIcons[i], 32, Color.white);
		gui.Label(75, 40, 514, 53, " ACHIEVEMENT UNLOCKED : " + GameManager.SharedInstance.AchievementIconsDetail[i], 23, Color.white);
		gui.EndGroup();
		if (Time.time - showStartTime >= ShowTime)
		{
			showAchievement = false;
		}
	}
}
