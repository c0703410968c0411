/*
 * Draws the screens shown between and after innings (the end-of-innings scorecard, the
 * quit-to-menu confirmation, the result banner and the tournament-elimination popup) and runs the
 * tournament progression behind them. The OnGUI-style draw methods run every frame and act on
 * button presses. Tournament progress lives in PlayerPrefs keys ("playerTournamentRoundIndex",
 * "playerTournamentWinCount", "SemiFinalTeamIndex", "FinalTeamIndex") that the update helpers
 * re-read before changing, so the stored value is the one that counts. After a tournament match,
 * GameDecision updates the win count and group table, advances the round, then calls
 * setTournamentParameters, which picks the next opponent and ground through
 * GetTournamentOpponentTeam. Rounds 0–2 are group matches, 3 is the semi-final and 4 the final.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections;
using UnityEngine;



public partial class GameManager : MonoBehaviour
{

	/// <summary>
	/// Draws the end-of-innings summary every frame and, on Next or Back, clears its cached lists
	/// and hands control back through SetInningEndVariables.
	/// </summary>
	private void InningsEnd ()
	{
		
		// The back-key flag is reset at the start of each frame, so only a press seen later in
		// this same frame reaches the Next check below.
		gui.isBackKeyPressed = false;
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
		
		gui.DrawTexture (0, 0, 960, 41, IMAGE_TYPE.FHC_MM_HEADER_BG);
		gui.DrawTexture (0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		gui.DrawTexture (138, 83, 671, 63, IMAGE_TYPE.FHC_MM_HEADER_BG);
		gui.DrawTexture (135, 145, 673, 445, IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		
		gui.Label (258, 92, 250, 45, "" + TempTeamName [playerTeamIndex], 20, Color.white, TextAnchor.MiddleCenter);
		gui.DrawTexture (230, 82, 100, 63, IMAGE_TYPE.FHC_TEX_COUNTRY_SMALL + playerTeamIndex);
		gui.Label (465, 90, 99, 68, "Vs", 35, Color.white);
		gui.Label (453, 97, 250, 25, "" + TempTeamName [opponentTeamIndex], 20, Color.white, TextAnchor.MiddleCenter);
		gui.DrawTexture (640, 82, 100, 63, IMAGE_TYPE.FHC_TEX_COUNTRY_SMALL + opponentTeamIndex);
		
		gui.Label (350, 160, 253, 112, "END OF INNINGS", 30, Color.white);
		gui.DrawTexture (385, 207, 183, 7, IMAGE_TYPE.FHC_TEX_SETTINGS_TITLE_LINE);
		
		gui.Label (162, 224, 570, 74, InGamecontroller.SharedInstance.TotalOversToPlay + " Overs Match At " + (isPlayingTournament ? TempGroundName [TourGroundIndex] : TempGroundName [GroundIndex]), 23, Color.white);
		// A stored "isPlayerBatting" of 1 means the player's team batted this innings. The score
		// is shown as runs/wickets of overs.balls.
		gui.Label (148, 261, 650, 35, "  " + TEAMS [((PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 1) ? playerTeamIndex : opponentTeamIndex)] + "  " + InGamecontroller.SharedInstance.CurrentMatchRuns + "/" + InGamecontroller.SharedInstance.WicketCount + " of  " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt + "  overs", 22, Color.white);
		// Overs are turned into a decimal count before dividing, e.g. 45 runs in 7.3 overs gives
		// 45 / (7 + 3/6f) = 6.0. With no balls bowled the divisor is 0, and float division gives
		// NaN or infinity instead of throwing.
		gui.Label (158, 296, 400, 35, "R/R :  " + (InGamecontroller.SharedInstance.CurrentMatchRuns / (InGamecontroller.SharedInstance.NoOfOversDone + InGamecontroller.SharedInstance.goodBallCnt / 6f)).ToString ("f1"), 18, Color.white);
		gui.Label (363, 296, 100, 35, "R(B)", 18, Color.white);
		gui.Label (742, 289, 100, 35, "W", 18, Color.white);
		
		//Batting card
		gui.BeginGroup (153, 331, 750, 220, " ");
		{
				
			gui.DrawTexture (-56, -2, 344, 29, IMAGE_TYPE.FHC_TEX_ENDINNGS_PLAYER_STRIP);
			gui.DrawTexture (-56, 32, 344, 29, IMAGE_TYPE.FHC_TEX_ENDINNGS_PLAYER_STRIP);
			gui.DrawTexture (-56, 67, 344, 29, IMAGE_TYPE.FHC_TEX_ENDINNGS_PLAYER_STRIP);
					
			gui.DrawTexture (338, 0, 300, 29, IMAGE_TYPE.FHC_TEX_ENDINNGS_PLAYER_STRIP);
			gui.DrawTexture (338, 34, 300, 29, IMAGE_TYPE.FHC_TEX_ENDINNGS_PLAYER_STRIP);
			gui.DrawTexture (338, 69, 300, 29, IMAGE_TYPE.FHC_TEX_ENDINNGS_PLAYER_STRIP);
					
					
			// The sorted lists are built once per innings and kept across frames. Setting them
			// back to null on Next makes the next innings rebuild them.
			if (playerSortedBattingTeamList == null && playerSortedBowlingTeamList == null) {
				playerSortedBattingTeamList = new List<Player_Details> ();
				playerSortedBowlingTeamList = new List<Player_Details> ();
						
				// The batting list comes from whichever team batted: a stored 0 means the opponent
				// batted.
				foreach (Player_Details player in (PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 0) ? OpponentTeam : PlayerTeam) {
					playerSortedBattingTeamList.Add (player);
				}
						
				// The bowling list comes from the other team, and players whose bowling type is
				// NONE are left out.
				foreach (Player_Details player in (PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 1) ? OpponentTeam : PlayerTeam) {
					if (player.BowlerBowlingType != BOWLER_TYPE.NONE) {
						playerSortedBowlingTeamList.Add (player);
					}
				}
						
				playerSortedBattingTeamList.Sort (Player_Details.CompareByRuns);
				playerSortedBowlingTeamList.Sort (Player_Details.CompareByWickets);
			}
					
					
			// At most three rows are drawn per card, and fewer if a list is shorter. Each row sits
			// 33 units below the last.
			for (int i = 0; i < 3 && i < playerSortedBattingTeamList.Count; i++) {
				gui.Label (18, (33 * i), 200, 35, "" + playerSortedBattingTeamList [i].Name, 18, Color.white);
				gui.Label (215, (33 * i), 150, 35, "" + playerSortedBattingTeamList [i].BatsmanRuns + "(" + playerSortedBattingTeamList [i].BallsPlayed + ")", 18, Color.white);
			}
					
			for (int i = 0; i < 3 && i < playerSortedBowlingTeamList.Count; i++) {
				gui.Label (365, (33 * i), 200, 35, "" + playerSortedBowlingTeamList [i].Name, 18, Color.white);
				gui.Label (595, (33 * i), 150, 35, "" + playerSortedBowlingTeamList [i].Wickets, 18, Color.white);
			}
					
		}
		gui.EndGroup ();
		
		// The chasing side is the one that did not bat, and the target is one more than the runs
		// made, e.g. 150 gives "Need 151".
		gui.Label (156, 464, 400, 35, "" + TEAMS [((PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 0) ? playerTeamIndex : opponentTeamIndex)] + " Need " + "" + (InGamecontroller.SharedInstance.CurrentMatchRuns + 1) + " Runs to Win", 20, Color.white);
		// The required rate is worked out over the full scheduled overs, e.g. 139 runs in a
		// 20-over match gives 140 / 20 = "7.0".
		gui.Label (156, 499, 400, 35, "Required R/R : " + ((float)((InGamecontroller.SharedInstance.CurrentMatchRuns + 1)) / (float)(InGamecontroller.SharedInstance.TotalOversToPlay)).ToString ("f1"), 18, Color.white);
		
		
		// The invisible 100x65 area around the Next icon counts as a press just like the icon
		// itself, and so does the back key.
		if (gui.Button (860, 572, 100, 65, "", GUIStyle.none) ||
		    gui.Button (905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE) ||
		    gui.isBackKeyPressed) {
			gui.isBackKeyPressed = false;
			// The lists are set to null as well as cleared, because the null check above is what
			// triggers the rebuild.
			playerSortedBattingTeamList.Clear ();
			playerSortedBowlingTeamList.Clear ();
			playerSortedBattingTeamList = null;
			playerSortedBowlingTeamList = null;
			InGamecontroller.SharedInstance.SetInningEndVariables ();
		}
	}

	/// <summary>
	/// Draws the quit confirmation. YES saves and loads the main menu scene, while NO or Back
	/// returns to the state the game was in before pausing.
	/// </summary>
	private void Pause_Main_Menu ()
	{
		// A negative depth draws this GUI above other OnGUI layers.
		GUI.depth = -10;
		
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
		
		
		gui.DrawTexture (132, 223, 692, 350, IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		
		if (isPlayingTournament) {
			gui.Label (220, 168, 520, 250, "Your game progression will be lost. Do you want to quit the game?", 28, Color.white, TextAnchor.MiddleCenter);
		} else {
			gui.Label (220, 208, 520, 250, "Do you want to return to main menu?", 28, Color.white, TextAnchor.MiddleCenter);
		}
		
		if (gui.Button (312, 385, 134, 70, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED)) {
			// The time scale is set back to normal before leaving, because the pause may have
			// frozen it.
			setTimeScale (1);
			try { 
				if (isPlayingTournament) {
				// In a tournament, this flag makes the menu show the team-select popup on its next
				// visit. The game-save-data popup flag is set for every quit.
				PlayerPrefs.SetInt ("ShowTournamentTeamSelectScreen", 1);//Show popup if a game is interrupted when playing a tournament
				}
				
				//To show - game save data not retrieved popup
				PlayerPrefs.SetInt (DataPrefix + "isShowGameSaveDataPopup", 1);
				
				// Any exception from saving is swallowed, so quitting still goes ahead if the save
				// fails.
				SaveData ();
			}
			catch (Exception) {
				
			}
			
			// The flag is set before StopAllCoroutines so that coroutines which check it can also
			// stop on their own.
			stopAllCoroutine = true;
			StopAllCoroutines ();
			GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);

			Application.LoadLevel ("MainMenu");
			MySound.SharedInstance.ResumeSound ();
		}
		
		gui.Label (330, 395, 100, 50, "YES", 30, Color.white, TextAnchor.MiddleCenter);
		
		if (gui.Button (525, 385, 134, 70, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED) ||
		    gui.isBackKeyPressed
		    ) {	
			gui.isBackKeyPressed = false;
			// NO restores GameStates.previousState rather than a fixed state, so the pause can be
			// entered from any screen.
			GameStates.SetCurrent_State_TO (GameStates.previousState);
		}
		
		gui.Label (565, 395, 50, 50, "NO", 30, Color.white, TextAnchor.MiddleCenter);
	}
	
	
	/// <summary>
	/// Picks a step size from the number of characters in the value, e.g. 7 → 1, 250 → 30, 12345 →
	/// 500, 123456 → 6 × 1000 = 6000. A minus sign counts as a character, so -5 gives 5.
	/// </summary>
	private int getCoinCounter (int coinValue)
	{
		int counter = 1;
		switch (coinValue.ToString ().Length) {
		case 1:
			counter = 1;
			break;
		case 2:
			counter = 5;
			break;
		case 3:
			counter = 30;
			break;
		case 4:
			counter = 100;
			break;
		case 5:
			counter = 500;
			break;
		default:
			counter = coinValue.ToString ().Length * 1000;
			break;
		}
		return counter;
	}

	/// <summary>
	/// Coroutine that sets isYouWin once the given number of seconds has passed.
	/// </summary>
	private IEnumerator WaitForYouWin (float waittime)
	{
		yield return new WaitForSeconds (waittime);
			
		isYouWin = true;
	}
	/// <summary>
	/// Clears the result flags and score counters that GameDecision reads, ready for a new match.
	/// </summary>
	private void resetInGameVariables ()
	{
		isMatchDraw = false;
		isPlayerTeamWin = false;
		isPlayerBatting = false;
		isBattingOnly = false;
		isBowlingOnly = false;
		isBattingBowling = false;
		CurrentMatchRuns = 0;
		TargetRuns = 0;
		WicketCount = 0;
	}
	/// <summary>
	/// Coroutine that sets showWinScreen after a total wait of 3 seconds. The first wait is
	/// zero-length and only yields to a later frame.
	/// </summary>
	private IEnumerator WaitForSomeTimeWin ()
	{
		yield return new WaitForSeconds (0f);

		yield return new WaitForSeconds (3f);
		showWinScreen = true;
	}
	/// <summary>
	/// Draws the result screen every frame and, on Next, moves the game to the next tournament
	/// stage, the points table or the main menu.
	/// </summary>
	private void GameDecision ()
	{
		gui.isBackKeyPressed = false;
		
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
		
		// A draw is checked first, so a tie banner wins over the win/lose flags. Both
		// tournament-round branches draw the same texture.
		if (isMatchDraw) {
			gui.DrawTexture (158, 123, 606, 350, IMAGE_TYPE.FHC_TEX_DECISION_MATCH_TIE);
		} else if (!isPlayerTeamWin) {
			if (isPlayingTournament && playerTournamentRoundIndex >= 4) {
				gui.DrawTexture (158, 123, 606, 350, IMAGE_TYPE.FHC_TEX_DECISION_LOSE);
			} else {
				gui.DrawTexture (158, 123, 606, 350, IMAGE_TYPE.FHC_TEX_DECISION_LOSE);
			}
		} else {
			if (isPlayingTournament && playerTournamentRoundIndex >= 4) {
				gui.DrawTexture (158, 123, 606, 350, IMAGE_TYPE.FHC_TEX_DECISION_WIN);
			} else {
				gui.DrawTexture (158, 123, 606, 350, IMAGE_TYPE.FHC_TEX_DECISION_WIN);
			}
		}
		
		string matchStatus = string.Empty;
		// The margin line appears outside tournaments and in tournament rounds 0–3, and never for
		// a draw. The side that batted second wins by 10 - WicketCount wickets (4 down → 6
		// wickets), while the side that batted first wins by TargetRuns - CurrentMatchRuns - 1
		// runs (target 151, chase ends on 130 → 20 runs).
		if (!isMatchDraw && !isPlayingTournament) {
			if (isPlayerTeamWin) {
				if (isPlayerBatting) {
					gui.Label (325, 565, 300, 55, "... By " + (10 - WicketCount).ToString () + " Wickets", 30, Color.white, TextAnchor.LowerCenter);
				} else {
					gui.Label (325, 565, 300, 55, "... By " + (TargetRuns - CurrentMatchRuns - 1) + " Runs", 30, Color.white, TextAnchor.LowerCenter);
				}
			} else {
				if (!isPlayerBatting) {
					gui.Label (325, 565, 300, 55, "... By " + (10 - WicketCount).ToString () + " Wickets", 30, Color.white, TextAnchor.LowerCenter);
				} else {
					gui.Label (325, 565, 300, 55, "... BY " + (TargetRuns - CurrentMatchRuns - 1) + " Runs", 30, Color.white, TextAnchor.LowerCenter);
				}
			}
		} else if (isPlayingTournament && playerTournamentRoundIndex < 4 && !isMatchDraw) {
			if (isPlayerTeamWin) {
				if (isPlayerBatting) {
					gui.Label (325, 565, 300, 55, "... By " + (10 - WicketCount).ToString () + " Wickets", 30, Color.white, TextAnchor.LowerCenter);
				} else {
					gui.Label (325, 565, 300, 55, "... By " + (TargetRuns - CurrentMatchRuns - 1) + " Runs", 30, Color.white, TextAnchor.LowerCenter);
				}
			} else {
				if (!isPlayerBatting) {
					gui.Label (325, 565, 300, 55, "... By " + (10 - WicketCount).ToString () + " Wickets", 30, Color.white, TextAnchor.LowerCenter);
				} else {
					gui.Label (325, 565, 300, 55, "... BY " + (TargetRuns - CurrentMatchRuns - 1) + " Runs", 30, Color.white, TextAnchor.LowerCenter);
				}
			}
		}

		// Builds the same result as a sentence. Tournament matches use the tournament team indices
		// rather than the quick-match ones.
		if (!isMatchDraw && !isPlayingTournament) {
			if (isPlayerTeamWin) {
				if (isPlayerBatting) {
					matchStatus = "I won by playing " + Teams_lowerCase [playerTeamIndex] + " team and defeated " + Teams_lowerCase [opponentTeamIndex] + " by " + (10 - WicketCount) + " wickets.";
				} else {
					matchStatus = "I won by playing " + Teams_lowerCase [playerTeamIndex] + " team and defeated " + Teams_lowerCase [opponentTeamIndex] + " by " + (TargetRuns - CurrentMatchRuns - 1) + " runs.";
				}
			} else {
				if (!isPlayerBatting) {
					matchStatus = "I lost by playing " + Teams_lowerCase [playerTeamIndex] + " team and  " + Teams_lowerCase [opponentTeamIndex] + " Won by " + (10 - WicketCount) + " wickets.";
				} else {
					matchStatus = "I lost by playing " + Teams_lowerCase [playerTeamIndex] + " team and  " + Teams_lowerCase [opponentTeamIndex] + " Won by " + (TargetRuns - CurrentMatchRuns - 1) + " runs.";
				}
			}
		} else if (isPlayingTournament && !isMatchDraw) {
			if (isPlayerTeamWin) {
				if (isPlayerBatting) {
					matchStatus = "I won by playing " + Teams_lowerCase [TournamentplayerTeamIndex] + " team and defeated " + Teams_lowerCase [TournamentOppenentTeamIndex] + " by " + (10 - WicketCount) + " wickets.";
				} else {
					matchStatus = "I won by playing " + Teams_lowerCase [TournamentplayerTeamIndex] + " team and defeated " + Teams_lowerCase [TournamentOppenentTeamIndex] + " by " + (TargetRuns - CurrentMatchRuns - 1) + " runs.";
				}
			} else {
				if (!isPlayerBatting) {
					matchStatus = "I lost by playing " + Teams_lowerCase [TournamentplayerTeamIndex] + " team and  " + Teams_lowerCase [TournamentOppenentTeamIndex] + " Won by " + (10 - WicketCount) + " wickets.";
				} else {
					matchStatus = "I lost by playing " + Teams_lowerCase [TournamentplayerTeamIndex] + " team and  " + Teams_lowerCase [TournamentOppenentTeamIndex] + " Won by " + (TargetRuns - CurrentMatchRuns - 1) + " runs.";
				}
			}
		}
		
		gui.Label (60, 22, 350, 75, "TOTAL COINS : " + TotalCoinsEarned, 20, Color.white);
		gui.Label (695, 22, 350, 75, "COINS EARNED : " + CurrentCoinsEarned, 20, Color.white);
		
		// While the elimination popup is up, the Next button is not drawn, so the popup's OK is
		// the only way forward.
		if (!TournamentLoseFlag) {
			if (gui.Button (860, 572, 100, 65, "", GUIStyle.none) ||
			    gui.Button (905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE)) {
				// GetTotalRuns is called before any state change, while this match's figures are
				// still in place.
				GetTotalRuns ();
				MySound.StopSound (SOUND_CLIP.YOU_WIN, InGamecontroller.SharedInstance.transform);
				MySound.StopSound (SOUND_CLIP.YOU_LOST, InGamecontroller.SharedInstance.transform);
				isWinSound = false;
				isLoseSound = false;
				
				if (isPlayerTeamWin) {
					//Flurry Event
					FlurryManager.SharedInstance.LogEvent ("YOU_WIN");
					Debug.Log ("UNITY : PLAYER WIN");
				} else {
					//Flurry Event
					FlurryManager.SharedInstance.LogEvent ("YOU_LOSE");
					Debug.Log ("UNITY : PLAYER LOSE");
				}
				
				// Only batting-and-bowling matches move a tournament forward. Batting-only and
				// bowling-only modes always go straight to the main menu.
				if (isBattingBowling) {
					if (isPlayingTournament) {
						//set Gameflag to jump to semi finals from result screen
						if (Store.SharedInstance.isUnLock (STORE.JUMP_TO_SEMIFINAL) && playerTournamentRoundIndex <= 2) {
							setJumpToSemiFinal_from_MatchEnd ();
						}
						else if (isPlayerTeamWin) {
							updateTournamentWinCount ();
						}
				
				
						// Group points are recorded only for group matches (rounds 0–2).
						if (playerTournamentRoundIndex <= 2)
							setGroupTablePoints ();
						// Rounds 0 and 1 always advance to the next group match, win or lose.
						// After round 2, at least two wins are needed to reach the semi-final, and
						// the semi-final must be won to reach the final.
						if (playerTournamentRoundIndex < 2) {
							updateTournamentRoundIndex ();
							setTournamentParameters ();
							GameStates.SetCurrent_State_TO (GAME_STATE.GROUP_POINTS_TABLE);
						} else if (playerTournamentWinCount >= 2 && playerTournamentRoundIndex == 2) {
							updateTournamentRoundIndex ();
							setTournamentParameters ();
							GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM);
						} else if (isPlayerTeamWin && playerTournamentRoundIndex == 3) {
							updateTournamentRoundIndex ();
							setTournamentParameters ();
							GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM);
						} else if (playerTournamentRoundIndex >= 4) {
							TournamentLoseFlag = false;
							resetTournament ();
							GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
							Application.LoadLevel ("MainMenu");
						} else {
							//GoTo Tournament Lose PopUp
							TournamentLoseFlag = true;
						}
					} else {
						GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
						Application.LoadLevel ("MainMenu");
					}
				} else if (isBattingOnly || isBowlingOnly) {
					GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
					Application.LoadLevel ("MainMenu");
				}
			}
		}
		
		// Checked after the button handling, so the popup appears in the same frame that the flag
		// is set.
		if (TournamentLoseFlag) {
			Tournament_Lose_PopUp ();
		}
	}
	
	
	/// <summary>
	/// Reads the stored round rather than the field, adds one and writes it back, so the stored
	/// value stays authoritative.
	/// </summary>
	private void updateTournamentRoundIndex ()
	{
		playerTournamentRoundIndex = PlayerPrefs.GetInt ("playerTournamentRoundIndex");
		playerTournamentRoundIndex++;
		PlayerPrefs.SetInt ("playerTournamentRoundIndex", playerTournamentRoundIndex);
	}
	
	/// <summary>
	/// Same read-increment-write pattern as the round index, applied to the win count.
	/// </summary>
	private void updateTournamentWinCount ()
	{
		playerTournamentWinCount = PlayerPrefs.GetInt ("playerTournamentWinCount");
		playerTournamentWinCount++;
		PlayerPrefs.SetInt ("playerTournamentWinCount", playerTournamentWinCount);
	}
	
	/// <summary>
	/// Sets round 2 rather than 3 because GameDecision advances the round once more right after
	/// this call. Locking the store item uses up the purchase.
	/// </summary>
	private void setJumpToSemiFinal_from_MatchEnd ()
	{
		PlayerPrefs.SetInt ("ShowTournamentTeamSelectScreen", 1);
		playerTournamentWinCount = 3;
		PlayerPrefs.SetInt ("playerTournamentWinCount", playerTournamentWinCount);
		playerTournamentRoundIndex = 2;
		PlayerPrefs.SetInt ("playerTournamentRoundIndex", playerTournamentRoundIndex);
		Store.SharedInstance.Lock (STORE.JUMP_TO_SEMIFINAL);
	}
	
	/// <summary>
	/// From the menu nothing else advances the round, so it is set to the semi-final (3) directly.
	/// The item is used up the same way.
	/// </summary>
	private void setJumpToSemiFinal_From_Menu ()
	{
		playerTournamentWinCount = 3;
		PlayerPrefs.SetInt ("playerTournamentWinCount", playerTournamentWinCount);
		playerTournamentRoundIndex = 3;
		PlayerPrefs.SetInt ("playerTournamentRoundIndex", playerTournamentRoundIndex);
		Store.SharedInstance.Lock (STORE.JUMP_TO_SEMIFINAL);
	}
	
	/// <summary>
	/// Shown after elimination. OK wipes all tournament progress and loads the main menu.
	/// </summary>
	private void Tournament_Lose_PopUp ()
	{
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture (132, 223, 692, 350, IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		
		gui.Label (305, 275, 520, 250, "You Are Not Qualified For Next Round", 26, Color.white);
		
		if (gui.Button (410, 353, 162, 79, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_SELECTED)) {
			TournamentLoseFlag = false;
			resetTournament ();
			GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
			Application.LoadLevel ("MainMenu");
		}
		gui.Label (470, 375, 520, 250, "OK", 26, Color.white);
	}
	
	/// <summary>
	/// Updates the group table after a group match. Column 0 counts wins, 1 losses, 2 ties and 3
	/// points, with 2 points for a win and 1 each for a tie.
	/// </summary>
	private void setGroupTablePoints ()
	{
		#region  Winner and Loser
		// A win is checked before a draw, so a draw must arrive with isPlayerTeamWin false to be
		// scored as a tie.
		if (isPlayerTeamWin) {
			GroupTable [playerTeamGroupIndex, 0]++;
			GroupTable [playerTeamGroupIndex, 3] += 2;
			GroupTable [opponentTeamGroupindex, 1]++;
		} else if (isMatchDraw) {
			GroupTable [playerTeamGroupIndex, 2]++;
			GroupTable [opponentTeamGroupindex, 2]++;
			GroupTable [playerTeamGroupIndex, 3]++;
			GroupTable [opponentTeamGroupindex, 3]++;
		} else if (!isPlayerTeamWin) {
			GroupTable [playerTeamGroupIndex, 1]++;
			GroupTable [opponentTeamGroupindex, 0]++;
			GroupTable [opponentTeamGroupindex, 3] += 2;
		}
		#endregion
		
		#region  Winner and Loser
		//otherGroupTeam_1
		if (UnityEngine.Random.Range (0, 100) < 60 && GroupTable [otherGroupTeam_1, 3] + 2 <= GroupTable [playerTeamGroupIndex, 3]) {
			GroupTable [otherGroupTeam_1, 0]++;
			GroupTable [otherGroupTeam_1, 3] += 2;
			
		} else {
			GroupTable [otherGroupTeam_1, 1]++;
		}
		
		//otherGroupTeam_2
		if (UnityEngine.Random.Range (0, 100) < 60 && GroupTable [otherGroupTeam_2, 3] + 2 <= GroupTable [playerTeamGroupIndex, 3]) {
			GroupTable [otherGroupTeam_2, 0]++;
			GroupTable [otherGroupTeam_2, 3] += 2;
			
		} else {
			GroupTable [otherGroupTeam_2, 1]++;
		}
		#endregion
		
		// The table is saved after every update so it survives a restart.
		saveGroupTable ();
	}
	
	
	
	/// <summary>
	/// Builds a squad from four '#'-separated strings keyed by team name whose entries match by
	/// position. The other three lists need at least as many entries as the names list, or indexing
	/// throws.
	/// </summary>
	private List<Player_Details> GetTeamInfo (int TeamIndex)
	{
		
		List<Player_Details> team = new List<Player_Details> ();
		
		char[] delimiters = new char[] { '#' };
		string s = Team [(string)TEAMS [TeamIndex]];
		string[] playerNames = s.Split (delimiters);
		s = BatsMan_Type [(string)TEAMS [TeamIndex]];
		string[] batsmanTypes = s.Split (delimiters);
		s = Bowler_Bowling_Type [(string)TEAMS [TeamIndex]];
		string[] bowlingTypes = s.Split (delimiters);
		s = Bowler_Type [(string)TEAMS [TeamIndex]];
		string[] bowlerHands = s.Split (delimiters);
		
		for (int i = 0; i<playerNames.Length; i++) {
			
			Player_Details player = new Player_Details ();
			
			// PlayerId is the player's position in the squad string.
			player.PlayerId = i;
			player.Name = playerNames [i];
			player.BatsmanTypeLabel = batsmanTypes [i];//"RH"/"LH"				
			// Only the exact text "RH" gives a right-handed batsman. Any other text gives
			// left-handed.
			player.batsManType = (player.BatsmanTypeLabel.Equals ("RH") ? BATSMAN_TYPE.RHB : BATSMAN_TYPE.LHB);
			
			player.BowlerBowlingTypeLabel = bowlingTypes [i];//"Fast"/"Medium Fast"/"Spin"
			// Text other than the three listed leaves BowlerBowlingType as this method found it.
			// InningsEnd leaves players of type NONE out of bowling cards.
			switch (bowlingTypes [i]) {
			case "Fast":
				player.BowlerBowlingType = BOWLER_TYPE.FAST_BOWLER;
				break;
			case "Medium Fast":
				player.BowlerBowlingType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
				break;
			case "Spin":
				player.BowlerBowlingType = BOWLER_TYPE.SPIN_BOWLER;
				break;
			}
			
			// Only the exact text "Right-Hand" gives a right-handed bowler.
			player.BowlerHandType = (bowlerHands [i].Equals ("Right-Hand") ? BOWLER_HAND_TYPE.RHB : BOWLER_HAND_TYPE.LHB);
			
			team.Add (player);
		}
		
		return team;
	}
	
	
	/// <summary>
	/// Call this before going to next match in group stage.
	/// </summary>
	public void setTournamentParameters ()
	{
		// The round and win count are reloaded from storage, so any change made by the update
		// helpers is picked up first.
		playerTournamentRoundIndex = PlayerPrefs.GetInt ("playerTournamentRoundIndex");
		playerTournamentWinCount = PlayerPrefs.GetInt ("playerTournamentWinCount");
		
		PlayerPrefs.SetInt ("TournamentplayerTeamIndex", TournamentplayerTeamIndex);
		
		//Check player is in which group
		if (Group_A.Contains (TEAMS [TournamentplayerTeamIndex])) {
			isPlayerInGroupA = true;
			// The stored flag is the reverse of the field: 0 means group A and 1 means group B.
			PlayerPrefs.SetInt ("isPlayerInGroupA", 0);
			
			// playerTeamGroupIndex is the team's position within its own group and serves as a row
			// of GroupTable.
			playerTeamGroupIndex = Group_A.IndexOf (TEAMS [TournamentplayerTeamIndex]);
		} else {
			isPlayerInGroupA = false;
			PlayerPrefs.SetInt ("isPlayerInGroupA", 1);
			playerTeamGroupIndex = Group_B.IndexOf (TEAMS [TournamentplayerTeamIndex]);
		}
		
		// Must come before the ground is saved, because this call sets TourGroundIndex.
		TournamentOppenentTeamIndex = GetTournamentOpponentTeam ((string)TEAMS [TournamentplayerTeamIndex]);
		
		PlayerPrefs.SetInt (DataPrefix + "GroundIndex", TourGroundIndex);
		
		PlayerPrefs.SetInt ("TournamentOppenentTeamIndex", TournamentOppenentTeamIndex);
	}
	
	
	/// <summary>
	/// Gets the tournament opponent for the given player team.
	/// </summary>
	/// <returns>The opponent for given player.</returns>
	/// <param name="Player">Player.</param>
	private int GetTournamentOpponentTeam (string Player)
	{
		updatePlayerTournamentRoundIndex = true;
	
		// The knockout opponent always comes from the other group.
		ArrayList runtimeGroup = (isPlayerInGroupA ? Group_B : Group_A);
		
		
		#region  GET Opponent team for League matches
		if (playerTournamentRoundIndex <= 2) {
			// A team's fixture string has its three group opponents in entries 0–2 and the
			// matching ground names in 3–5. For round 1, the opponent is entry 1 and the ground is
			// entry 4.
			string[] fixtures = Matches [Player].Split (new char[]{ '#' });
			
			TourGroundIndex = GROUND.IndexOf (fixtures [playerTournamentRoundIndex + 3]);
			
			ArrayList oppGroup = (isPlayerInGroupA ? Group_A : Group_B);
			
			opponentTeamGroupindex = oppGroup.IndexOf (fixtures [playerTournamentRoundIndex]);
			
			// The other two teams are the pair not playing the player this round. Their rows are
			// the ones setGroupTablePoints simulates.
			switch (playerTournamentRoundIndex) {
			case 0:
				otherGroupTeam_1 = oppGroup.IndexOf (fixtures [1]);
				otherGroupTeam_2 = oppGroup.IndexOf (fixtures [2]);
				break;
			case 1:
				otherGroupTeam_1 = oppGroup.IndexOf (fixtures [2]);
				otherGroupTeam_2 = oppGroup.IndexOf (fixtures [0]);
				break;
			case 2:
				otherGroupTeam_1 = oppGroup.IndexOf (fixtures [0]);
				otherGroupTeam_2 = oppGroup.IndexOf (fixtures [1]);
				break;
			}
			
			// Knockout choices are cleared in every group round, so a new semi-final draw is made
			// later.
			PlayerPrefs.SetInt ("SemiFinalTeamIndex", -1);
			PlayerPrefs.SetInt ("FinalTeamIndex", -1);
			
			return TEAMS.IndexOf (fixtures [playerTournamentRoundIndex]);
		
			#endregion
		}//END OF League matches
		#region  GET Opponent team for Semi Final match
		else if (playerTournamentRoundIndex == 3) {
			//GET Opponent team for Semi Final match
			if (PlayerPrefs.GetInt ("SemiFinalTeamIndex") == -1) {
				
				// Range(0,100) <= 50 holds for 51 of the 100 outcomes. Each helper stores its pick
				// in "SemiFinalTeamIndex", which is read back below.
				if (UnityEngine.Random.Range (0, 100) <= 50) {
					selectFromPart1 (runtimeGroup);
				} else {
					selectFromPart2 (runtimeGroup);
				}
				
				// Semi-final opponents at group positions 0–1 play at ground 0, and the others at
				// ground 2.
				if (PlayerPrefs.GetInt ("SemiFinalTeamIndex") <= 1)
					TourGroundIndex = 0;
				else
					TourGroundIndex = 2;
				
				return TEAMS.IndexOf (runtimeGroup [PlayerPrefs.GetInt ("SemiFinalTeamIndex")]);
			} else {
				
				// A stored pick is reused, so reloading the semi-final gives the same opponent and
				// ground.
				if (PlayerPrefs.GetInt ("SemiFinalTeamIndex") <= 1)
					TourGroundIndex = 0;
				else
					TourGroundIndex = 2;
			
				return TEAMS.IndexOf (runtimeGroup [PlayerPrefs.GetInt ("SemiFinalTeamIndex")]);
			}
		#endregion
		}
		#region  GET Opponent team for Final match
		else if (playerTournamentRoundIndex == 4) {
			//GET Opponent team for Final match
			TourGroundIndex = 1;
			// The finalist is drawn from the half of the other group that the semi-final opponent
			// did not come from, and the pick is stored in "FinalTeamIndex".
			if (PlayerPrefs.GetInt ("FinalTeamIndex") == -1) {
				
				//SecondTeam
				if (PlayerPrefs.GetInt ("SemiFinalTeamIndex") <= 1) {
					selectFromFinalPart2 ();
				} else {
					SelectFromFinalPart1 ();
				}
				
				return TEAMS.IndexOf (runtimeGroup [PlayerPrefs.GetInt ("FinalTeamIndex")]);
			} else {
				return TEAMS.IndexOf (runtimeGroup [PlayerPrefs.GetInt ("FinalTeamIndex")]);
			}
		}
		#endregion
		else {
			resetTournament ();
			 
			return 0;
		}
	}
	
	/// <summary>
	/// Returns every tournament key to its start value. -1 is the "not yet chosen" marker that
	/// GetTournamentOpponentTeam tests for.
	/// </summary>
	private void resetTournament ()
	{
		PlayerPrefs.SetInt ("TournamentplayerTeamIndex", 0);
		PlayerPrefs.SetInt ("ShowTournamentTeamSelectScreen", 0);
		PlayerPrefs.SetInt ("playerTournamentRoundIndex", 0);
		PlayerPrefs.SetInt ("SemiFinalTeamIndex", -1);
		PlayerPrefs.SetInt ("FinalTeamIndex", -1);
		PlayerPrefs.SetInt ("playerTournamentRoundIndex", 0);
		PlayerPrefs.SetInt ("playerTournamentWinCount", 0);
		// Fields are cleared along with storage, since the update helpers only re-read storage
		// before changing it.
		playerTournamentWinCount = 0;
		playerTournamentRoundIndex = 0;
		
		//ResetGroups & PointTable
		ResetGroupsPointTable ();
	}
}
