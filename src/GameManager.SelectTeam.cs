using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


using System.Runtime.Serialization.Json;
using System.Runtime.Serialization.Formatters.Binary;


using UnityEngine.Networking;

using Firebase.Messaging;


#if UNITY_EDITOR
using UnityEditor;
#endif


public partial class GameManager : MonoBehaviour {

	void SelectTeam(){
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		
		
		gui.DrawTexture(50, 71, 855, 524, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_BG);
		gui.Label(332, 77, 310, 40, "SELECTION SCREEN", 30, Color.white, TextAnchor.MiddleCenter);
		gui.DrawTexture(394, 118, 183, 7, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_TITLE_LINE_BG);

		/*Team 1 Setting*/
		if(isPlayingTournament){
			if(playerTournamentRoundIndex < 3){
				gui.Label (25, 140, 300, 30, "GROUP MATCH", 24, newGameFontColor, TextAnchor.MiddleCenter);
			}else if(playerTournamentRoundIndex == 3){
				gui.Label (28, 140, 300, 30, "SEMI FINAL", 24, newGameFontColor, TextAnchor.MiddleCenter);
			}else if(playerTournamentRoundIndex == 4){
				gui.Label (25, 140, 300, 30, "FINAL", 24, newGameFontColor, TextAnchor.MiddleCenter);
			}
		}
		
		gui.Label (105, 188, 142, 26, ""+(isPlayingTournament?TempTeamName[TournamentplayerTeamIndex]:TempTeamName[playerTeamIndex]), 20, Color.white, TextAnchor.MiddleCenter);
		gui.DrawTexture(103, 226, 145, 78, IMAGE_TYPE.FHC_TEX_TEAM1 + (isPlayingTournament?TournamentplayerTeamIndex:playerTeamIndex));

		if(!isPlayingTournament){
		if(gui.Button(56, 230, 70, 70, "", GUIStyle.none) ||
			gui.Button(92, 253, 20, 26, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_LEFT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_LEFT_ACTIVE)){


			playerTeamIndex --;
			if(playerTeamIndex == opponentTeamIndex)
			{
				playerTeamIndex --;
			}
			if(playerTeamIndex < 0)
			{
				int j = 7;
				for(; j == opponentTeamIndex && j >= 0; j --);
				playerTeamIndex = j;
			}
		}
		}

		if(!isPlayingTournament){
		if(gui.Button(223, 230, 70, 70, "", GUIStyle.none) ||
			gui.Button(237, 253, 20, 26, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_RIGHT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_RIGHT_ACTIVE)){
			playerTeamIndex ++;
			if(playerTeamIndex == opponentTeamIndex)
			{
				playerTeamIndex ++;
			}
			if(playerTeamIndex > 7)
			{
				int j = 0;
				for(; j == opponentTeamIndex && j <= 7; j ++);
				playerTeamIndex = j;
			}
		}
		}
		/*Versus Label*/
		gui.Label (160, 333, 35, 25, "Vs", 25, Color.white, TextAnchor.MiddleCenter);
		
		/*Team 2 Setting*/
		gui.Label (105, 488, 142, 26, ""+(isPlayingTournament?TempTeamName[TournamentOppenentTeamIndex]:TempTeamName[opponentTeamIndex]), 20, Color.white, TextAnchor.MiddleCenter);
		gui.DrawTexture(103, 400, 145, 78, IMAGE_TYPE.FHC_TEX_TEAM1  +(isPlayingTournament?TournamentOppenentTeamIndex: opponentTeamIndex));

		if(!isPlayingTournament){
		if(gui.Button(58, 407, 70, 70, "", GUIStyle.none) ||
			gui.Button(92, 426, 20, 26, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_LEFT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_LEFT_ACTIVE)){
			opponentTeamIndex --;
			if(opponentTeamIndex == playerTeamIndex)
			{
				opponentTeamIndex --;
			}
			if(opponentTeamIndex < 0)
			{
				int j = 7;
				for(; j == playerTeamIndex && j >= 0; j --);
				opponentTeamIndex = j;
			}
		}
		}
		if(!isPlayingTournament){
		if(gui.Button(222, 407, 70, 70, "", GUIStyle.none) ||
			gui.Button(237, 426, 20, 26, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_RIGHT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_RIGHT_ACTIVE)){

			opponentTeamIndex ++;
			if(playerTeamIndex == opponentTeamIndex)
			{
				opponentTeamIndex ++;
			}
			if(opponentTeamIndex > 7)
			{
				int j = 0;
				for(; j == playerTeamIndex && j <= 7; j ++);
				opponentTeamIndex = j;
			}
		}
		}

		/*Ground Setting*/
		gui.Label (370, 158, 195, 31, ""+(isPlayingTournament?TempGroundName[TourGroundIndex]:TempGroundName[GroundIndex]), 20, Color.white, TextAnchor.MiddleCenter);
		gui.DrawTexture(345, 202, 255, 93, IMAGE_TYPE.FHC_TEX_GROUND1 + (isPlayingTournament?TourGroundIndex:GroundIndex));

		if(!isPlayingTournament){
		if(gui.Button(292, 212, 70, 70, "", GUIStyle.none) ||
			gui.Button(320, 238, 20, 26, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_LEFT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_LEFT_ACTIVE)){

			GroundIndex --;
			if(GroundIndex < 0)
				GroundIndex = 2;
		}
		}
		if(!isPlayingTournament){
		if(gui.Button(583, 212, 70, 70, "", GUIStyle.none) ||
			gui.Button(606, 238, 20, 26, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_RIGHT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_RIGHT_ACTIVE)){
			GroundIndex ++;
			if(GroundIndex > 2)
				GroundIndex = 0;
		}
		}


/*Camera Setting*/
		gui.Label (388, 315, 155, 25, "CAMERA VIEW", 19, Color.white, TextAnchor.MiddleCenter);
			
			if(gui.Button(365, 355, 100, 40,"" , GUIStyle.none)){
				cameraCount = 0;
			}

			if(gui.Button(472, 355, 100, 40,"" , GUIStyle.none)){
				cameraCount = 1;
			}

			switch(cameraCount){
			case 0:
				gui.DrawTexture(365, 351, 105, 47, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_SELECTED);
				gui.DrawTexture(469, 351, 105, 47, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_NOTSELECTED);
				break;
			case 1:
				gui.DrawTexture(365, 351, 105, 47, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_NOTSELECTED);
				gui.DrawTexture(469, 351, 105, 47, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_SELECTED);
				break;
			}

			gui.Label (365, 365, 100, 20, "FRONT", 15, Color.white, TextAnchor.MiddleCenter);
			gui.Label (473, 365, 100, 20, "BACK", 15, Color.white, TextAnchor.MiddleCenter);

		/*Mode Setting*/
		if(!isPlayingTournament){
		gui.Label (385, 439, 155, 25, "MODE", 19, Color.white, TextAnchor.MiddleCenter);

			if(!isPlayingTournament && gui.Button(340, 479, 75, 58,"" , GUIStyle.none)){
				PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 1);
				PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
				PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 0);
				PlayerPrefs.SetInt(DataPrefix + "isPlayerBatting", 1);
				TempMode = 0;
			}

