/*
 * Draws the daily bonus screen and the return-to-main-menu popup, and runs delayed game-state
 * changes for GameManager. DailyBonus draws seven day cards, highlights the one whose index is
 * stored in PlayerPrefs under "TempCurrentDate", and on claim credits that day's coins, switches
 * to the main menu and stores a timer end timestamp. setGameStateAfter starts the StateDelay
 * coroutine, which applies the requested state after a wait unless the stopAllCoroutine flag was
 * set meanwhile. GoTOMainMenu and a main-menu target in StateDelay both set that flag, stop
 * coroutines and load the "MainMenu" scene, so pending delayed changes cannot fire afterwards.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Days and DailyCoins are read at indices 0 to 6, so both need at least seven entries; the
	/// claim check runs in the same call as the drawing.
	/// </summary>
	public void DailyBonus()
	{
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture(0f, 0f, 960f, 41f, IMAGE_TYPE.FHC_MM_HEADER_BG);
		gui.DrawTexture(0f, 589f, 960f, 51f, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.WC_TEX_TRANSPERANCY);
		gui.DrawTexture(126f, 115f, 679f, 345f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_BG);
		// Cards sit 95 units apart from x = 138, so for i = 3 the card is at 138 + 3 * 95 = 423,
		// the same x the switch below uses for day 3.
		for (int i = 0; i < 7; i++)
		{
			gui.DrawTexture(138 + i * 95, 185f, 86f, 186f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_NORMAL);
			gui.DrawTexture(138 + i * 95, 210f, 43f, 41f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_STAMP_BONUS_NORMAL);
			gui.Label(155 + i * 95, 183f, 50f, 23f, string.Empty + Days[i], 16, Color.white, TextAnchor.MiddleCenter);
			gui.Label(143 + i * 95, 318f, 70f, 30f, string.Empty + DailyCoins[i], 26, Color.white, TextAnchor.MiddleCenter);
			gui.Label(143 + i * 95, 343f, 75f, 27f, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
		}
		// Redraws the current day's card over its normal version with active textures, a "TODAY"
		// label and blue text; each case's x equals 138 + index * 95. A stored value outside 0 to
		// 6, such as the -1 written below, matches no case and no card is highlighted.
		switch (PlayerPrefs.GetInt("TempCurrentDate"))
		{
		case 0:
			gui.DrawTexture(138f, 185f, 86f, 186f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_ACTIVE);
			gui.DrawTexture(138f, 210f, 43f, 41f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
			gui.Label(145f, 298f, 70f, 24f, "TODAY", 15, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(155f, 183f, 50f, 23f, string.Empty + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(143f, 318f, 70f, 30f, string.Empty + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(143f, 343f, 75f, 27f, "Coins", 20, Color.blue, TextAnchor.MiddleCenter);
			break;
		case 1:
			gui.DrawTexture(233f, 185f, 86f, 186f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_ACTIVE);
			gui.DrawTexture(233f, 210f, 43f, 41f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
			gui.Label(240f, 298f, 70f, 24f, "TODAY", 15, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(250f, 183f, 50f, 23f, string.Empty + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(238f, 318f, 70f, 30f, string.Empty + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(238f, 343f, 75f, 27f, "Coins", 20, Color.blue, TextAnchor.MiddleCenter);
			break;
		case 2:
			gui.DrawTexture(328f, 185f, 86f, 186f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_ACTIVE);
			gui.DrawTexture(328f, 210f, 43f, 41f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
			gui.Label(335f, 298f, 70f, 24f, "TODAY", 15, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(345f, 183f, 50f, 23f, string.Empty + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(333f, 318f, 70f, 30f, string.Empty + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(333f, 343f, 75f, 27f, "Coins", 20, Color.blue, TextAnchor.MiddleCenter);
			break;
		case 3:
			gui.DrawTexture(423f, 185f, 86f, 186f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_ACTIVE);
			gui.DrawTexture(423f, 210f, 43f, 41f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
			gui.Label(430f, 298f, 70f, 24f, "TODAY", 15, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(440f, 183f, 50f, 23f, string.Empty + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(428f, 318f, 70f, 30f, string.Empty + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(428f, 343f, 75f, 27f, "Coins", 20, Color.blue, TextAnchor.MiddleCenter);
			break;
		case 4:
			gui.DrawTexture(518f, 185f, 86f, 186f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_ACTIVE);
			gui.DrawTexture(518f, 210f, 43f, 41f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
			gui.Label(525f, 298f, 70f, 24f, "TODAY", 15, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(535f, 183f, 50f, 23f, string.Empty + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(523f, 318f, 70f, 30f, string.Empty + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(523f, 343f, 75f, 27f, "Coins", 20, Color.blue, TextAnchor.MiddleCenter);
			break;
		case 5:
			gui.DrawTexture(613f, 185f, 86f, 186f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_ACTIVE);
			gui.DrawTexture(613f, 210f, 43f, 41f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
			gui.Label(620f, 298f, 70f, 24f, "TODAY", 15, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(630f, 183f, 50f, 23f, string.Empty + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(618f, 318f, 70f, 30f, string.Empty + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(618f, 343f, 75f, 27f, "Coins", 20, Color.blue, TextAnchor.MiddleCenter);
			break;
		case 6:
			gui.DrawTexture(708f, 185f, 86f, 186f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_ACTIVE);
			gui.DrawTexture(708f, 210f, 43f, 41f, IMAGE_TYPE.FHC_TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
			gui.Label(715f, 298f, 70f, 24f, "TODAY", 15, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(725f, 183f, 50f, 23f, string.Empty + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(713f, 318f, 70f, 30f, string.Empty + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.blue, TextAnchor.MiddleCenter);
			gui.Label(713f, 343f, 75f, 27f, "Coins", 20, Color.blue, TextAnchor.MiddleCenter);
			break;
		}
		gui.Label(210f, 390f, 450f, 38f, "PLAY EVERYDAY TO EARN BONUS COINS", 20, Color.blue, TextAnchor.MiddleCenter);
		// Claiming marks the bonus as claimed, sets "GameFirstStart" to 2 and returns to the main
		// menu.
		if (gui.Button(652f, 387f, 94f, 51f, IMAGE_TYPE.FHC_BTN_DAILY_BONUS_CLAIM_NORMAL, IMAGE_TYPE.FHC_BTN_DAILY_BONUS_CLAIM_ACTIVE))
		{
			gui.isBackKeyPressed = false;
			PlayerPrefs.SetInt("BonusClaimed", 1);
			PlayerPrefs.SetInt("GameFirstStart", 2);
			// The coin amount is looked up with the stored day index, so that index has to be
			// within 0 to 6 when the button is pressed.
			updateTotalcoinsEarned(DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")]);
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			isBonusAvailable = true;
			// After the seventh day (index 6) the stored index becomes -1.
			if (PlayerPrefs.GetInt("TempCurrentDate") == 6)
			{
				PlayerPrefs.SetInt("TempCurrentDate", -1);
			}
			// The end time is the UnbiasedTime clock's current time plus timerValue seconds,
			// persisted under the key "unbiasedTimer".
			unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(timerValue);
			WriteTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);
		}
	}

	/// <summary>
	/// The flag is cleared first because StateDelay skips its state change while it is true, and
	/// GoTOMainMenu or an earlier main-menu transition leaves it set.
	/// </summary>
	public void setGameStateAfter(GAME_STATE state, float sec)
	{
		stopAllCoroutine = false;
		StartCoroutine(StateDelay(state, sec));
	}

	/// <summary>
	/// Only waits t seconds and does nothing after the wait.
	/// </summary>
	private IEnumerator InitializeFb(float t)
	{
		yield return new WaitForSeconds(t);
	}

	/// <summary>
	/// Runs after the delay; the checks below read GameStates.currentState as it is at that moment,
	/// not when the coroutine was started.
	/// </summary>
	private IEnumerator StateDelay(GAME_STATE state, float sec)
	{
		yield return new WaitForSeconds(sec);
		// A GROUP_POINTS_TABLE target sets tournament parameters before the state is applied.
		if (state == GAME_STATE.GROUP_POINTS_TABLE)
		{
			setTournamentParameters();
		}
		if (InGamecontroller.SharedInstance != null)
		{
			// If either the current state or the target is a batsman or bowler select screen, both
			// selection flags are set and the in-game controller moves to batsman select when
			// showPlayerSelectScreenAtStart is true, otherwise to the toss.
			if (GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN || GameStates.currentState == GAME_STATE.BOWLER_SELECT_SCREEN || state == GAME_STATE.BATSMAN_SELECT_SCREEN || state == GAME_STATE.BOWLER_SELECT_SCREEN || state == GAME_STATE.START_BATSMAN_SELECT_SCREEN || GameStates.currentState == GAME_STATE.START_BATSMAN_SELECT_SCREEN)
			{
				selectBatsman = true;
				selectBowler = true;
				if (!Application.isLoadingLevel && InGamecontroller.SharedInstance != null)
				{
					InGamecontroller.SharedInstance.setCurrentInGameStateTo((!InGamecontroller.SharedInstance.showPlayerSelectScreenAtStart) ? INGAME_STATES.TOSS_STATE : INGAME_STATES.BATSMAN_SELECT_STATE);
				}
			}
		}
		// The target is dropped if the game is in GAME_DECISION or if stopAllCoroutine became true
		// during the wait.
		if (GameStates.currentState != GAME_STATE.GAME_DECISION && !stopAllCoroutine)
		{
			GameStates.SetCurrent_State_TO(state);
		}
		// A main-menu target also loads the scene and stops this object's coroutines, including
		// other pending StateDelay calls.
		if (state == GAME_STATE.MAIN_MENU)
		{
			stopAllCoroutine = true;
			Application.LoadLevel("MainMenu");
			StopAllCoroutines();
		}
	}

	/// <summary>
	/// Restores normal time scale before saving and leaving the scene.
	/// </summary>
	public void GoTOMainMenu()
	{
		setTimeScale(1f);
		// Any exception from setting the popup flag or SaveData is swallowed so navigation to the
		// main menu still happens.
		try
		{
			PlayerPrefs.SetInt(DataPrefix + "isShowGameSaveDataPopup", 1);
			SaveData();
		}
		catch (Exception)
		{
		}
		gui.isBackKeyPressed = false;
		// Setting the flag and stopping coroutines keeps a pending StateDelay from changing the
		// state after this point.
		stopAllCoroutine = true;
		StopAllCoroutines();
		GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		// Destroys the object named "ImageDisplay(Clone)" if one exists before the scene is
		// loaded.
		if (GameObject.Find("ImageDisplay(Clone)") != null)
		{
			UnityEngine.Object.Destroy(GameObject.Find("ImageDisplay(Clone)"));
		}
		Application.LoadLevel("MainMenu");
	}

	public void GoTO_Main_Menu_Popup()
	{
		GUI.enabled = true;
		// A depth of -10 draws this GUI in front of OnGUI content with a higher depth value.
		GUI.depth = -10;
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture(132f, 223f, 692f, 350f, IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		gui.Label(220f, 208f, 520f, 250f, "DO YOU WANT TO RETURN TO MAIN MENU?", 28, Color.white, TextAnchor.MiddleCenter);
		if (gui.Button(312f, 385f, 134f, 70f, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED))
		{
			GoTOMainMenu();
		}
		// The labels are drawn after their buttons so the text appears on top of the button
		// images.
		gui.Label(330f, 395f, 100f, 50f, "YES", 30, Color.white, TextAnchor.MiddleCenter);
		// NO, or two or more counted back key presses, closes the popup: time scale returns to 1,
		// the back key state and count are reset and the current state is set again to itself.
		if (gui.Button(525f, 385f, 134f, 70f, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED) || gui.backKeycount >= 2)
		{
			setTimeScale(1f);
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			GameStates.SetCurrent_State_TO(GameStates.currentState);
		}
		gui.Label(565f, 395f, 50f, 50f, "NO", 30, Color.white, TextAnchor.MiddleCenter);
	}
}
