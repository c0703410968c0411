/*
 * These GameManager methods draw the pause menu, the match scoreboard and the store with an
 * immediate-mode gui helper. Each method redraws its whole screen and polls its buttons in the
 * same pass, so it runs repeatedly while its game state is current, and a button press takes
 * effect by calling GameStates.SetCurrent_State_TO. The pause menu is the hub: it opens the
 * scoreboard, the store on its coins tab, and other screens, and it resumes play. The methods
 * share fields: team indexes, the cached scoreboard arrays, the three store tab flags and the four
 * store popup flags. The gui.isBackKeyPressed flag is reset by whichever screen handles it, so one
 * back press acts only once.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Firebase.Messaging;
using Firebase;

public partial class GameManager : MonoBehaviour
{

    /// <summary>
    /// Pauses the menu.
    /// </summary>
    void PauseMenu()
    {

        // The time scale is set to zero on every pass while paused, and only the resume branch
        // below sets it back to 1.
        setTimeScale(0);


        // Sound is paused on every pass too, so sound started elsewhere is stopped again while
        // this menu is shown.
        MySound.SharedInstance.PauseSound();

        // Texture Diplay
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
        // The header and footer strips are drawn over the full-screen background, because later
        // draws appear on top.
        gui.DrawTexture(0, 0, 960, 61, IMAGE_TYPE.FHC_MM_HEADER_BG);
        gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);

        // This second header strip is the band behind the team names, logos and "Vs" in the match
        // banner.
        gui.DrawTexture(138, 83, 671, 63, IMAGE_TYPE.FHC_MM_HEADER_BG);
        gui.DrawTexture(135, 145, 673, 445, IMAGE_TYPE.FHC_TEX_SETTINGS_BG);

        gui.Label(419, 169, 300, 300, "PAUSED", 30, Color.white);
        gui.DrawTexture(418,212,120,4, IMAGE_TYPE.FHC_TEX_PAUSE_BG_LINE);
        // GetTeamDetails has an empty body, so TempTeamName must already be filled when this menu
        // is first shown.
        GetTeamDetails();
        gui.Label(265, 92, 250, 45, "" + TempTeamName[playerTeamIndex], 20, Color.white, TextAnchor.MiddleCenter);
        // The logo is picked by enum arithmetic, so team logos must be consecutive IMAGE_TYPE
        // values in team-index order. For example, playerTeamIndex 2 draws the value two past the
        // first logo.
        gui.DrawTexture(230, 82, 100, 63, IMAGE_TYPE.FHC_TEX_POPUP_CHOOSE_TEAM_CSKlogo_attack + playerTeamIndex);
        gui.Label(465, 90, 99, 68, "Vs", 35, Color.white);
        gui.Label(455, 103, 250, 25, "" + TempTeamName[opponentTeamIndex], 20, Color.white, TextAnchor.MiddleCenter);
        // The opponent logo uses the same enum offset as the player logo, with opponentTeamIndex.
        gui.DrawTexture(640, 82, 100, 63, IMAGE_TYPE.FHC_TEX_POPUP_CHOOSE_TEAM_CSKlogo_attack + opponentTeamIndex);


        //SETTINGS OPTION
        if (gui.Button(0, 0, 193, 58, IMAGE_TYPE.FHC_BTN_MM_SETTINGS_NORMAL, IMAGE_TYPE.FHC_BTN_MM_SETTINGS_ACTIVE, false))
        {
            // The settings button sits in the top-left corner and only switches state. It does not
            // restore the time scale or the sound.
            GameStates.SetCurrent_State_TO(GAME_STATE.SETTINGS);
            FlurryManager.SharedInstance.LogEvent("PAUSE_SETTINGS");
        }
        // An invisible 94 by 78 button surrounds the 65 by 66 close icon to widen the tap area.
        // Because of the || short-circuit, the icon button is not evaluated on a pass where the
        // invisible one reports a tap.
        if (gui.Button(759, 108, 94, 78, "", GUIStyle.none) || gui.Button(775, 114, 65, 66, IMAGE_TYPE.FHC_BTN_SETTINGS_CLOSE_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_CLOSE_ACTIVE, false))
        {
            // Resuming stops any running TapControl coroutines and clears checkTap before play
            // continues. The scoreboard and main-menu paths also do this, but the settings,
            // leaderboard, achievements, help and store paths do not.
            TapControl.SharedInstance.StopAllCoroutines ();
            TapControl.SharedInstance.checkTap = false;
            setTimeScale(1);
            // Sound is resumed only when the soundON preference is exactly 1. A missing key reads
            // as 0, which leaves sound paused.
            if (PlayerPrefs.GetInt("soundON") == 1)
            {
                MySound.SharedInstance.ResumeSound();
            }
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
            // The crowd track is started on the in-game controller's transform and set to half
            // volume each time play resumes from this menu.
            MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, InGamecontroller.SharedInstance.transform, true);
            MySound.setVolume(0.5f);
            // The leaderboard scroll offset is reset to the top, so a later visit starts
            // unscrolled.
            scrollPosition_leaderboard = new Vector2(0, 0);
            FlurryManager.SharedInstance.LogEvent("PAUSE_RESUME");

        }
        // SCORE BORAD OPTION
        if (gui.Button(210, 236, 261, 83, IMAGE_TYPE.FHC_BTN_COMMON_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_ACTIVE, false))
        {
            // TapControl is shut down before the scoreboard opens, just as it is on resume.
            TapControl.SharedInstance.StopAllCoroutines ();
            TapControl.SharedInstance.checkTap = false;
            GameStates.SetCurrent_State_TO(GAME_STATE.SCORE_BOARD);
            FlurryManager.SharedInstance.LogEvent("PAUSE_SCOREBOARD");
        }
        gui.Label(190, 254, 300, 50, "SCOREBOARD", 28, Color.white, TextAnchor.MiddleCenter);

        // LEADER BOARD OPTION
        if (gui.Button(210, 327, 261, 83, IMAGE_TYPE.FHC_BTN_COMMON_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_ACTIVE, false))
        {
            // The leaderboard button only leads to the coming-soon state. It logs its own
            // analytics event.
            GameStates.SetCurrent_State_TO(GAME_STATE.FHC_COMMINGSOON);
           FlurryManager.SharedInstance.LogEvent("PAUSE_LEADERBOARD");
        }

		gui.Label(190, 344, 300, 50, "LEADERBOARD", 28, Color.white, TextAnchor.MiddleCenter);
            

        // ACHIEVEMENTS BOARD OPTION
        if (gui.Button(210, 414, 261, 83, IMAGE_TYPE.FHC_BTN_COMMON_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_ACTIVE, false))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.ACHIEVEMENTS);
            FlurryManager.SharedInstance.LogEvent("PAUSE_ACHIEVEMENTS");
        }
        
        gui.Label(190, 432, 300, 50, "ACHIEVEMENTS", 28, Color.white, TextAnchor.MiddleCenter);

        //TUTORIAL OPTION
        if (gui.Button(502, 235, 261, 83, IMAGE_TYPE.FHC_BTN_COMMON_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_ACTIVE, false))
        {
           // Help_batting_Tab is set alongside the state change, so the help screen opens on its
           // batting tab.
           GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
			Help_batting_Tab = true;
           FlurryManager.SharedInstance.LogEvent("PAUSE_TUTORIAL");
        }
        gui.Label(482, 254, 300, 50, "HELP", 28, Color.white, TextAnchor.MiddleCenter);

        if (gui.Button(502, 326, 261, 83, IMAGE_TYPE.FHC_BTN_COMMON_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_ACTIVE, false))
        {
			// Exactly one store tab flag is made true. Setting coins here means the store, reached
			// from pause, always opens on the coins tab.
			Store_Batting_Tab = false;
			Store_Bowling_Tab = false;
			Store_Buy_Coins_Tab = true;
            GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
            FlurryManager.SharedInstance.LogEvent("PAUSE_STORE");
        }
        gui.Label(482, 344, 300, 50, "STORE", 28, Color.white, TextAnchor.MiddleCenter);




        // MAIN MENU OPTION
        if (gui.Button(502, 413, 261, 83, IMAGE_TYPE.FHC_BTN_COMMON_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_ACTIVE, false) || gui.isBackKeyPressed)
        {
			// The back key triggers the same path as the main-menu button. Clearing
			// isBackKeyPressed here keeps one press from being handled again on the next pass.
			TapControl.SharedInstance.StopAllCoroutines ();
			TapControl.SharedInstance.checkTap = false;
            gui.isBackKeyPressed = false;
            // The state goes to PAUSE_TO_MAIN_MENU rather than straight to a main menu state, and
            // the time scale stays at zero here.
            GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_TO_MAIN_MENU);
            FlurryManager.SharedInstance.LogEvent("PAUSE_MAIN_MENU");
        }
        gui.Label(482, 432, 300, 50, "MAIN MENU", 28, Color.white, TextAnchor.MiddleCenter);





    }




    /// <summary>
    /// Scores the board.
    /// </summary>
    void ScoreBoard()
    {
        // The batting and bowling line-ups are copied into 11-slot arrays only while the caches
        // are null. The screen therefore shows one snapshot taken on entry, and the back button
        // clears it. CopyTo throws if a source team has more than 11 entries.
        if (TempBattingTeam == null)
        {
            TempBattingTeam = new Player_Details[11];
            // isPlayerBatting picks the source: while the player bats, PlayerTeam fills the
            // batting cache and OpponentTeam fills the bowling cache.
            if (InGamecontroller.SharedInstance.isPlayerBatting)
            {
                PlayerTeam.CopyTo(TempBattingTeam);
            }
            else
            {
                OpponentTeam.CopyTo(TempBattingTeam);
            }
        }

        // The bowling cache uses the inverted condition, so the two caches always come from
        // different teams when both are built in the same pass.
        if (TempBowlingTeam == null)
        {
            TempBowlingTeam = new Player_Details[11];
            if (!InGamecontroller.SharedInstance.isPlayerBatting)
            {
                PlayerTeam.CopyTo(TempBowlingTeam);
            }
            else
            {
                OpponentTeam.CopyTo(TempBowlingTeam);
            }
        }

        // These are worked out on every pass from isPlayerBatting, unlike the cached arrays, so
        // the logo and team name follow the live batting side.
        int battingTeamIndex = 0, bowlingTeamIndex = 0;
        if (InGamecontroller.SharedInstance.isPlayerBatting)
        {
            battingTeamIndex = playerTeamIndex;
            bowlingTeamIndex = opponentTeamIndex;
        }
        else
        {
            battingTeamIndex = opponentTeamIndex;
            bowlingTeamIndex = playerTeamIndex;
        }
        //Display Texture

        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
        gui.DrawTexture(62, 20, 840, 545, IMAGE_TYPE.FHC_TEX_SCOREBOARD_NEW_BG);

        gui.DrawTexture(700, 532, 198, 33, IMAGE_TYPE.FHC_TEX_SCOREBOARD_NEW_RUNS_STRIP);


        // battingScoreBoard picks which card is shown. The button at the bottom right flips it,
        // and it is not reset on leaving, so the scoreboard reopens on the card last viewed.
        if (battingScoreBoard)
        {
            gui.DrawTexture(83, 27, 62, 40, IMAGE_TYPE.FHC_TEX_POPUP_CHOOSE_TEAM_CSKlogo_attack + battingTeamIndex);
            gui.Label(155, 30, 200, 32, "" + TEAMS[battingTeamIndex], 18, Color.white, TextAnchor.MiddleLeft);
            gui.DrawTexture(710, 85, 28, 28, IMAGE_TYPE.FHC_TEX_SCOREBOARD_NEW_R_TEXT);
            gui.DrawTexture(800, 85, 28, 28, IMAGE_TYPE.FHC_TEX_SCOREBOARD_NEW_B_TEXT);
            // All 11 slots are read, so each team array is expected to hold 11 players. Rows are
            // 37 pixels apart from y - 20. For example, row 3 is drawn at y + 91.
            for (int i = 0; i < 11; i++)
            {
                // The empty-string concatenation turns each field into text for the label.
                gui.Label(100, y - 20 + (i * 37), 246, 43, "" + TempBattingTeam[i].Name, 20, Color.white);
                gui.Label(462, y - 20 + (i * 37), 221, 43, "" + TempBattingTeam[i].outStatus, 20, Color.white);
                gui.Label(720, y - 20 + (i * 37), 221, 43, "" + TempBattingTeam[i].BatsmanRuns, 20, Color.white);
                gui.Label(805, y - 20 + (i * 37), 221, 43, "" + TempBattingTeam[i].BallsPlayed, 20, Color.white);
            }
            // This button label shows the other card's name, and pressing it switches to the
            // bowling card.
            if (gui.Button(843, 584, 111, 47, IMAGE_TYPE.FHC_BTN_SCOREBOARD_BOWLING_NORMAL, IMAGE_TYPE.FHC_BTN_SCOREBOARD_BOWLING_ACTIVE, false))
            {
                battingScoreBoard = false;
            }
        }
        else
        {
            gui.DrawTexture(83, 27, 62, 40, IMAGE_TYPE.FHC_TEX_POPUP_CHOOSE_TEAM_CSKlogo_attack + bowlingTeamIndex);
            gui.Label(155, 30, 200, 32, "" + TEAMS[bowlingTeamIndex], 18, Color.white, TextAnchor.MiddleLeft);
            gui.DrawTexture(530, 85, 28, 28, IMAGE_TYPE.FHC_TEX_SCOREBOARD_NEW_O_TEXT);
            gui.DrawTexture(614, 85, 28, 28, IMAGE_TYPE.FHC_TEX_SCOREBOARD_NEW_R_TEXT);
            gui.DrawTexture(712, 85, 28, 28, IMAGE_TYPE.FHC_TEX_SCOREBOARD_NEW_M_TEXT);
            gui.DrawTexture(803, 85, 28, 28, IMAGE_TYPE.FHC_TEX_SCOREBOARD_NEW_W_TEXT);
            // Bowling rows start at y - 32 + 9, which is y - 23, three pixels above the batting
            // rows. For example, row 2 is at y + 51 against y + 54 on the batting card.
            for (int i = 0; i < 11; i++)
            {
        		gui.Label(100, y - 32 + (i * 37) + 9, 246, 43, "" + TempBowlingTeam[i].Name, 20, Color.white);
                // Overs are shown in overs.balls form by adding a tenth per legal ball. For
                // example, OverCount 3 and goodBallsThrown 4 give 3.4.
                gui.Label(535, y - 32 + (i * 37) + 9, 121, 43, "" + (TempBowlingTeam[i].OverCount + (TempBowlingTeam[i].goodBallsThrown * 0.1f)), 20, Color.white);
                gui.Label(624, y - 32 + (i * 37) + 9, 121, 43, "" + TempBowlingTeam[i].BowlerRuns, 20, Color.white);
                gui.Label(718, y - 32 + (i * 37) + 9, 121, 43, "" + TempBowlingTeam[i].Maidens, 20, Color.white);
                gui.Label(810, y - 32 + (i * 37) + 9, 121, 43, "" + TempBowlingTeam[i].Wickets, 20, Color.white);
            }

            if (gui.Button(843, 584, 111, 47, IMAGE_TYPE.FHC_BTN_SCOREBOARD_BATTING_NORMAL, IMAGE_TYPE.FHC_BTN_SCOREBOARD_BATTING_ACTIVE, false))
            {
                battingScoreBoard = true;
            }
        }

        // Back has three triggers: a large invisible corner button, the visible back icon, and the
        // device back key. Any of them clears both caches, so the next visit takes a fresh
        // snapshot, and returns to the pause menu.
        if (gui.Button(0, 572, 100, 65, "", GUIStyle.none) || gui.Button(14, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_BACK_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_BACK_ACTIVE, false) || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            TempBattingTeam = null;
            TempBowlingTeam = null;
            GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
        }

        // extra
        gui.DrawTexture(80, 538, 90, 18, IMAGE_TYPE.FHC_TEX_SCOREBOARD_NEW_EXTRA_TEXT);
        // Match-wide totals are read live from the in-game controller on every pass, not from the
        // cached arrays.
        gui.Label(180, 528, 100, 40, " " + InGamecontroller.SharedInstance.TotalGameExtras, 28, Color.white);

        //overs
        gui.DrawTexture(485, 538, 90, 18, IMAGE_TYPE.FHC_TEX_SCOREBOARD_NEW_OVERS_TEXT);
        // The footer reads completed overs, then legal balls in the current over, then the total
        // in parentheses. For example, 4, 2 and 10 give " 4.2(10)".
        gui.Label(585, 528, 400, 100, " " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt
                         + "(" + InGamecontroller.SharedInstance.TotalOversToPlay + ")", 28, Color.white);

        //score
        gui.Label(760, 528, 400, 100, " " + InGamecontroller.SharedInstance.CurrentMatchRuns + "/" + InGamecontroller.SharedInstance.WicketCount, 28, Color.white);




    }


    /// <summary>
    /// Gets the team details.
    /// </summary>
    void GetTeamDetails()
    {
    }



    /// <summary>
    /// Store this instance.
    /// </summary>
    void store()
    {
        // The store draws all three tabs unhighlighted first. The active tab's branch then redraws
        // its own tab with the highlighted background, with labels drawn again on top.
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
        gui.DrawTexture(0, 0, 960, 41, IMAGE_TYPE.FHC_MM_HEADER_BG);
        gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		gui.DrawTexture(58, 100, 842, 72, IMAGE_TYPE.FHC_TEX_TOURNAMENT_SELECT_TEAM_BG_HEAD);
		gui.Label(416, 112, 174, 50, "STORE", 36, Color.white, TextAnchor.MiddleCenter);
		gui.DrawTexture(58, 170, 842, 424, IMAGE_TYPE.FHC_TEX_TOURNAMENT_SELECT_TEAM_BG);

        gui.DrawTexture(790, 0, 172, 38, IMAGE_TYPE.FHC_TEX_MM_COINS_LEVEL_BG);
        gui.DrawTexture(798, 12, 27, 20, IMAGE_TYPE.FHC_TEX_MM_COINS_ICONS);
        
        // The coin balance is read from PlayerPrefs on every pass, so a purchase that changes
        // TotalCoinsEarned shows up on the next pass.
        gui.Label(833, 5, 55, 25, "" + PlayerPrefs.GetInt("TotalCoinsEarned"), 20, newGameFontColor);

        gui.DrawTexture(75, 185, 223, 60, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_3_BG);
        gui.DrawTexture(317, 185, 223, 60, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_3_BG);
        gui.DrawTexture(559, 185, 223, 60, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_3_BG);

        gui.Label(118, 200, 125, 30, "BATTING", 24, Color.white, TextAnchor.MiddleCenter);
        gui.Label(366, 200, 125, 30, "BOWLING", 24, Color.white, TextAnchor.MiddleCenter);
        gui.Label(608, 200, 125, 30, "COINS", 24, Color.white, TextAnchor.MiddleCenter);

        // The tab flags are checked in order: batting, then bowling, and the coins branch runs
        // whenever neither of the first two is true.
        if (Store_Batting_Tab)
        {
			gui.DrawTexture(75, 185, 223, 60, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_2_BG);
            gui.DrawTexture(317, 185, 223, 60, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_3_BG);
            gui.DrawTexture(559, 185, 223, 60, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_3_BG);

			gui.Label(118, 200, 125, 30, "BATTING", 24, Color.white, TextAnchor.MiddleCenter);
			gui.Label(366, 200, 125, 30, "BOWLING", 24, Color.white, TextAnchor.MiddleCenter);
			gui.Label(608, 200, 125, 30, "COINS", 24, Color.white, TextAnchor.MiddleCenter);

            // The tab's detail content is drawn before the purchase rows, so the rows and lock
            // overlays appear above it.
            StoreBatting_Details();

			// Invisible buttons over the other two tabs switch tabs by making exactly one flag
			// true.
			if (gui.Button(317, 185,223 , 60, "", GUIStyle.none))
            {
                Store_Batting_Tab = false;
                Store_Bowling_Tab = true;
                Store_Buy_Coins_Tab = false;
            }
			if (gui.Button(559, 185,223 , 60, "", GUIStyle.none))
			{
				Store_Batting_Tab = false;
				Store_Bowling_Tab = false;
				Store_Buy_Coins_Tab = true;
			}
			// The batting tab lists products 0 to 3, with each row 65 pixels below the last,
			// starting at y 250.
			for (int i=0; i < 4; i++)
			{
				gui.DrawTexture(82, 250 + i*65, 772, 3, IMAGE_TYPE.FHC_TEX_SCOREBOARD_HORIZONTAL_LINE);
				// Purchase buttons react only while no store popup flag is set, so a confirmation
				// or result popup blocks taps on the rows behind it.
				if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins && gui.Button(722, 254 + i*65, 151, 56, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_SELECTED, false)){
					// A product is bought only when its PlayerPrefs key reads 0, meaning not
					// owned. PuchaseByCoins is set before PurchasePowerUp so that the purchase is
					// charged in coins.
					if (PlayerPrefs.GetInt(""+StoreProducts[i]) == 0){
						PuchaseByCoins = true;
						PurchasePowerUp(i);
					}
				}
				gui.DrawTexture(740, 275 + i*65, 27, 20, IMAGE_TYPE.FHC_TEX_MM_COINS_ICONS);
				gui.Label(710, 245 + i*65,200, 75, ""+StoreCoinsBuyValue[i], 32, Color.white, TextAnchor.MiddleCenter);
				// An owned product, one whose key reads 1, gets the lock overlay drawn over its
				// row.
				if (PlayerPrefs.GetInt(StoreProducts[i]) == 1){
					gui.DrawTexture(644, 213 + i*65, 151, 56, IMAGE_TYPE.TEX_STORE_LOCK);
				}
			}

        }
        else if (Store_Bowling_Tab)
        {
            if (gui.Button(75, 185, 223, 60, "", GUIStyle.none))
            {
                Store_Batting_Tab = true;
                Store_Bowling_Tab = false;
                Store_Buy_Coins_Tab = false;
            }
            if (gui.Button(559, 185, 223, 60, "", GUIStyle.none))
            {
                Store_Batting_Tab = false;
                Store_Bowling_Tab = false;
                Store_Buy_Coins_Tab = true;
            }
            gui.DrawTexture(75, 185, 223, 60, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_3_BG);
            gui.DrawTexture(317, 185, 223, 60, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_2_BG);
            gui.DrawTexture(559, 185, 223, 60, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_3_BG);

			gui.Label(118, 200, 125, 30, "BATTING", 24, Color.white, TextAnchor.MiddleCenter);
			gui.Label(366, 200, 125, 30, "BOWLING", 24, Color.white, TextAnchor.MiddleCenter);
			gui.Label(608, 200, 125, 30, "COINS", 24, Color.white, TextAnchor.MiddleCenter);

            StoreBowling_Details();
			// The bowling tab lists products 4 to 6 with offsets chosen so they land where the
			// batting rows do. For example, i = 4 gives -10 + 260 = 250, the same y as batting row
			// 0.
			for (int i=4; i < 7; i++)
			{
				gui.DrawTexture(82, -10 + i*65, 772, 3, IMAGE_TYPE.FHC_TEX_SCOREBOARD_HORIZONTAL_LINE);
				// The bowling rows use the same popup gating and ownership check as the batting
				// rows, but with the shifted product indexes.
				if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins && gui.Button(722, -5 + i*65, 151, 56, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_SELECTED, false)){
					if (PlayerPrefs.GetInt(""+StoreProducts[i]) == 0){
						PuchaseByCoins = true;
						PurchasePowerUp(i);
					}
				}
				gui.DrawTexture(740, 15 + i*65, 27, 20, IMAGE_TYPE.FHC_TEX_MM_COINS_ICONS);
				gui.Label(710, -12 + i*65,200, 75, ""+StoreCoinsBuyValue[i], 32, Color.white, TextAnchor.MiddleCenter);
				if (PlayerPrefs.GetInt(StoreProducts[i]) == 1){
					gui.DrawTexture(644, -47 + i*65, 151, 56, IMAGE_TYPE.TEX_STORE_LOCK);
				}
			}
        }
        else
        {
            if (gui.Button(75, 185, 223, 60, "", GUIStyle.none))
            {
                Store_Batting_Tab = true;
                Store_Bowling_Tab = false;
                Store_Buy_Coins_Tab = false;
            }
            if (gui.Button(317, 185, 223, 60, "", GUIStyle.none))
            {
                Store_Batting_Tab = false;
                Store_Bowling_Tab = true;
                Store_Buy_Coins_Tab = false;
            }
            gui.DrawTexture(75, 185, 223, 60, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_3_BG);
            gui.DrawTexture(317, 185, 223, 60, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_3_BG);
            gui.DrawTexture(559, 185, 223, 60, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_2_BG);

			gui.Label(118, 200, 125, 30, "BATTING", 24, Color.white, TextAnchor.MiddleCenter);
			gui.Label(366, 200, 125, 30, "BOWLING", 24, Color.white, TextAnchor.MiddleCenter);
			gui.Label(608, 200, 125, 30, "COINS", 24, Color.white, TextAnchor.MiddleCenter);

            // The coins tab shows four packs. Their buttons are placed 66 pixels apart, at y 252,
            // 318, 384 and 450, and each sets a pack index from 0 to 3 into IN_App_Ids.
            StoreCoins_Details();

			for (int i=0; i < 4; i++)
			{
				gui.DrawTexture(82, 250 + i*65, 772, 3, IMAGE_TYPE.FHC_TEX_SCOREBOARD_HORIZONTAL_LINE);
			}
			if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins && gui.Button(725, 252, 150, 61, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_SELECTED, false)){
				// When the device reports no connection and the network popup is not already
				// raised, the tap only raises that popup. While isNetworkCheck is already true,
				// the tap goes on to the purchase call.
				if (Application.internetReachability == NetworkReachability.NotReachable && !isNetworkCheck)
				{
					isNetworkCheck = true;
				}
				else
				{
					// The pack index is stored in a field before the purchase starts, so that
					// other methods can read which pack was chosen.
					InApp_CoinsPack_Index = 0;
					store_popup = false;
					if (InApp_CoinsPack_Index == -1)
					{
						Store.SharedInstance.UnLock (currentSelectedStore);
					}
					else
					{
						// The platform purchase is requested with the product id for the chosen
						// pack.
						InAppIntegration.SharedInstance.PurchaseInAppProduct (IN_App_Ids [InApp_CoinsPack_Index]);
					}
				}
			}
			if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins && gui.Button(725, 318, 150, 61, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_SELECTED, false)){
				if (Application.internetReachability == NetworkReachability.NotReachable && !isNetworkCheck)
				{
					isNetworkCheck = true;
				}
				else
				{
					// The second pack uses index 1. The rest of this block matches the first
					// pack's flow.
					InApp_CoinsPack_Index = 1;
					store_popup = false;
					if (InApp_CoinsPack_Index == -1)
					{
						Store.SharedInstance.UnLock (currentSelectedStore);
					}
					else
					{
						InAppIntegration.SharedInstance.PurchaseInAppProduct (IN_App_Ids [InApp_CoinsPack_Index]);
					}
				}
			}
			if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins && gui.Button(725, 384, 150, 61, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_SELECTED, false)){
				if (Application.internetReachability == NetworkReachability.NotReachable && !isNetworkCheck)
				{
					isNetworkCheck = true;
				}
				else
				{
					// The third pack uses index 2, with the same network gate.
					InApp_CoinsPack_Index = 2;
					store_popup = false;
					if (InApp_CoinsPack_Index == -1)
					{
						Store.SharedInstance.UnLock (currentSelectedStore);
					}
					else
					{
						InAppIntegration.SharedInstance.PurchaseInAppProduct (IN_App_Ids [InApp_CoinsPack_Index]);
					}
				}
			}
			if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins && gui.Button(725, 450, 150, 61, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_SELECTED, false)){
				if (Application.internetReachability == NetworkReachability.NotReachable && !isNetworkCheck)
				{
					isNetworkCheck = true;
				}
				else
				{
					// The fourth pack uses index 3, with the same network gate.
					InApp_CoinsPack_Index = 3;
					store_popup = false;
					if (InApp_CoinsPack_Index == -1)
					{
						Store.SharedInstance.UnLock (currentSelectedStore);
					}
					else
					{
						InAppIntegration.SharedInstance.PurchaseInAppProduct (IN_App_Ids [InApp_CoinsPack_Index]);
					}
				}
			}
			for (int i=0; i < 4; i++)
			{
				gui.DrawTexture(82, 250 + i*65, 772, 3, IMAGE_TYPE.FHC_TEX_SCOREBOARD_HORIZONTAL_LINE);

				gui.Label(760, 258 + i*65,84, 54, "BUY", 32, Color.white, TextAnchor.MiddleCenter);

			}
        }

        // The popup blocks run in a fixed order and each clears the other three flags. If several
        // flags are set together, the confirmation wins, then success, then insufficient coins,
        // then not successful, and only one popup is drawn.
        if (store_popup)
        {
            store_popup_success = false;
            store_popup_Not_Succesfull =  false;
            store_popup_insufficient_coins = false;
            PopUp_Confirmation();
        }

        if (store_popup_success)
        {
            store_popup =  false;
            store_popup_Not_Succesfull = false;
            store_popup_insufficient_coins = false;
            PopUP_Success();
        }

        if (store_popup_insufficient_coins)
        {
            store_popup =  false;
            store_popup_success = false;
            store_popup_Not_Succesfull = false;
            PopUp_Insufficient_Coins();
        }

        if (store_popup_Not_Succesfull)
        {
            store_popup =  false;
            store_popup_success = false;
            store_popup_insufficient_coins = false;
            PopUP_Not_SuccessFull();
        }

        // The network popup is separate from the four purchase popups and can be shown alongside
        // any of them.
        if (isNetworkCheck)
        {
            NetworkPopUp();
        }

        // Leaving the store is possible only while no purchase popup is open. The network popup
        // does not block it.
        if (!store_popup && !store_popup_success && !store_popup_Not_Succesfull && !store_popup_insufficient_coins)
        {
            if (gui.Button(0, 572, 100, 65, "", GUIStyle.none) || gui.Button(14, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_BACK_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_BACK_ACTIVE, false) || gui.isBackKeyPressed)
            {
                // The store returns to whatever state was current before it, unlike the
                // scoreboard, which always goes back to the pause menu.
                GameStates.SetCurrent_State_TO(GameStates.previousState);
                gui.isBackKeyPressed = false;
            }
        }
    }
}
