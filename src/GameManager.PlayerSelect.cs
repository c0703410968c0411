/*
 * Draws, once per frame with immediate-mode GUI calls, three team-card screens: picking the next
 * batsman, picking the opening pair, and picking the bowler for an over. The side each screen
 * shows depends on the PlayerPrefs int under DataPrefix + "isPlayerBatting". The computer's side
 * is chosen automatically and moves on by itself after a delay, while the player's side waits for
 * row clicks and the Next button. All three screens share GameManager state: BatsManIndex,
 * RunnerIndex and BowlerIndex, the *_Selected_plate_y highlight positions, the one-shot flags
 * selectBatsman and selectBowler, and the Player_Available scratch list. A one-shot flag makes the
 * first frame of a visit pick a default, and the Next button sets it again so the next visit
 * starts fresh. Rows are laid out 37 units apart, starting from y.
 */
using UnityEngine;
using System.Collections;

// USE THIS INSTANCE TO ADD OR MANIPULATE PLAYER TEAM AND OPPONENT TEAM

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Shows the batting card after a wicket. When the flag is 0, OpponentTeam bats: a random
	/// available batsman is chosen and the state moves on after 4 seconds. Otherwise PlayerTeam
	/// bats: the first available batsman is preselected and the player can click any available row.
	/// Next goes to BOWLER_SELECT when OverChange is set, otherwise to BATSMAN_SELECT_2.
	/// </summary>
	void BatsmanSelectScreen ()
	{
		gui.isBackKeyPressed = false;
		
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
		
		gui.DrawTexture (20, 70, 921, 38, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_BG_HEAD);
		
		gui.DrawTexture (20, 105, 921, 458, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_BG);
		
		// A value of 0 means the opponent is batting, so the computer makes the choice.
		if (PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 0) {
			
			if (Screen.width == 2048)
				gui.DrawTexture (18, 50, 102, 70,IMAGE_TYPE.INDIA_XI+opponentTeamIndex);
			else 
				gui.DrawTexture (18, 50, 102, 70,IMAGE_TYPE.INDIA_XI+opponentTeamIndex);
			
			gui.Label (120, 70, 200, 40, "" + TempTeamName[opponentTeamIndex], 28, Color.white, TextAnchor.MiddleCenter);
			
			gui.Label (720, 112, 216, 45, "RUNS", 20, newGameFontColor);
			gui.Label (820, 112, 216, 45, "BALLS", 20, newGameFontColor);


			// Runs only on the first frame of a visit, because the flag is cleared at the end of
			// this block.
			if (selectBatsman) {
                // Player_Available is a shared scratch list. It is created here when needed and
                // set back to null once the choice is made, so each pick starts from an empty
                // list.
                if (Player_Available == null)
                {
                    Player_Available = new ArrayList();
                }

				// Collects every opponent not yet used. The list must end up with at least one
				// entry, because an empty list makes the cast on the next lines throw.
				for(int i=0;i< OpponentTeam.Count ;i++){
					
					if(OpponentTeam[i].isAvailable){
                        Player_Available.Add(OpponentTeam[i]);
					}	
				}
				
                // Picks a random position in the available list and then turns it into that
                // player's PlayerId. For example, with available ids 3, 5 and 7, Range(0,3) might
                // give 1, and BatsManIndex becomes 5.
                BatsManIndex = Random.Range(0,Player_Available.Count);
                BatsManIndex = ((Player_Details)Player_Available[BatsManIndex]).PlayerId;
                // Called only after BatsManIndex holds the chosen id.
                BatsmanScript.SharedInstance.setBatsManDetailsObject();
				// The highlight uses the PlayerId as a row number, so it lines up with row i only
				// when PlayerId equals the player's position in OpponentTeam. With id 5 it sits at
				// y + 187.
				BatsMan_Selected_plate_y = y + BatsManIndex * 37 + 2;
				// Same target as the Next button, reached automatically after 4 seconds for the
				// computer's side.
				setGameStateAfter ((OverChange ? GAME_STATE.BOWLER_SELECT : GAME_STATE.BATSMAN_SELECT_2), 4.0f);
				selectBatsman = false;

                // Clears and drops the list so the bowler screen, which reuses Player_Available,
                // starts empty.
                Player_Available.Clear();
                Player_Available = null;
			}
			
			// Each row shows the dismissal text if the player is out. A player who is unavailable
			// but not out shows "Not out". Players still waiting to bat show nothing in that
			// column.
			for (int i=0; i<OpponentTeam.Count; i++) {
				
				gui.DrawTexture (30, y - 6 + i * 37, 904, 35, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_OUTER_STRIP);
				
				gui.DrawTexture (32, y - 6 + i * 37, 895, 35, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_INNER_STRIP);
				
				
				gui.Label (48, y - 5 + i * 37, 300, 45, OpponentTeam[i].Name, 20, Color.white);
				if (OpponentTeam[i].isOut) {
					gui.Label (445, y - 5 + i * 37, 200, 45, "" + OpponentTeam[i].outStatus, 20, Color.white);
				} else if (!OpponentTeam[i].isAvailable) {
					gui.Label (445, y - 5 + i * 37, 300, 45, "Not out", 18, Color.white);
				}
				
				gui.Label (735, y - 5 + i * 37, 250, 45, "" + OpponentTeam[i].BatsmanRuns, 20, Color.white);
				gui.Label (840, y - 5 + i * 37, 250, 45, "" + OpponentTeam[i].BallsPlayed, 20, Color.white);
				
				
			}
			
		} else {
			
			// On the player's side the default is the first available batsman rather than a random
			// one, and there is no timed state change.
			if (selectBatsman) {
				
                if (Player_Available == null)
                {
                    Player_Available = new ArrayList();
                }

                for (int i = 0; i < PlayerTeam.Count; i++)
                {
					
					if(PlayerTeam[i].isAvailable){
                        Player_Available.Add(PlayerTeam[i]);
					}	
				}
				
				// Stores the PlayerId of the first available entry. For example, if rows 0 to 2
				// are out and id 3 is next, BatsManIndex becomes 3.
				BatsManIndex =  ((Player_Details)Player_Available[0]).PlayerId;
				// This default plate carries a +2 offset, whereas a row click sets it without one.
				BatsMan_Selected_plate_y = y + BatsManIndex * 37 + 2;
				selectBatsman = false;

                Player_Available.Clear();
                Player_Available = null;
			}
			
			if (Screen.width == 2048)
				gui.DrawTexture (18, 50, 102, 70,IMAGE_TYPE.INDIA_XI+playerTeamIndex);
			else 
				gui.DrawTexture (18, 50, 102, 70,IMAGE_TYPE.INDIA_XI+playerTeamIndex);
			gui.Label (120, 70, 200, 40, "" + TempTeamName[playerTeamIndex], 28, Color.white, TextAnchor.MiddleCenter);
			gui.Label (720, 112, 216, 45, "RUNS", 20, newGameFontColor);
			gui.Label (820, 112, 216, 45, "BALLS", 20, newGameFontColor);
			
			
			// Strips are drawn first, then the selection highlight, then the text. In
			// immediate-mode GUI later draws sit on top, so the highlight shows between the strip
			// and the labels.
			for (int i=0; i<PlayerTeam.Count; i++) {
				gui.DrawTexture (30, y - 6 + i * 37, 904, 35, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_OUTER_STRIP);
				gui.DrawTexture (32, y - 6 + i * 37, 895, 35, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_INNER_STRIP);
				
			}
			
			gui.DrawTexture (34, BatsMan_Selected_plate_y - 5, 894, 31, IMAGE_TYPE.WC_TEX_SCOREBOARD_PLAYER_SELECTED);
			
			
			for (int i=0; i<PlayerTeam.Count; i++) {
				
				gui.Label (48, y - 5 + i * 37, 300, 45, PlayerTeam[i].Name, 20, Color.white);
				if (PlayerTeam[i].isOut) {
					gui.Label (445, y - 5 + i * 37, 200, 45, "" + PlayerTeam[i].outStatus, 20, Color.white);
				} else if (!PlayerTeam[i].isAvailable) {
					gui.Label (445, y - 5 + i * 37, 300, 45, "Not out", 18, Color.white);
				}
				gui.Label (735, y - 5 + i * 37, 250, 45, "" + PlayerTeam[i].BatsmanRuns, 20, Color.white);
				gui.Label (840, y - 5 + i * 37, 250, 45, "" + PlayerTeam[i].BallsPlayed, 20, Color.white);
				
				
				if (PlayerTeam[i].isAvailable) {
					
					// An invisible button covering the row, shifted down by B, exists only for
					// available players, so out or not-out rows cannot be chosen.
					if (gui.Button (34, y - 5 + B + i * 37, 897, 32, string.Empty, GUIStyle.none)) {
						
						BatsMan_Selected_plate_y = y + i * 37;
                        // A click stores the row position i, while the default above stores a
                        // PlayerId.
                        BatsManIndex = i;
					}
				}
				
			}
		}
		// Either the large invisible hit area or the Next image button confirms the choice.
		if (gui.Button (860, 572, 100, 65, string.Empty, GUIStyle.none) || gui.Button (905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE, false)) {
			// Re-arms the one-shot default so the next visit picks again.
			selectBatsman = true;
			
            // Only the player's side needs this call here, because the computer's side already
            // made it when it chose.
            if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 1)
            {
                BatsmanScript.SharedInstance.setBatsManDetailsObject();
            }

			stopAllCoroutine = false;
            // Halts every coroutine running on this MonoBehaviour before the state switch.
            StopAllCoroutines();


            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);

			GameStates.SetCurrent_State_TO ((OverChange ? GAME_STATE.BOWLER_SELECT : GAME_STATE.BATSMAN_SELECT_2));
			
		}
	}
	
	/// <summary>
	/// Chooses the opening striker and non-striker. The computer's side always takes rows 0 and 1
	/// and starts play after 1.2 seconds. The player's side starts with the same two rows and then
	/// alternates between choosing a striker and a non-striker with each accepted click, until Next
	/// starts the innings.
	/// </summary>
	void StartBatsmanSelectScreen ()
	{
		gui.isBackKeyPressed = false;
		
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
		
		gui.DrawTexture (20, 70, 921, 38, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_BG_HEAD);
		
		gui.DrawTexture (20, 105, 921, 458, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_BG);
		
		if (PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 0) {
			
			if (Screen.width == 2048)
				gui.DrawTexture (18, 50, 102, 70,IMAGE_TYPE.INDIA_XI+opponentTeamIndex);
			else 
				gui.DrawTexture (18, 50, 102, 70,IMAGE_TYPE.INDIA_XI+opponentTeamIndex);
			gui.Label (120, 70, 200, 40, "" + TempTeamName[opponentTeamIndex], 28, Color.white, TextAnchor.MiddleLeft);
			
			
			if (selectBatsman) {
				
				// Openers default to the first two rows, which assumes the team has at least two
				// players.
				BatsManIndex = 0;
				RunnerIndex = 1;
                BatsmanScript.SharedInstance.setBatsManDetailsObject();
				BatsMan_Selected_plate_y = y + BatsManIndex * 37;
				Runner_Selected_plate_y = y + RunnerIndex * 37;
				
				setGameStateAfter (GAME_STATE.INGAME, 1.2f);
				
				selectBatsman = false;
				
			}
			
			
			for (int i=0; i<OpponentTeam.Count; i++) {
				
				gui.DrawTexture (30, y - 6 + i * 37, 904, 35, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_OUTER_STRIP);
				
				gui.DrawTexture (32, y - 6 + i * 37, 895, 35, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_INNER_STRIP);
				
				
				gui.Label (48, y - 5 + i * 37, 300, 45, OpponentTeam[i].Name, 20, Color.white);
				
				// Any label other than "RH", including null or empty, is shown as left hand.
				gui.Label (730, y - 5 + i * 37, 300, 45, (OpponentTeam[i].BatsmanTypeLabel == "RH") ?"Right Hand Batsman":"Left Hand Batsman", 20, Color.white);
			}
			
			// These tags follow the plate positions, so they mark whichever rows are currently
			// chosen.
			gui.Label (385, BatsMan_Selected_plate_y - 5, 115, 30, "STRIKER", 22, Color.white, TextAnchor.MiddleCenter);
			gui.Label (385, Runner_Selected_plate_y - 5, 150, 30, "NON STRIKER", 22, Color.white, TextAnchor.MiddleCenter);

		} else {
			
			// Same 0 and 1 default as the computer's side, but the details object is set only when
			// Next is pressed.
			if (selectBatsman) {
				
				BatsManIndex = 0;
				RunnerIndex = 1;
				
				BatsMan_Selected_plate_y = y + BatsManIndex * 37;
				Runner_Selected_plate_y = y + RunnerIndex * 37;
				
				selectBatsman = false;
				
			}
			
			if (Screen.width == 2048)
				gui.DrawTexture (18, 50, 102, 70,IMAGE_TYPE.INDIA_XI+playerTeamIndex);
			else
				gui.DrawTexture (18, 50, 102, 70,IMAGE_TYPE.INDIA_XI+playerTeamIndex);
			
			gui.Label (120, 70, 200, 40, "" + TempTeamName[playerTeamIndex], 28, Color.white, TextAnchor.MiddleLeft);
			
			// selectOpener records which of the pair the next click will set, and the heading
			// shows it.
			if (selectOpener) {
				gui.Label (735, 75, 400, 50, "SELECT STRIKER", 24, Color.white);
				
			} else {
				gui.Label (660, 75, 400, 50, "SELECT NON-STRIKER", 24, Color.white);
			}
			
			for (int i=0; i<PlayerTeam.Count; i++) {
				gui.DrawTexture (30, y - 6 + i * 37, 904, 35, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_OUTER_STRIP);
				gui.DrawTexture (32, y - 6 + i * 37, 895, 35, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_INNER_STRIP);
				
				gui.Label (48, y - 5 + i * 37, 300, 45, PlayerTeam[i].Name, 20, Color.white);
				gui.Label (730, y - 5 + i * 37, 300, 45, (PlayerTeam[i].BatsmanTypeLabel == "RH") ?"Right Hand Batsman":"Left Hand Batsman", 20, Color.white);
				
				
				// In striker mode, a click on an available row other than the current non-striker
				// makes it the striker and switches to non-striker mode. Otherwise, a click on any
				// available row other than the striker sets the non-striker and switches back. For
				// example, with 0 and 1 chosen, clicking row 3 and then row 0 gives striker 3 and
				// non-striker 0. Because && short-circuits, a button is created only for rows that
				// pass the earlier checks.
				if (selectOpener && PlayerTeam[i].isAvailable && i != RunnerIndex && gui.Button (32, y - 5 + i * 37, 725, 35, string.Empty, GUIStyle.none)) {
					BatsMan_Selected_plate_y = y + i * 37;
					BatsManIndex = i;
					selectOpener = false;
				} else if (PlayerTeam[i].isAvailable && BatsManIndex != i && gui.Button (32, y - 5 + i * 37, 725, 35, string.Empty, GUIStyle.none)) {
					Runner_Selected_plate_y = y + i * 37;
					RunnerIndex = i;
					selectOpener = true;
				}
				
			}
			gui.Label (385, BatsMan_Selected_plate_y - 5, 115, 30, "STRIKER", 22, Color.white, TextAnchor.MiddleCenter);
			gui.Label (385, Runner_Selected_plate_y - 5, 150, 30, "NON STRIKER", 22, Color.white, TextAnchor.MiddleCenter);
		}
		// Confirms the pair and hands control to the in-game controller with the batsmen walking
		// out.
		if (gui.Button (860, 572, 100, 65, string.Empty, GUIStyle.none) || gui.Button (905, 590, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE, false)) {
			selectBatsman = true;
			
            // Only the player's side needs this call, because the computer's side made it during
            // the default pick.
            if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 1)
            {
                BatsmanScript.SharedInstance.setBatsManDetailsObject(); 
            }
            
            stopAllCoroutine = false;
            StopAllCoroutines();
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_ENTERING_GROUND);
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			
		}
	}


    /// <summary>
    /// Chooses the bowler for the next over. The flag is read the other way round here: 0 means
    /// PlayerTeam bowls and the player picks, otherwise OpponentTeam bowls with a random pick and a
    /// 4-second move to INGAME. Only members with a bowling type get rows, packed together by a
    /// separate counter j.
    /// </summary>
    void BowlerSelectScreen()
    {
        gui.isBackKeyPressed = false;

        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);

        gui.DrawTexture(20, 70, 921, 38, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_BG_HEAD);

        gui.DrawTexture(20, 105, 921, 458, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_BG);
        if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0)
        {
            if (selectBowler)
            {
                // bowlers holds every member with a bowling type, in team order, so a bowler's
                // position in it is the displayed row. Player_Available holds only those who may
                // bowl now.
                ArrayList bowlers = new ArrayList();

                if (Player_Available == null)
                {
                    Player_Available = new ArrayList();
                }

                for (int i = 0; i < PlayerTeam.Count; i++)
                {

                    if (PlayerTeam[i].isBowlerAvailable && PlayerTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        Player_Available.Add(PlayerTeam[i]);
                    }
                    if (PlayerTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        bowlers.Add(PlayerTeam[i]);
                    }
                }

                // Defaults to the first available bowler and finds its displayed row. For example,
                // with bowlers A, B, C, D and only B and D available, IndexOf(B) is 1, the plate
                // goes to y + 37, and BowlerIndex becomes B's PlayerId.
                BowlerIndex = bowlers.IndexOf(Player_Available[0]);
                Bowler_Selected_plate_y = y + BowlerIndex * 37;
                BowlerIndex = ((Player_Details)bowlers[BowlerIndex]).PlayerId;
                Player_Available.Clear();
                Player_Available = null;
                bowlers = null;
                selectBowler = false;
            }

            if (Screen.width == 2048)
                gui.DrawTexture(18, 50, 102, 70, IMAGE_TYPE.INDIA_XI + playerTeamIndex);
            else
                gui.DrawTexture(18, 50, 102, 70, IMAGE_TYPE.INDIA_XI + playerTeamIndex);
            gui.Label(120, 70, 200, 40, "" + TempTeamName[playerTeamIndex], 28, Color.white, TextAnchor.MiddleCenter);


            // i walks the whole team while j counts only the bowler rows drawn, which keeps the
            // rows free of gaps.
            for (int i = 0, j = 0; i < PlayerTeam.Count; i++)
            {
                gui.DrawTexture(30, y - 6 + j * 37, 904, 35, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_OUTER_STRIP);

                gui.DrawTexture(32, y - 6 + j * 37, 895, 35, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_INNER_STRIP);

                if (PlayerTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
                {

                    gui.Label(48, y - 5 + j * 37, 300, 45, "" + PlayerTeam[i].Name, 20, Color.white);
                    gui.Label(508, y - 5 + j * 37, 300, 45, "" + PlayerTeam[i].OverCount, 20, Color.white);
                    gui.Label(622, y - 5 + j * 37, 300, 45, "" + PlayerTeam[i].Maidens, 20, Color.white);
                    gui.Label(725, y - 5 + j * 37, 300, 45, "" + PlayerTeam[i].BowlerRuns, 20, Color.white);
                    gui.Label(830, y - 5 + j * 37, 300, 45, "" + PlayerTeam[i].Wickets, 20, Color.white);

                    // The button is evaluated first, so every bowler row is clickable. The choice
                    // is taken only when that bowler is available; otherwise the row is labelled
                    // NOT AVAILABLE.
                    if (gui.Button(33, y - 4 + j * 37, 892, 34, string.Empty, GUIStyle.none) && PlayerTeam[i].isBowlerAvailable && PlayerTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        Bowler_Selected_plate_y = y + j * 37;
                        // Stores the PlayerId, matching the default pick, not the row j.
                        BowlerIndex = PlayerTeam[i].PlayerId;
                        if (BowlerScript.SharedInstance != null)
                        {
                            BowlerScript.SharedInstance.SetBowlerDetailsObject();
                        }
                    }
                    else if (!(PlayerTeam[i].isBowlerAvailable) || PlayerTeam[i].BowlerBowlingType == BOWLER_TYPE.NONE)
                    {
                        gui.Label(328, y + j * 37, 195, 60, "NOT AVAILABLE", 16, Color.white);
                    }
                    j++;

                }
            }

            // The marker follows the plate, so it moves with the default or clicked row.
            gui.Label(265, Bowler_Selected_plate_y - 5 - 4, 150, 40, "Selected", 20, Color.white, TextAnchor.MiddleCenter);
            gui.Label(490, 110, 150, 40, "Overs", 20, newGameFontColor);
            gui.Label(595, 110, 150, 40, "Maidens", 20, newGameFontColor);
            gui.Label(710, 110, 150, 40, "Runs", 20, newGameFontColor);
            gui.Label(802, 110, 150, 40, "Wickets", 20, newGameFontColor);


        }
        else
        {
            if (selectBowler)
            {
                ArrayList bowlers = new ArrayList();

                if (Player_Available == null)
                {
                    Player_Available = new ArrayList();
                }


                for (int i = 0; i < OpponentTeam.Count; i++)
                {

                    if (OpponentTeam[i].isBowlerAvailable && OpponentTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        Player_Available.Add(OpponentTeam[i]);
                    }

                    if (OpponentTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        bowlers.Add(OpponentTeam[i]);
                    }
                }

                // Same packing as above, but a random available bowler is picked for the computer.
                BowlerIndex = bowlers.IndexOf(Player_Available[Random.Range(0, Player_Available.Count)]);
                Bowler_Selected_plate_y = y + BowlerIndex * 37;
                BowlerIndex = ((Player_Details)bowlers[BowlerIndex]).PlayerId;
                BowlerScript.SharedInstance.SetBowlerDetailsObject();
                Player_Available.Clear();
                Player_Available = null;
                // Moves to play automatically after 4 seconds, matching what the Next button does.
                setGameStateAfter(GAME_STATE.INGAME, 4.0f);

                selectBowler = false;
            }

            if (Screen.width == 2048)
                gui.DrawTexture(18, 50, 102, 70, IMAGE_TYPE.INDIA_XI + opponentTeamIndex);
            else
                gui.DrawTexture(18, 50, 102, 70, IMAGE_TYPE.INDIA_XI + opponentTeamIndex);
            gui.Label(120, 70, 200, 40, "" + TempTeamName[opponentTeamIndex], 28, Color.white, TextAnchor.MiddleCenter);


            for (int i = 0, j = 0; i < OpponentTeam.Count; i++)
            {

                gui.DrawTexture(30, y - 6 + j * 37, 904, 35, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_OUTER_STRIP);

                gui.DrawTexture(32, y - 6 + j * 37, 895, 35, IMAGE_TYPE.FHC_TEX_PLAYER_DETAILS_INNER_STRIP);

                if (OpponentTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
                {


                    gui.Label(48, y - 5 + j * 37, 300, 45, "" + OpponentTeam[i].Name, 20, Color.white);
                    gui.Label(508, y - 5 + j * 37, 300, 45, "" + OpponentTeam[i].OverCount, 20, Color.white);
                    gui.Label(622, y - 5 + j * 37, 300, 45, "" + OpponentTeam[i].Maidens, 20, Color.white);
                    gui.Label(725, y - 5 + j * 37, 300, 45, "" + OpponentTeam[i].BowlerRuns, 20, Color.white);
                    gui.Label(830, y - 5 + j * 37, 300, 45, "" + OpponentTeam[i].Wickets, 20, Color.white);

                    if (!(OpponentTeam[i].isBowlerAvailable) || OpponentTeam[i].BowlerBowlingType == BOWLER_TYPE.NONE)
                    {
                        gui.Label(328, y - 5 + j * 37, 195, 60, "NOT AVAILABLE", 20, Color.white);
                    }
                    j++;
                }
            }

            gui.Label(265, Bowler_Selected_plate_y - 5 - 4, 150, 40, "Selected", 20, Color.white, TextAnchor.MiddleCenter);
            gui.Label(490, 110, 150, 40, "Overs", 20, newGameFontColor);
            gui.Label(595, 110, 150, 40, "Maidens", 20, newGameFontColor);
            gui.Label(710, 110, 150, 40, "Runs", 20, newGameFontColor);
            gui.Label(802, 110, 150, 40, "Wickets", 20, newGameFontColor);
        }
		if (gui.Button (860, 572, 100, 65, string.Empty, GUIStyle.none) || gui.Button (905, 590, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE, false))
		{
			selectBowler = true;
	
            // Only when the player bowls, because the computer's pick already made this call. A
            // row click may have made it too, and this repeats it with the final BowlerIndex.
            if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0)
            {
                BowlerScript.SharedInstance.SetBowlerDetailsObject();
            }
			
            stopAllCoroutine = false;
            StopAllCoroutines();
            
            // Unlike the batsman screens, the game state is set here before the in-game state.
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);

            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);

		}
	}

}