			if(!isPlayingTournament && gui.Button(425, 479, 75, 58,"" , GUIStyle.none)){
				PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 0);
				PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 1);
				PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 0);
				PlayerPrefs.SetInt(DataPrefix + "isPlayerBatting", 0);
				TempMode = 1;
			}

			if(!isPlayingTournament && gui.Button(510, 479, 85, 58,"" , GUIStyle.none)){
				PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 0);
				PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
				PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 1);
				TempMode = 2;
			}
		
		
			switch(TempMode){
			case 0:
				gui.DrawTexture(340, 475, 75, 65, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED);
				gui.DrawTexture(425, 475, 75, 65, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED);
				gui.DrawTexture(510, 475, 84, 65, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED);
			break;
			case 1:
				gui.DrawTexture(340, 475, 75, 65, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED);
				gui.DrawTexture(425, 475, 75, 65, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED);
				gui.DrawTexture(510, 475, 84, 65, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED);
				break;
			case 2:
				gui.DrawTexture(340, 475, 75, 65, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED);
				gui.DrawTexture(425, 475, 75, 65, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED);
				gui.DrawTexture(510, 475, 84, 65, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED);
				break;
			}

		gui.DrawTexture(360, 487, 38, 28, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_BAT_ICON);
		gui.DrawTexture(445, 487, 38, 28, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_BALL_ICON);
		gui.DrawTexture(528, 487, 46, 29, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_BATBALL_ICON);

		gui.Label (326, 515, 100, 20, "BAT", 14, Color.white, TextAnchor.MiddleCenter);
		gui.Label (408, 515, 100, 20, "BOWL", 14, Color.white, TextAnchor.MiddleCenter);
		gui.Label (501, 515, 100, 20, "BAT BOWL", 14, Color.white, TextAnchor.MiddleCenter);
		}
	if(isPlayingTournament && playerTournamentRoundIndex > 0){
		OverLimit = PlayerPrefs.GetInt(DataPrefix + "TotalOversToPlay");
		int savedOverIndex = System.Array.IndexOf(overs, OverLimit);
		if(savedOverIndex >= 0){
			OverIndex = savedOverIndex;
		}
		DifficultyIndex = PlayerPrefs.GetInt("DifficultyIndex");
		
			gui.Label (689, 193, 155, 25, "OVERS", 19, Color.white, TextAnchor.MiddleCenter);

			switch(OverIndex){
			case 0:
				gui.DrawTexture(742, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_SELECTED);
				gui.Label (742, 227, 53, 48, "3", 19, Color.white, TextAnchor.MiddleCenter);
				break;
			case 1:
				gui.DrawTexture(735, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_SELECTED);
				gui.Label (735, 227, 53, 48, "5", 19, Color.white, TextAnchor.MiddleCenter);
				break;
			case 2:
				gui.DrawTexture(788, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_SELECTED);
				gui.Label (788, 227, 53, 48, "10", 19, Color.white, TextAnchor.MiddleCenter);
				break;
			case 3:
				gui.DrawTexture(842, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_SELECTED);
				gui.Label (842, 227, 53, 48, "20", 19, Color.white, TextAnchor.MiddleCenter);
				break;
			}

			gui.Label (697, 313, 155, 25, "DIFFICULTY", 19, Color.white, TextAnchor.MiddleCenter);

			switch(DifficultyIndex){
			case 0:
				gui.DrawTexture(744, 350, 68, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_DIFFICULTY_SELECTED);
				gui.Label (744,350, 68, 48, "EASY", 16, Color.white, TextAnchor.MiddleCenter);
				break;
			case 1:
				gui.DrawTexture(756, 350, 68, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_DIFFICULTY_SELECTED);
				gui.Label (756, 350, 68, 48, "MED", 16, Color.white, TextAnchor.MiddleCenter);
				break;
			case 2:
				gui.DrawTexture(827, 350, 68, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_DIFFICULTY_SELECTED);
				gui.Label (827, 350, 68, 48, "HARD", 16, Color.white, TextAnchor.MiddleCenter);
				break;
			}
		}else{
		gui.Label (689, 193, 155, 25, "OVERS", 19, Color.white, TextAnchor.MiddleCenter);
		if(gui.Button(682, 227, 52, 48,"" , GUIStyle.none)){
				OverIndex = 0;
			}

		if(gui.Button(735, 227, 52, 48,"" , GUIStyle.none)){
				OverIndex = 1;
			}

		if(gui.Button(788, 227, 52, 48,"" , GUIStyle.none)){
				OverIndex = 2;
			}

		if(gui.Button(842, 227, 52, 48,"" , GUIStyle.none)){
				OverIndex = 3;
			}

			switch(OverIndex){
			case 0:
				gui.DrawTexture(680, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_SELECTED);
				gui.DrawTexture(735, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_NOTSELECTED);
				gui.DrawTexture(788, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_NOTSELECTED);
				gui.DrawTexture(842, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_NOTSELECTED);
				break;
			case 1:
				gui.DrawTexture(680, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_NOTSELECTED);
				gui.DrawTexture(735, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_SELECTED);
				gui.DrawTexture(788, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_NOTSELECTED);
				gui.DrawTexture(842, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_NOTSELECTED);
				break;
			case 2:
				gui.DrawTexture(680, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_NOTSELECTED);
				gui.DrawTexture(735, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_NOTSELECTED);
				gui.DrawTexture(788, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_SELECTED);
				gui.DrawTexture(842, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_NOTSELECTED);
				break;
			case 3:
				gui.DrawTexture(680, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_NOTSELECTED);
				gui.DrawTexture(735, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_NOTSELECTED);
				gui.DrawTexture(788, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_NOTSELECTED);
				gui.DrawTexture(842, 227, 53, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_OVERS_SELECTED);
				break;
			}

		gui.Label (680, 227, 53, 48, "3", 19, Color.white, TextAnchor.MiddleCenter);
		gui.Label (735, 227, 53, 48, "5", 19, Color.white, TextAnchor.MiddleCenter);
		gui.Label (788, 227, 53, 48, "10", 19, Color.white, TextAnchor.MiddleCenter);
		gui.Label (842, 227, 53, 48, "20", 19, Color.white, TextAnchor.MiddleCenter);

		gui.Label (697, 313, 155, 25, "DIFFICULTY", 19, Color.white, TextAnchor.MiddleCenter);

		if(gui.Button(682, 353, 65, 42,"" , GUIStyle.none)){
				DifficultyIndex = 0;
			}

		if(gui.Button(756, 353, 65, 42,"" , GUIStyle.none)){
				DifficultyIndex = 1;
			}

		if(gui.Button(829, 353, 65, 42,"" , GUIStyle.none)){
				DifficultyIndex = 2;
			}

			switch(DifficultyIndex){
			case 0:
				gui.DrawTexture(682, 350, 68, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_DIFFICULTY_SELECTED);
				gui.DrawTexture(756, 350, 68, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_DIFFICULTY_NOTSELECTED);
				gui.DrawTexture(827, 350, 68, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_DIFFICULTY_NOTSELECTED);
				break;
			case 1:
				gui.DrawTexture(682, 350, 68, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_DIFFICULTY_NOTSELECTED);
				gui.DrawTexture(756, 350, 68, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_DIFFICULTY_SELECTED);
				gui.DrawTexture(827, 350, 68, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_DIFFICULTY_NOTSELECTED);
				break;
			case 2:
				gui.DrawTexture(682, 350, 68, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_DIFFICULTY_NOTSELECTED);
				gui.DrawTexture(756, 350, 68, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_DIFFICULTY_NOTSELECTED);
				gui.DrawTexture(827, 350, 68, 48, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_DIFFICULTY_SELECTED);
				break;
			}

		gui.Label (682,350, 68, 48, "EASY", 16, Color.white, TextAnchor.MiddleCenter);
		gui.Label (756, 350, 68, 48, "MED", 16, Color.white, TextAnchor.MiddleCenter);
		gui.Label (827, 350, 68, 48, "HARD", 16, Color.white, TextAnchor.MiddleCenter);
		}
		gui.Label (696, 425, 155, 25, "CONTROLS", 19, Color.white, TextAnchor.MiddleCenter);

		if(gui.Button(682, 473, 89, 67,"" , GUIStyle.none)){
			controlCount = 1 ;
		}
		
		if(gui.Button(780+B, 473, 89, 67,"" , GUIStyle.none)){
			controlCount = 0;
		}

		switch(controlCount){
			case 1:
				gui.DrawTexture(682, 473, 89, 67, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED);
				gui.DrawTexture(780, 473, 89, 67, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED);
				break;
			case 0:
				gui.DrawTexture(682, 473, 89, 67, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED);
				gui.DrawTexture(780, 473, 89, 67, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED);
				break;
		}

		gui.DrawTexture(815, 486, 25, 30, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_SWIPE_ICON);
		gui.Label (684, 485, 85, 50, "TAP\nCONTROL", 16, Color.white, TextAnchor.MiddleCenter);

		gui.Label (782, 501, 85, 50, "SWIPE", 16, Color.white, TextAnchor.MiddleCenter);

		if( gui.Button(0, 572, 100, 65,"" , GUIStyle.none) ||
			gui.Button(14, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_BACK_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_BACK_ACTIVE)){
			if(isPlayingTournament){
				GameStates.SetCurrent_State_TO(GAME_STATE.WARN_POP_UP);
		}else{
				GameStates.SetCurrent_State_TO(GameStates.previousState);
			}
		}
		
		if( gui.Button(860, 572, 100, 65,"" , GUIStyle.none) || 
			gui.Button(905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE)){
			if(isPlayingTournament){
				PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 0); PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
				PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 1);
				playerTeamIndex = TournamentplayerTeamIndex;
				opponentTeamIndex = TournamentOppenentTeamIndex;
				PlayerTeam = GetTeamInfo(playerTeamIndex);
				OpponentTeam = GetTeamInfo(opponentTeamIndex);
				Tournament_PopUp_Flag = true;
				setTournamentParameters();
				PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs[OverIndex]);
				OverLimit = OversLimit[OverIndex];
				
				PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
			}else{
				PlayerPrefs.SetInt(DataPrefix + "playerTeamIndex", playerTeamIndex);
				PlayerPrefs.SetInt(DataPrefix + "opponentTeamIndex", opponentTeamIndex);
				PlayerTeam = GetTeamInfo(playerTeamIndex);
				OpponentTeam = GetTeamInfo(opponentTeamIndex);
				PlayerPrefs.SetInt(DataPrefix + "GroundIndex", GroundIndex);
				PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs[OverIndex]);
				OverLimit = OversLimit[OverIndex];
				
				PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
				
				switch(TempMode){
				case 0:
					PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 1);
					PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
					PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 0);
					PlayerPrefs.SetInt(DataPrefix + "isPlayerBatting", 1);
					break;
				case 1:
					PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 0);
					PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 1);
					PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 0);
					PlayerPrefs.SetInt(DataPrefix + "isPlayerBatting", 0);
					break;
				case 2:
					PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 0);
					PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
					PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 1);
					break;
				}
			}
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
				LoadLevel ("InGame");

			}
	}
}
