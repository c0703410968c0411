/*
 * Immediate-mode GUI screens for the tournament flow, the in-game pause button and two pop-ups,
 * each drawn and polled on every GUI pass while its GAME_STATE is current. A gui.Button returns
 * true on the pass it is clicked, and the handler then calls GameStates.SetCurrent_State_TO, so a
 * different screen is drawn on the next pass. Team choices, the round index and the group
 * standings live in fields shared with the rest of GameManager, with some values kept in
 * PlayerPrefs. Every time-scale change goes through setTimeScale, which does nothing unless an
 * in-game controller exists and isLaftShot is false.
 */
using UnityEngine;
using System;


public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Confirmation dialog: YES loads the MainMenu scene, while NO or the back key returns to
	/// GameStates.previousState.
	/// </summary>
	private void Warning_PopUp ()
	{
		// Lower GUI.depth values draw on top, so -10 places this dialog above GUI drawn at higher
		// depths.
		GUI.depth = -10;
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture (132, 223, 692, 350, IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		// The question text appears only during a tournament; otherwise only the YES and NO
		// buttons show.
		if (isPlayingTournament) {
			gui.Label (220, 168, 520, 250, "Do you want to go to Main Menu ?", 28, Color.white, TextAnchor.MiddleCenter);
		}
		if (gui.Button (312, 385, 134, 70, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED)) {
			// Restores normal speed before the scene change so the menu does not start frozen,
			// subject to setTimeScale's guard.
			setTimeScale (1);
			// A value of 1 makes the group table's back button in round 0 go to the main menu
			// rather than the tournament team picker.
			PlayerPrefs.SetInt ("ShowTournamentTeamSelectScreen", 1);
			GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);	
			Application.LoadLevel ("MainMenu");
			MySound.SharedInstance.ResumeSound ();
		}
		gui.Label (330, 395, 100, 50, "YES", 30, Color.white, TextAnchor.MiddleCenter);
		// The back key acts like NO and is cleared here so the same press is not handled again on
		// the next pass.
		if (gui.Button (525, 385, 134, 70, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED) || gui.isBackKeyPressed) {
			gui.isBackKeyPressed = false;
			GameStates.SetCurrent_State_TO (GameStates.previousState);	
		}
		gui.Label (565, 395, 50, 50, "NO", 30, Color.white, TextAnchor.MiddleCenter);
		
	}
	
	/// <summary>
	/// Runs every pass during a match: it offers the pause button when allowed, then advances the
	/// in-game controller.
	/// </summary>
	private void InGame ()
	{
		setTimeScale (1);
		// Marks the first-save key once; later passes see 1 and skip the write.
		if (PlayerPrefs.GetInt (DataPrefix + "FistSaveData") == 0) {
			PlayerPrefs.SetInt (DataPrefix + "FistSaveData", 1);
		}
		// Pause is offered only when a controller exists, the slow batsman animation is not
		// playing, no umpire decision is pending and the HUD is visible.
		if (InGamecontroller.SharedInstance != null && !Batsman_Slow_Animation.is_BatsmanSlow_Animation_Playing &&
			InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION && InGamecontroller.SharedInstance.isDisplayHud) {
			// An invisible 63x48 hit area and the visible icon both trigger pause; because of ||,
			// the icon is not drawn on the pass the invisible area reports a click.
			if (gui.Button (888, 5, 63, 48, string.Empty, GUIStyle.none) || gui.Button (880, 10, 63, 63, IMAGE_TYPE.FHC_BTN_PAUSE_NORMAL, IMAGE_TYPE.FHC_BTN_PAUSE_ACTIVE)) {
				setTimeScale (0);
				MySound.SharedInstance.PauseSound ();
				ispauseClicked = true;
				GameStates.SetCurrent_State_TO (GAME_STATE.PAUSE_MENU);
				// Returning here skips UpdateState on the pass where pause was pressed.
				return;
			}
		}
		if (InGamecontroller.SharedInstance != null) {
			InGamecontroller.SharedInstance.UpdateState ();
		}
	}
	
	/// <summary>
	/// Asks whether to keep the same team; GroupsPointTable draws it over the standings.
	/// </summary>
	private void Tournament_PopUp ()
	{
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture (132, 223, 692, 350, IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		gui.Label (160, 278, 670, 250, "Do You Want To Continue With Same TEAM ? ", 34, Color.white, TextAnchor.UpperCenter);
		
		ResetBannerFlags ();
		if (gui.Button (312, 385, 134, 70, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED)) {
			PlayerPrefs.SetInt ("ShowTournamentTeamSelectScreen", 1);
			Tournament_PopUp_Flag = false;
			
			// Forces combined batting-and-bowling mode for the tournament match.
			PlayerPrefs.SetInt (DataPrefix + "isBattingOnly", 0);
			PlayerPrefs.SetInt (DataPrefix + "isBowlingOnly", 0);
			PlayerPrefs.SetInt (DataPrefix + "isBattingBowling", 1);
			// Copies the tournament team indices into the match indices and rebuilds both team
			// objects before setTournamentParameters runs.
			playerTeamIndex = TournamentplayerTeamIndex;
			opponentTeamIndex = TournamentOppenentTeamIndex;
			
			PlayerTeam = GetTeamInfo (playerTeamIndex);
			OpponentTeam = GetTeamInfo (opponentTeamIndex);
			setTournamentParameters ();
			
			// Rounds 0 to 2 return to the group table, and any later round goes straight to team
			// selection; for example round 2 shows standings and round 3 does not.
			if (GameManager.SharedInstance.playerTournamentRoundIndex < 3)
				GameStates.SetCurrent_State_TO (GAME_STATE.GROUP_POINTS_TABLE);
			else
				GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM);
		}
		gui.Label (330, 395, 100, 50, "YES", 30, Color.white, TextAnchor.MiddleCenter);
		
		
		if (gui.Button (525, 385, 134, 70, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED)) {
			// Stores 0 so the group table's back button in round 0 later returns to the tournament
			// team picker.
			PlayerPrefs.SetInt ("ShowTournamentTeamSelectScreen", 0);
			Tournament_PopUp_Flag = false;
			GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM_TOUR);
		}
		gui.Label (565, 395, 50, 50, "NO", 30, Color.white, TextAnchor.MiddleCenter);
	}
	
	/// <summary>
	/// Tournament team picker: left and right cycle TournamentplayerTeamIndex through 0 to 7 with
	/// wrap-around, and Next starts a new tournament.
	/// </summary>
	private void SelectTeamTour ()
	{
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture (0, 0, 960, 41, IMAGE_TYPE.FHC_MM_HEADER_BG);
		gui.DrawTexture (58, 162, 841, 72, IMAGE_TYPE.FHC_TEX_TOURNAMENT_SELECT_TEAM_BG_HEAD);
		gui.Label (376, 182, 210, 30, "TOURNAMENT", 26, Color.white, TextAnchor.MiddleCenter);
		gui.DrawTexture (58, 236, 842, 276, IMAGE_TYPE.FHC_TEX_TOURNAMENT_SELECT_TEAM_BG);
		
		gui.Label (370, 292, 210, 30, "Select Your Team", 24, newGameFontColor, TextAnchor.MiddleCenter);
		gui.DrawTexture (334, 340, 282, 61, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_1_BG);
		gui.Label (338, 350, 276, 40, "" + TempFullTeamName [TournamentplayerTeamIndex], 32, Color.white, TextAnchor.MiddleCenter);
		
		if (gui.Button (233, 322, 95, 95, string.Empty, GUIStyle.none)
			|| gui.Button (292, 350, 32, 40, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_LEFT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_LEFT_ACTIVE)) {
			// Wraps at the ends: left from 0 gives 7 and right from 7 gives 0, so TempFullTeamName
			// needs at least eight entries.
			if (TournamentplayerTeamIndex == 0)
				TournamentplayerTeamIndex = 7;
			else
				TournamentplayerTeamIndex--;
		}
		if (gui.Button (626, 322, 95, 95, string.Empty, GUIStyle.none) || gui.Button (628, 350, 32, 40, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_RIGHT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_RIGHT_ACTIVE)) {
			if (TournamentplayerTeamIndex == 7)
				TournamentplayerTeamIndex = 0;
			else
				TournamentplayerTeamIndex++;
		}
		gui.DrawTexture (0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		if (gui.Button (0, 572, 100, 65, string.Empty, GUIStyle.none) || gui.Button (14, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_BACK_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_BACK_ACTIVE)) {
			GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
		}
		if (gui.Button (860, 572, 100, 65, string.Empty, GUIStyle.none) || gui.Button (905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE)) {
			// The tournament is reset before it is flagged as playing and before its parameters
			// are set.
			resetTournament ();
			isPlayingTournament = true;
			// With the semifinal skip unlocked, the group table is bypassed and play goes straight
			// to team selection.
			if (Store.SharedInstance.isUnLock (STORE.JUMP_TO_SEMIFINAL)) {
				setJumpToSemiFinal_From_Menu ();
				setTournamentParameters ();
				GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM);
			} else {
				setTournamentParameters ();
				GameStates.SetCurrent_State_TO (GAME_STATE.GROUP_POINTS_TABLE);
			}
		}
	}
	
	/// <summary>
	/// Zeroes the 4x4 standings grid of four team rows and four stat columns.
	/// </summary>
	private void ResetGroupsPointTable ()
	{
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 4; j++) {
				GroupTable [i, j] = 0;
			}
		}
	}
	
	/// <summary>
	/// Keys join the two indices with no separator, so row 2, column 3 is stored as "GroupTable23";
	/// getGroupTableData reads the same keys.
	/// </summary>
	private void saveGroupTable ()
	{
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 4; j++) {
				PlayerPrefs.SetInt ("GroupTable" + i + "" + j + "", GroupTable [i, j]);
			}
		}
	}
	
	private void getGroupTableData ()
	{
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 4; j++) {
				// Keys that were never saved read back as 0, the PlayerPrefs default.
				GroupTable [i, j] = PlayerPrefs.GetInt ("GroupTable" + i + "" + j + "");
			}
		}
	}
	
	private void GroupsPointTable ()
	{
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture (0, 0, 960, 41, IMAGE_TYPE.FHC_MM_HEADER_BG);
		gui.DrawTexture (58, 162, 842, 72, IMAGE_TYPE.FHC_TEX_TOURNAMENT_SELECT_TEAM_BG_HEAD);
		gui.Label (226, 182, 380, 30, "TOURNAMENT STANDINGS", 26, Color.white, TextAnchor.MiddleCenter);
		gui.DrawTexture (58, 236, 842, 276, IMAGE_TYPE.FHC_TEX_TOURNAMENT_SELECT_TEAM_BG);
		gui.DrawTexture (0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		
		
		if (isPlayerInGroupA) {
			gui.Label (592, 182, 172, 30, "GROUP A", 26, newGameFontColor, TextAnchor.MiddleCenter);
		
			// Moves the player's team to the first row by swapping; for player 2, {0,1,2,3}
			// becomes {2,1,2,3}, IndexOf("2") in "0123" is 2, and that slot becomes 0, giving
			// {2,1,0,3}.
			int[] indexarr = { 0, 1, 2, 3 };
			indexarr [0] = TournamentplayerTeamIndex;
			indexarr [("0123").IndexOf (string.Empty + TournamentplayerTeamIndex)] = 0;
			
			for (int j = 0; j < 4; j++) {
				if (j == 0) {
					xPosTeam = 80;
					yPosTeam = 190;
				} else if (j == 1) {
					xPosTeam = 535;
					yPosTeam = 190;
				} else if (j == 2) {
					xPosTeam = 80;
					yPosTeam = 398;
				} else if (j == 3) {
					xPosTeam = 534;
					yPosTeam = 398;
				}
				
				gui.Label (88, 254, 156, 20, "TEAM NAME", 18, Color.white, TextAnchor.MiddleCenter);
				gui.Label (392, 254, 156, 20, "WIN", 18, Color.white, TextAnchor.MiddleCenter);
				gui.Label (515, 254, 156, 20, "LOSE", 18, Color.white, TextAnchor.MiddleCenter);
				gui.Label (641, 254, 156, 20, "TIE", 18, Color.white, TextAnchor.MiddleCenter);
				gui.Label (753, 254, 156, 20, "POINTS", 18, Color.white, TextAnchor.MiddleCenter);
				// Text rows are 45 px apart starting at y+155, so row 1 sits at y+200; the
				// vertical separators step 46 px instead.
				for (int i = 0; i < 4; i++) {
					gui.DrawTexture (93, y + i * 45 + 140, 772, 3, IMAGE_TYPE.FHC_TEX_SCOREBOARD_HORIZONTAL_LINE);
					gui.DrawTexture (406, y + i * 46 + 95, 3, 79, IMAGE_TYPE.FHC_TEX_SCOREBOARD_VERTICAL_LINE);
					gui.DrawTexture (531, y + i * 46 + 95, 3, 79, IMAGE_TYPE.FHC_TEX_SCOREBOARD_VERTICAL_LINE);
					gui.DrawTexture (656, y + i * 46 + 95, 3, 79, IMAGE_TYPE.FHC_TEX_SCOREBOARD_VERTICAL_LINE);
					gui.DrawTexture (781, y + i * 46 + 95, 3, 79, IMAGE_TYPE.FHC_TEX_SCOREBOARD_VERTICAL_LINE);
					gui.Label (115, y + i * 45 + 155, 156, 20, string.Empty + TEAMS [indexarr [i]], 18, Color.white, TextAnchor.MiddleLeft);
					// In group A the team index is used directly as the GroupTable row, and
					// columns 0 to 3 line up with the WIN, LOSE, TIE and POINTS headers.
					gui.Label (460, y + i * 45 + 155, 156, 20, string.Empty + GroupTable [indexarr [i], 0], 18, Color.white, TextAnchor.MiddleLeft);
					gui.Label (592, y + i * 45 + 155, 156, 20, string.Empty + GroupTable [indexarr [i], 1], 18, Color.white, TextAnchor.MiddleLeft);
					gui.Label (716, y + i * 45 + 155, 156, 20, string.Empty + GroupTable [indexarr [i], 2], 18, Color.white, TextAnchor.MiddleLeft);
					gui.Label (828, y + i * 45 + 155, 156, 20, string.Empty + GroupTable [indexarr [i], 3], 18, Color.white, TextAnchor.MiddleLeft);
				}

				
				
			}
		} else {
			gui.Label (592, 182, 172, 30, "GROUP B", 26, newGameFontColor, TextAnchor.MiddleCenter);
		
			// Same swap for group B with team 4 as the default first row; for player 6, {6,5,6,7}
			// becomes {6,5,4,7}, and player 4 leaves {4,5,6,7} unchanged.
			int[] indexarr = { 0, 5, 6, 7 };
			indexarr [0] = TournamentplayerTeamIndex;
			indexarr [("4567").IndexOf (string.Empty + TournamentplayerTeamIndex)] = 4;
			
			for (int j = 0; j < 4; j++) {
				if (j == 0) {
					xPosTeam = 80;
					yPosTeam = 190;
				} else if (j == 1) {
					xPosTeam = 535;
					yPosTeam = 190;
				} else if (j == 2) {
					xPosTeam = 80;
					yPosTeam = 398;
				} else if (j == 3) {
					xPosTeam = 534;
					yPosTeam = 398;
				}
				
				gui.Label (88, 254, 156, 20, "TEAM NAME", 18, Color.white, TextAnchor.MiddleCenter);
				gui.Label (392, 254, 156, 20, "WIN", 18, Color.white, TextAnchor.MiddleCenter);
				gui.Label (515, 254, 156, 20, "LOSE", 18, Color.white, TextAnchor.MiddleCenter);
				gui.Label (641, 254, 156, 20, "TIE", 18, Color.white, TextAnchor.MiddleCenter);
				gui.Label (753, 254, 156, 20, "POINTS", 18, Color.white, TextAnchor.MiddleCenter);
				for (int i = 0; i < 4; i++) {
					gui.DrawTexture (93, y + i * 45 + 140, 772, 3, IMAGE_TYPE.FHC_TEX_SCOREBOARD_HORIZONTAL_LINE);
					gui.DrawTexture (406, y + i * 46 + 95, 3, 79, IMAGE_TYPE.FHC_TEX_SCOREBOARD_VERTICAL_LINE);
					gui.DrawTexture (531, y + i * 46 + 95, 3, 79, IMAGE_TYPE.FHC_TEX_SCOREBOARD_VERTICAL_LINE);
					gui.DrawTexture (656, y + i * 46 + 95, 3, 79, IMAGE_TYPE.FHC_TEX_SCOREBOARD_VERTICAL_LINE);
					gui.DrawTexture (781, y + i * 46 + 95, 3, 79, IMAGE_TYPE.FHC_TEX_SCOREBOARD_VERTICAL_LINE);
					gui.Label (115, y + i * 45 + 155, 156, 20, string.Empty + TEAMS [indexarr [i]], 18, Color.white, TextAnchor.MiddleLeft);
					// Group B teams map to GroupTable rows by their position in "4567", so team 6
					// reads row 2.
					gui.Label (460, y + i * 45 + 155, 156, 20, string.Empty + GroupTable [("4567").IndexOf (string.Empty + indexarr [i]), 0], 18, Color.white, TextAnchor.MiddleLeft);
					gui.Label (592, y + i * 45 + 155, 156, 20, string.Empty + GroupTable [("4567").IndexOf (string.Empty + indexarr [i]), 1], 18, Color.white, TextAnchor.MiddleLeft);
					gui.Label (716, y + i * 45 + 155, 156, 20, string.Empty + GroupTable [("4567").IndexOf (string.Empty + indexarr [i]), 2], 18, Color.white, TextAnchor.MiddleLeft);
					gui.Label (828, y + i * 45 + 155, 156, 20, string.Empty + GroupTable [("4567").IndexOf (string.Empty + indexarr [i]), 3], 18, Color.white, TextAnchor.MiddleLeft);
				}
			}
		}
		
		// Leaving the tournament is offered only before the first round has been played.
		if (playerTournamentRoundIndex == 0) {
			if (gui.Button (0, 572, 100, 65, string.Empty, GUIStyle.none) || gui.Button (14, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_BACK_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_BACK_ACTIVE)) {
				// Clicks are ignored while a scene load is in progress.
				if (!Application.isLoadingLevel) {
					isPlayingTournament = false;
					BetIndex = 0;
					PlayerPrefs.SetInt ("TournamentSelected", 0);
					// The stored flag picks the exit route: 0 returns to the tournament team
					// picker, and any other value loads the main menu scene.
					if (PlayerPrefs.GetInt ("ShowTournamentTeamSelectScreen") == 0)
						GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM_TOUR);
					else {
						GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
						Application.LoadLevel ("MainMenu");
					}
				}
			}
		}
		if (gui.Button (860, 572, 100, 65, string.Empty, GUIStyle.none) || gui.Button (905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE)) {
			if (!Application.isLoadingLevel) {
				isPlayingTournament = true;
				PlayerPrefs.SetInt (DataPrefix + "isBattingOnly", 0);
				PlayerPrefs.SetInt (DataPrefix + "isBowlingOnly", 0);
				PlayerPrefs.SetInt (DataPrefix + "isBattingBowling", 1);
				playerTeamIndex = TournamentplayerTeamIndex;
				opponentTeamIndex = TournamentOppenentTeamIndex;
				
				PlayerTeam = GetTeamInfo (playerTeamIndex);
				OpponentTeam = GetTeamInfo (opponentTeamIndex);
				setTournamentParameters ();
				// Setting this flag here has a visible effect only when the previous state was
				// MAIN_MENU, per the check below.
				Tournament_PopUp_Flag = true;
				GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM);
			}
		}
		// The pop-up is drawn after the table in the same pass, so it appears on top of it.
		if (Tournament_PopUp_Flag && GameStates.previousState == GAME_STATE.MAIN_MENU) {
			Tournament_PopUp ();
		}
			
			
	}
	
	/// <summary>
	/// Sets both Time.timeScale and the TimeScale field together; when no controller exists or
	/// isLaftShot is true, neither changes.
	/// </summary>
	public void setTimeScale (float Value)
	{
		if (InGamecontroller.SharedInstance != null && !InGamecontroller.SharedInstance.isLaftShot) {
			Time.timeScale = Value;
			TimeScale = Value;
		}
	}
	
	/// <summary>
	/// Promotional pop-up whose image is chosen by adding tempIndex to FHC_O_TILT_SCROLLING_BG.
	/// </summary>
	public void GameDownload_PopUp ()
	{
		// Called on every pass, so time stays stopped for as long as the pop-up is shown.
		setTimeScale (0);
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture (135, 145, 673, 445, IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		gui.DrawTexture (215, 182, 512, 256, IMAGE_TYPE.FHC_O_TILT_SCROLLING_BG + tempIndex);
		
		if (gui.Button (347, 425, 259, 120, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED)) {
			setTimeScale (1);
			// Opens an external page, then returns to bowler selection in both the global and
			// in-game state machines when a controller exists.
			Application.OpenURL ("https://offers.example/click?pid=12&offer_id=1961");
			if (InGamecontroller.SharedInstance != null) {
				GameStates.SetCurrent_State_TO (GAME_STATE.BOWLER_SELECT_SCREEN);
				InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.BOWLER_SELECT_SCREEN);
			}
			
		}
		gui.Label (375, 450, 204, 75, "Download Now", 30, Color.white, TextAnchor.MiddleCenter);
		
		// Closing takes the same return path to bowler selection without opening the page.
		if (gui.Button (755, 100, 100, 100, string.Empty, GUIStyle.none) || gui.Button (780, 125, 48, 48, IMAGE_TYPE.FHC_BTN_SETTINGS_CLOSE_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_CLOSE_ACTIVE)) {
			setTimeScale (1);
			if (InGamecontroller.SharedInstance != null) {
				GameStates.SetCurrent_State_TO (GAME_STATE.BOWLER_SELECT_SCREEN);
				InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.BOWLER_SELECT_SCREEN);
			}
		}
		
		
	}
}
