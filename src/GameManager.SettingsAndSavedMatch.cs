/*
 * Runs the GameManager's settings screen, its per-frame slide step, the end-of-match coin, run and
 * level tallies, and the saving and resuming of a match, all kept in PlayerPrefs. settings() is an
 * immediate-mode panel: its arrow buttons cycle four two-value counters, and only its close button
 * writes them out and hands control back. SaveData writes each player as one dash-joined string
 * under DataPrefix keys. GetData reads those keys back, rebuilds both teams through GetTeamInfo,
 * overwrites their stats from the strings and loads the game scene. GameDataSave_Popup is the
 * prompt that leads into GetData or on to team selection.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameManager : MonoBehaviour
{
    private void selectFromPart1(ArrayList Group)
    {
        
        // UnityEngine.Random.Range with int arguments returns 0 to 99, so rolls 0 through 50 (51
        // of 100 values) store slot 0 and the rest store slot 1.
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 0);
        }
        else
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 1);
        }

    }

    /// <summary>
    /// Same draw as selectFromPart1 but for slots 2 or 3, written to the same SemiFinalTeamIndex
    /// key, so whichever of the two runs last decides the stored value.
    /// </summary>
    private void selectFromPart2(ArrayList Group)
    {
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 2);
        }
        else
        {
            PlayerPrefs.SetInt("SemiFinalTeamIndex", 3);
        }
    }

    /// <summary>
    /// Stores final slot 0 or 1 under FinalTeamIndex, using the same 51-in-100 split for the first
    /// value as the semi-final pickers.
    /// </summary>
    private void SelectFromFinalPart1()
    {
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 0);
        }
        else
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 1);
        }
    }

    /// <summary>
    /// Counterpart of SelectFromFinalPart1 for slots 2 or 3; it shares the FinalTeamIndex key with
    /// it.
    /// </summary>
    private void selectFromFinalPart2()
    {
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 2);
        }
        else
        {
            PlayerPrefs.SetInt("FinalTeamIndex", 3);
        }
    }

    /// <summary>
    /// Adds the award to the running total and saves that total at once. The in-game controller,
    /// when one exists, is given only this award, not the total; e.g. a total of 900 and an award
    /// of 50 saves 950 and shows 50.
    /// </summary>
    public void updateTotalcoinsEarned(int coinsEarned)
    {
        TotalCoinsEarned += coinsEarned;
        PlayerPrefs.SetInt("TotalCoinsEarned", TotalCoinsEarned);
        if (InGamecontroller.SharedInstance != null)
        {
            InGamecontroller.SharedInstance.CurrentCoinsEarned = coinsEarned;
        }
    }

    #region PauseMenu
    /// <summary>
    /// Parks setX at -724 and sets moveOut to -1, the value Update treats as idle, so nothing
    /// slides until moveOut becomes 1 or 0.
    /// </summary>
    public void setSettingParameters()
    {
        setX = -724;
        moveOut = -1;
    }

    /// <summary>
    /// Steps setX by 100 each frame. With moveOut 1 it climbs from -724 through -624 … -24, then 76
    /// is clamped to 0 on the eighth frame, and moveOut stays 1. With moveOut 0 it falls back,
    /// clamps at -724 and resets moveOut to -1 so the slide stops.
    /// </summary>
    void Update()
    {
        if (moveOut == 1)
        {
            setX += 100;
            if (setX >= 0)
            {
                setX = 0;
            }
        }
        else if (moveOut == 0)
        {
            setX -= 100;
            if (setX <= -724)
            {
                setX = -724;
                moveOut = -1;
            }
        }
        // Called every frame, whatever the slide state.
        CheckTimeDuration();
    }

    
    /// <summary>
    /// Drawn on every GUI pass; each gui.Button returns true only on the pass it is clicked. The
    /// arrows change only the in-memory counters, and nothing is stored until the close button is
    /// pressed.
    /// </summary>
    public void settings()
    {
        gui.isBackKeyPressed = false;

        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
        gui.DrawTexture(404, 38, 198, 162, IMAGE_TYPE.FHC_TEX_MM_GAMENAME);
        gui.DrawTexture(132, 190, 692, 460, IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
        gui.Label(400, 217, 160, 40, "SETTINGS", _fontSize: 30, _col: Color.white, _textAnchor: TextAnchor.MiddleCenter);
        gui.DrawTexture(385, 257, 183, 7, IMAGE_TYPE.FHC_TEX_SETTINGS_TITLE_LINE);
        //-----------------------CAMERA SETTINGS-------------------------------

        gui.Label(161, 285, 196, 40, "Camera View", _fontSize: 18, _col: Color.white, _textAnchor: TextAnchor.MiddleCenter);
        gui.DrawTexture(198, 316, 222, 50, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_1_BG);
        if (gui.Button(165, 327, 25, 32, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_LEFT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_LEFT_ACTIVE))
        {
            // The two arrows wrap the counter within 0 and 1, so pressing left at 0 gives 1.
            cameraCount--;
            if (cameraCount < 0)
            {
                cameraCount = 1;
            }
            // Back view follows the counter directly: 1 turns it on and 0 turns it off.
            isBackview = cameraCount == 0 ? false : true;
                
        }
        if (gui.Button(430, 327, 25, 32, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_RIGHT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_RIGHT_ACTIVE))
        {
            cameraCount++;
            if (cameraCount > 1)
            {
                cameraCount = 0;
            }
            isBackview = cameraCount == 0 ? false : true;
        }

        gui.BeginGroup(225, 331, 162, 21, "");
        // The sprite is 324 wide with two 162-wide frames, and the group clips to one frame. An
        // offset of -162 × index shows frame 0 or 1, so cameraCount 1 draws at x = -162. Fun mode
        // always shows frame 1, whatever the counter.
        gui.DrawTexture(-162 * (isFunMode ? 1 : cameraCount), 0, 324, 21, IMAGE_TYPE.TEX_CAMERA_SPRITE);
        gui.EndGroup();
        //-----------------PLAY CONTROL SETTINGS---------------------------

        gui.Label(503, 285, 196, 40, "Play Controls", _fontSize: 18, _col: Color.white, _textAnchor: TextAnchor.MiddleCenter);
        gui.DrawTexture(540, 316, 222, 50, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_3_BG);
        if (gui.Button(505, 327, 25, 32, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_3_LEFT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_3_LEFT_ACTIVE))
        {
            // Same wrap as the camera arrows: controlCount stays within 0 and 1.
            controlCount--;
            if (controlCount < 0)
            {
                controlCount = 1;
            }
        }
        if (gui.Button(772, 327, 25, 32, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_3_RIGHT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_3_RIGHT_ACTIVE))
        {
            controlCount++;
            if (controlCount > 1)
            {
                controlCount = 0;
            }
        }
        gui.BeginGroup(564, 330, 177, 21, "");
        // Same clipping scheme with 177-wide frames: the 354-wide strip is shifted by -177 ×
        // index, and fun mode again pins frame 1.
        gui.DrawTexture(-177 * (isFunMode ? 1 : controlCount), 0, 354, 21, IMAGE_TYPE.TEX_CONTROLS_SPRITE);
        gui.EndGroup();
        //-------------------SOUND--------------------------
        gui.Label(127, 394, 196, 40, "Sound", _fontSize: 18, _col: Color.white, _textAnchor: TextAnchor.MiddleCenter);
        gui.DrawTexture(192, 426, 222, 50, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_2_BG);
        if (gui.Button(159, 436, 25, 32, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_2_LEFT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_2_LEFT_ACTIVE))
        {
            // Sound toggles between 0 (off) and 1 (on) with the same wrap.
            soundCount--;
            if (soundCount < 0) {
                soundCount = 1;
            }
           
        }
        if (gui.Button(424, 436, 25, 32, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_2_RIGHT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_2_RIGHT_ACTIVE))
        {
            soundCount++;
            if (soundCount > 1) {
                soundCount = 0;
                    }
        }
        gui.BeginGroup(278, 442, 44, 20,"");
        // Shows the off or on frame of the 88-wide sound strip by shifting it 44 per step.
        gui.DrawTexture(-44 * soundCount, 0, 88, 20,IMAGE_TYPE.TEX_SOUND_SPRITE);

        gui.EndGroup();

        //------------------COMMENTARY---------------------------
        gui.Label(498, 395, 196, 40, "Commentary", _fontSize: 18, _col: Color.white, _textAnchor: TextAnchor.MiddleCenter);
        gui.DrawTexture(539, 427, 222, 50, IMAGE_TYPE.FHC_TEX_SETTINGS_OPTION_4_BG);
        if (gui.Button(504, 437, 25, 32, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_4_LEFT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_4_LEFT_ACTIVE))
        {
            // The commentary counter uses the same 0/1 wrap as the sound counter.
            commentraryCount--;
            if (commentraryCount < 0)
            {
                commentraryCount = 1;
            }
            
        }
        if (gui.Button(771, 437, 25, 32, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_4_RIGHT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_4_RIGHT_ACTIVE))
        {
            commentraryCount++;
            if (commentraryCount > 1)
            {
                commentraryCount = 0;
            }
        }
        gui.BeginGroup(628, 443, 44, 20,"");
        // Commentary reuses the sound sprite, so its off and on frames look the same as sound's.
        gui.DrawTexture(-44 * commentraryCount, 0, 88, 20, IMAGE_TYPE.TEX_SOUND_SPRITE);

        gui.EndGroup();

        if (gui.Button(354, 515, 256, 64, IMAGE_TYPE.FHC_BTN_PP_NORMAL, IMAGE_TYPE.FHC_BTN_PP_ACTIVE))
        {
            // Opens the policies page in the system browser through Application.OpenURL; the
            // settings state is unchanged.
            Application.OpenURL("http://studio.example/policies.php");
        }

        // The close button is the only place the panel saves anything: the counters are written to
        // PlayerPrefs and pushed to the sound system here.
        if (gui.Button(800, 170, 47, 48, IMAGE_TYPE.FHC_BTN_SETTINGS_CLOSE_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_CLOSE_NORMAL))
        {

            // The time scale is put back to 1 before the state changes.
            setTimeScale(1);
            // Writes soundON as the counter's 0 or 1; the assignments inside the cases leave the
            // counter as it was.
            switch (soundCount) {
            case 0:
                soundCount = 0;
                PlayerPrefs.SetInt ("soundON", 0);
                break;
            case 1:
                soundCount = 1;
                PlayerPrefs.SetInt ("soundON", 1);
                break;
            }

            switch (commentraryCount) {
            case 0:
                commentraryCount = 0;
                PlayerPrefs.SetInt ("commentaryON", 0);
                break;
            case 1:
                commentraryCount = 1;
                PlayerPrefs.SetInt ("commentaryON", 1);
                break;
            }
            // MySound receives the two modes as booleans, on when the counter is 1.
            MySound.SharedInstance.setSoundMode (soundCount == 1 ? true : false);
            MySound.SharedInstance.setCommentaryMode (commentraryCount == 1 ? true : false);
            // In fun mode the camera and control choices are neither applied nor saved; the panel
            // shows frame 1 for both.
            if (!isFunMode) {
                // Saved as cameraCount + 1, so the stored value is 1 or 2 rather than 0 or 1.
                PlayerPrefs.SetInt ("cameraCount", cameraCount + 1);
                // Maps the counter to the two input flags: 0 clears both, 1 sets button mode, and
                // 2 would set joystick mode.
                switch (controlCount) {
                case 0:
                    isButtonMode = false;
                    isJoyStickMode = false;
                    break;
                case 1:
                    isButtonMode = true;
                    isJoyStickMode = false;
                    break;
                case 2:
                    isButtonMode = false;
                    isJoyStickMode = true;
                    break;
                }
                PlayerPrefs.SetInt ("controlCount", controlCount);
            }
            // LiveScoreCount is saved here too, though this panel has no control for it.
            PlayerPrefs.SetInt("LiveScoreON", LiveScoreCount);
            // With no InGamecontroller instance control returns to MAIN_MENU; otherwise it goes
            // back to whatever GameStates.previousState holds.
            if (InGamecontroller.SharedInstance == null)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            }
            else
            {
                GameStates.SetCurrent_State_TO(GameStates.previousState);
            }
        
        }




    }


    /// <summary>
    /// Must be started as a coroutine. After half a second it switches to MAIN_MENU or INGAME,
    /// using the same controller test as the close button.
    /// </summary>
    IEnumerator WaitFortap()
    {
        yield return new WaitForSeconds(0.5f);
        if (InGamecontroller.SharedInstance == null)
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
        else
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        }
        
    }

    /// <summary>
    /// After 0.9 s it sets the state first and then loads the MainMenu scene by name.
    /// </summary>
    IEnumerator WaitFortapToMainMenu()
    {
        yield return new WaitForSeconds(0.9f);

        GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        Application.LoadLevel("MainMenu");
        
    }

    /// <summary>
    /// Switches to INGAME once the given delay has passed; a delay of 0 still waits for the next
    /// frame.
    /// </summary>
    IEnumerator WaitFortapToInGame(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        
        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
    }


    #endregion
    #region ANALYSIS

    /// <summary>
    /// The three checks are separate ifs run in order, so the highest owned bat wins. With Bat0 and
    /// Bat2 both "true" the result is multiplier 8 and BatNo 2. When none is "true",
    /// BatPowerMultiplier and BatNo keep their earlier values.
    /// </summary>
    public void GetBatIcon()
    {
        if (Bat0.Equals("true"))
        {
            BatPowerMultiplier = 2;
            BatNo = 0;
        }
        if (Bat1.Equals("true"))
        {
            BatPowerMultiplier = 4;
            BatNo = 1;
        }
        if (Bat2.Equals("true"))
        {
            BatPowerMultiplier = 8;
            BatNo = 2;
        }

    }

    /// <summary>
    /// Picks the bat the same way as GetBatIcon, then adds the match reward to Total_Coins from the
    /// bet stored under DataPrefix + "BetValue". A loss adds nothing.
    /// </summary>
    public void GetBatCoins()
    {
        if (Bat0.Equals("true"))
        {
            BatPowerMultiplier = 2;
            BatNo = 0;
        }
        if (Bat1.Equals("true"))
        {
            BatPowerMultiplier = 4;
            BatNo = 1;
        }
        if (Bat2.Equals("true"))
        {
            BatPowerMultiplier = 8;
            BatNo = 2;
        }

        // In a tournament a draw refunds the bet. A win from round index 4 on pays double the bet,
        // runs × multiplier and 1000 more, and awards a star. Earlier wins pay as in normal
        // matches.
        if (isPlayingTournament)
        {
            if (isMatchDraw)
            {
                Total_Coins += PlayerPrefs.GetInt(DataPrefix + "BetValue");
            }
            else if (isPlayerTeamWin && !isMatchDraw && playerTournamentRoundIndex >= 4)
            {
                // Example: bet 500, 120 runs, multiplier 4 gives 1000 + 480 + 1000 = 2480 coins,
                // and StarCount goes up by one.
                Total_Coins += PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2 + CurrentMatchRuns * BatPowerMultiplier + 1000;
                StarCount++;

            }
            else if (isPlayerTeamWin && !isMatchDraw)
            {
                if (isPlayerBatting)
                {
                    Total_Coins += PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2 + CurrentMatchRuns * BatPowerMultiplier;
                }
                else
                {
                    // When the player is not batting, the runs part is the gap TargetRuns −
                    // CurrentMatchRuns. For target 150, 110 scored, bet 200 and multiplier 2 the
                    // reward is 400 + 80 = 480.
                    Total_Coins += PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2 + (TargetRuns - CurrentMatchRuns) * BatPowerMultiplier;
                }
            }

        }
        else
        {
            // Outside a tournament the same draw and win rules apply, but with no round bonus and
            // no star.
            if (isMatchDraw)
            {
                Total_Coins += PlayerPrefs.GetInt(DataPrefix + "BetValue");
            }
            else if (isPlayerTeamWin && !isMatchDraw)
            {
                if (isPlayerBatting)
                {
                    Total_Coins += PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2 + CurrentMatchRuns * BatPowerMultiplier;
                }
                else
                {
                    Total_Coins += PlayerPrefs.GetInt(DataPrefix + "BetValue") * 2 + (TargetRuns - CurrentMatchRuns) * BatPowerMultiplier;
                }
            }
        }
       

        // The new total is saved as Initial_coin and read straight back, so Total_Coins holds the
        // stored value afterwards.
        PlayerPrefs.SetInt("Initial_coin", Total_Coins);

        Total_Coins = PlayerPrefs.GetInt("Initial_coin");
    }

    /// <summary>
    /// Batting-only adds the match runs, bowling-only adds nothing, and combined mode defers to
    /// GetTotalRuns_isBattingBowling. The total is then saved.
    /// </summary>
    public void GetTotalRuns()
    {
        if (isBattingOnly)
        {
            Total_Runs = Total_Runs + CurrentMatchRuns;
        }
        else if (isBowlingOnly)
        {

        }
        else if (isBattingBowling)
        {
            GetTotalRuns_isBattingBowling();
        }

        PlayerPrefs.SetInt("Total_Runs", Total_Runs);
        // The check runs on every call, so each call made while the total is above 5000 adds one
        // more star.
        if (Total_Runs > 5000)
        {
           StarCount++;
        }

    }


    public void GetTotalRuns_isBattingBowling()
    {
        if (isPlayerBatting)
        {
            Total_Runs = Total_Runs + CurrentMatchRuns;
        }
        else
        {
            // When the player did not bat, one less than the target is credited; a target of 151
            // adds 150.
            Total_Runs = Total_Runs + TargetRuns - 1;
        }
    }
    #endregion
    #region SavingGameData

    /// <summary>
    /// Maps Total_Runs to levels 1 to 15. The bands are 100 wide up to 500, 200 wide up to 1500,
    /// 300 wide up to 2700, and level 15 lies above that; 1250 gives level 9. The bounds are
    /// strict, so a total landing exactly on 100, 200, 500, 700 and so on matches no branch and
    /// keeps the previous Total_level, which is still saved.
    /// </summary>
    public void SetGameLevel()
    {
        if (Total_Runs < 100)
        {
            Total_level = 1;
        }
        else if (Total_Runs > 100 && Total_Runs < 200)
        {
            Total_level = 2;
        }
        else if (Total_Runs > 200 && Total_Runs < 300)
        {
            Total_level = 3;
        }
        else if (Total_Runs > 300 && Total_Runs < 400)
        {
            Total_level = 4;
        }
        else if (Total_Runs > 400 && Total_Runs < 500)
        {
            Total_level = 5;
        }
        else if (Total_Runs > 500 && Total_Runs < 700)
        {
            Total_level = 6;
        }
        else if (Total_Runs > 700 && Total_Runs < 900)
        {
            Total_level = 7;
        }
        else if (Total_Runs > 900 && Total_Runs < 1100)
        {
            Total_level = 8;
        }
        else if (Total_Runs > 1100 && Total_Runs < 1300)
        {
            Total_level = 9;
        }
        else if (Total_Runs > 1300 && Total_Runs < 1500)
        {
            Total_level = 10;
        }
        else if (Total_Runs > 1500 && Total_Runs < 1800)
        {
            Total_level = 11;
        }
        else if (Total_Runs > 1800 && Total_Runs < 2100)
        {
            Total_level = 12;
        }
        else if (Total_Runs > 2100 && Total_Runs < 2400)
        {
            Total_level = 13;
        }
        else if (Total_Runs > 2400 && Total_Runs < 2700)
        {
            Total_level = 14;
        }
        else if (Total_Runs > 2700)
        {
            Total_level = 15;
        }
        PlayerPrefs.SetInt("Total_level", Total_level);
    }

   
    /// <summary>
    /// Settings are stored under separate …SET keys, apart from the keys the settings panel writes.
    /// The team indices are copied from their live DataPrefix keys into SET keys. The weekly and
    /// IPL flags are cleared.
    /// </summary>
    private void SaveData()
    {
        PlayerPrefs.SetInt("soundONSET", soundCount);
       
        PlayerPrefs.SetInt("cameraCountSET", cameraCount); 
        PlayerPrefs.SetInt("controlCountSET", controlCount);
        PlayerPrefs.SetInt("commentaryONSET", commentraryCount);
        PlayerPrefs.SetInt ("Initial_coin", Total_Coins);
        PlayerPrefs.SetInt ("PowerUp", Total_PowerUp);
        PlayerPrefs.SetInt("Total_Runs", Total_Runs);
        PlayerPrefs.SetString("Bat0", Bat0);
        PlayerPrefs.SetString("Bat1", Bat1);
        PlayerPrefs.SetString("Bat2", Bat2);
        PlayerPrefs.SetInt(DataPrefix + "playerTeamIndexSET", PlayerPrefs.GetInt(DataPrefix + "playerTeamIndex"));
        PlayerPrefs.SetInt(DataPrefix + "opponentTeamIndexSET",  PlayerPrefs.GetInt(DataPrefix + "opponentTeamIndex"));
        
        PlayerPrefs.SetInt(DataPrefix + "GroundIndexSET", GroundIndex);
        PlayerPrefs.SetInt(DataPrefix + "DifficultyIndexSET", DifficultyIndex);
        // Convert.ToInt32 turns the bool into 1 or 0.
        PlayerPrefs.SetInt("isFunMode", Convert.ToInt32(isFunMode));
       
        PlayerPrefs.SetInt(DataPrefix + "BatsmanIndexSET", BatsManIndex);
        PlayerPrefs.SetInt(DataPrefix + "RunnerIndexSET", RunnerIndex);
        PlayerPrefs.SetInt(DataPrefix + "BowlerIndexSET", BowlerIndex);
        PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET" ,0);
		PlayerPrefs.SetInt("IPLisPlaying_IPLSET" ,0);
        // Each player becomes 26 dash-separated fields in a fixed order: 0 batsManType, 1
        // PlayerId, 2 runs, 5 fours, 6 sixes, 7 balls, 8 isOut, 9 isAvailable, 10 Name, 11
        // outStatus, 15 bowling type, 17 wickets, 18 maidens, 20 bowler runs, 21 good balls, 22
        // overs, 24 OverCount and 25 isBowlerAvailable. GetData reads these by position and splits
        // on '-'. The order must stay as it is, and no field may contain a dash.
        for (int i=0;i<PlayerTeam.Count;i++)
        {

            string data = PlayerTeam[i].batsManType + "-" + PlayerTeam[i].PlayerId + "-" + PlayerTeam[i].BatsmanRuns + "-" + PlayerTeam[i].Centuries + "-" + PlayerTeam[i].Half_Centuries + "-" + PlayerTeam[i].Fours + "-" + PlayerTeam[i].Sixes + "-" + PlayerTeam[i].BallsPlayed + "-" + PlayerTeam[i].isOut + "-" + PlayerTeam[i].isAvailable + "-"
                + PlayerTeam[i].Name + "-" + PlayerTeam[i].outStatus + "-" + PlayerTeam[i].BatsmanTypeLabel + "-" + PlayerTeam[i].Run_Rate + "-" + PlayerTeam[i].isRightHanded_Batsman + "-" + PlayerTeam[i].BowlerBowlingType + "-" + PlayerTeam[i].BowlerBowlingTypeLabel + "-" + PlayerTeam[i].Wickets + "-" + PlayerTeam[i].Maidens + "-" + PlayerTeam[i].BowlerExtras
                + "-" + PlayerTeam[i].BowlerRuns + "-" + PlayerTeam[i].goodBallsThrown + "-" + PlayerTeam[i].Overs + "-" + PlayerTeam[i].Bowler_average + "-" + PlayerTeam[i].OverCount + "-" + PlayerTeam[i].isBowlerAvailable;
            // The key is DataPrefix + "player" + the player's PlayerId, not the list position.
            PlayerPrefs.SetString(DataPrefix + "player" + PlayerTeam [i].PlayerId + "", data);


        }
        
        for (int i=0;i<OpponentTeam.Count;i++)
        {

            string data = OpponentTeam[i].batsManType + "-" + OpponentTeam[i].PlayerId + "-" + OpponentTeam[i].BatsmanRuns + "-" + OpponentTeam[i].Centuries + "-" + OpponentTeam[i].Half_Centuries + "-" + OpponentTeam[i].Fours + "-" + OpponentTeam[i].Sixes + "-" + OpponentTeam[i].BallsPlayed + "-" + OpponentTeam[i].isOut + "-" + OpponentTeam[i].isAvailable + "-"
                + OpponentTeam[i].Name + "-" + OpponentTeam[i].outStatus + "-" + OpponentTeam[i].BatsmanTypeLabel + "-" + OpponentTeam[i].Run_Rate + "-" + OpponentTeam[i].isRightHanded_Batsman + "-" + OpponentTeam[i].BowlerBowlingType + "-" + OpponentTeam[i].BowlerBowlingTypeLabel + "-" + OpponentTeam[i].Wickets + "-" + OpponentTeam[i].Maidens + "-" + OpponentTeam[i].BowlerExtras
                + "-" + OpponentTeam[i].BowlerRuns + "-" + OpponentTeam[i].goodBallsThrown + "-" + OpponentTeam[i].Overs + "-" + OpponentTeam[i].Bowler_average + "-" + OpponentTeam[i].OverCount + "-" + OpponentTeam[i].isBowlerAvailable;
            PlayerPrefs.SetString(DataPrefix + "opponent" + OpponentTeam[i].PlayerId + "", data);


        }
        // The team sizes and the OverChange flag (1 or 0) are stored beside the player strings.
        PlayerPrefs.SetInt(DataPrefix + "PlayerCount", PlayerTeam.Count);
        PlayerPrefs.SetInt(DataPrefix + "OpponentCount", OpponentTeam.Count);
        PlayerPrefs.SetInt(DataPrefix + "OverChange", OverChange ? 1 : 0);
        // Recomputes and saves the level from the Total_Runs just written.
        SetGameLevel();


    }

    public void GetData()
    {

        
        // isBackview comes from the cameraCount already in memory; the other settings are read
        // from PlayerPrefs.
        isBackview = cameraCount == 0 ? false : true;
        controlCount = PlayerPrefs.GetInt("controlCount");
        // Any stored value other than 1 becomes 0, so both counters stay in the 0/1 range the
        // panel cycles.
        soundCount = PlayerPrefs.GetInt("soundON") == 1 ? 1 : 0;
        commentraryCount = PlayerPrefs.GetInt("commentaryON") == 1 ? 1 : 0;
        Bat0 = PlayerPrefs.GetString("Bat0");
        Bat1 = PlayerPrefs.GetString("Bat1");
        Bat2 = PlayerPrefs.GetString("Bat2");



        // The mode flags treat any non-zero stored value as true.
        isBattingOnly = PlayerPrefs.GetInt(DataPrefix + "isBattingOnlySET") == 0 ? false : true;
        isBowlingOnly = PlayerPrefs.GetInt(DataPrefix + "isBowlingOnlySET") == 0 ? false : true;
        isBattingBowling = PlayerPrefs.GetInt(DataPrefix + "isBattingBowlingSET") == 0 ? false : true;
        isPlayerBatting = PlayerPrefs.GetInt(DataPrefix + "isPlayerBattingSET") == 0 ? false : true;
        OverChange = PlayerPrefs.GetInt(DataPrefix + "OverChange") == 1 ? true : false;




        // The restored batting flag is written back under the key without the SET suffix.
        PlayerPrefs.SetInt(DataPrefix + "isPlayerBatting", isPlayerBatting ? 1 : 0);

        ResetBannerFlags();

        
        // The tournament is resumed only when its SET flag is non-zero and DataPrefix is "T"; a
        // flag of 1 with prefix "H" gives false.
        isPlayingTournament =  PlayerPrefs.GetInt("isPlayingTournamentSET") == 0  || !DataPrefix.Equals("T") ? false : true;
        playerTeamIndex = PlayerPrefs.GetInt(DataPrefix + "playerTeamIndexSET");
        opponentTeamIndex = PlayerPrefs.GetInt(DataPrefix + "opponentTeamIndexSET");
        GroundIndex = PlayerPrefs.GetInt(DataPrefix + "GroundIndexSET");
        // Teams are first built from the saved indices. In a tournament they are rebuilt from the
        // tournament indices before setTournamentParameters runs.
        PlayerTeam = GetTeamInfo(playerTeamIndex);
        OpponentTeam = GetTeamInfo(opponentTeamIndex);

        if (isPlayingTournament)
        {
            TournamentplayerTeamIndex = PlayerPrefs.GetInt("TournamentplayerTeamIndex");
            TournamentOppenentTeamIndex = PlayerPrefs.GetInt("TournamentOppenentTeamIndex");
            playerTeamIndex = TournamentplayerTeamIndex;
            opponentTeamIndex = TournamentOppenentTeamIndex;
            PlayerTeam = GetTeamInfo(playerTeamIndex);
            OpponentTeam = GetTeamInfo(opponentTeamIndex);
            setTournamentParameters();
        }



        // Fun mode is restored only under prefix "H", mirroring the tournament check.
        isFunMode = PlayerPrefs.GetInt("isFunModeSET") == 0 || !DataPrefix.Equals("H") ? false : true;
       
        BatsManIndex = PlayerPrefs.GetInt(DataPrefix + "BatsmanIndexSET");
        RunnerIndex = PlayerPrefs.GetInt(DataPrefix + "RunnerIndexSET");
        BowlerIndex = PlayerPrefs.GetInt(DataPrefix + "BowlerIndexSET");
        PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET", 0);
		PlayerPrefs.SetInt("IPLisPlaying_IPLSET" ,0);
        // Each player string is read back by loop index. Only runs, fours, sixes, balls, the out
        // and available flags, name, out status, bowling type, wickets, maidens, bowler runs, good
        // balls, overs, OverCount and bowler availability are restored. Centuries, labels, run
        // rate, average and extras keep the values GetTeamInfo gave them. A string with too few
        // fields, or a non-numeric or non-boolean field, throws, because the indexing and Parse
        // calls do no checks.
        for (int i=0;i<PlayerTeam.Count;i++)
        {
            string currentData = PlayerPrefs.GetString(DataPrefix + "player" + i+"");
            string[] characters = currentData.Split(new char[] { '-' });
           
            PlayerTeam[i].Name = characters[10];
            PlayerTeam[i].BatsmanRuns = int.Parse(characters[2]);
           
            PlayerTeam[i].Fours = int.Parse(characters[5]);
            PlayerTeam[i].Sixes = int.Parse(characters[6]);
            PlayerTeam[i].BallsPlayed = int.Parse(characters[7]);
            PlayerTeam[i].isOut = bool.Parse(characters[8]);
            PlayerTeam[i].isAvailable = bool.Parse(characters[9]);
            PlayerTeam [i].outStatus = characters [11];
            BOWLER_TYPE BowlerBowlingType = BOWLER_TYPE.NONE;
            // The bowling type was saved as its enum name, so it is matched by text; any other
            // text leaves NONE.
            switch (characters [15]) {
            case "FAST_BOWLER":
                BowlerBowlingType = BOWLER_TYPE.FAST_BOWLER;
                break;
            case "MEDIUM_FAST_BOWLER":
                BowlerBowlingType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
                break;
            case "SPIN_BOWLER":
                BowlerBowlingType = BOWLER_TYPE.SPIN_BOWLER;
                break;
            case "NONE":
                BowlerBowlingType = BOWLER_TYPE.NONE;
                break;
            }
            PlayerTeam[i].BowlerBowlingType = BowlerBowlingType;

            PlayerTeam[i].Wickets = int.Parse(characters[17]);
            PlayerTeam[i].Maidens = int.Parse(characters[18]);
             PlayerTeam[i].BowlerRuns = int.Parse(characters[20]);
            PlayerTeam[i].goodBallsThrown = int.Parse(characters[21]);

            PlayerTeam[i].Overs = int.Parse(characters[22]);
           
            PlayerTeam[i].OverCount = int.Parse(characters[24]);
            PlayerTeam[i].isBowlerAvailable = bool.Parse(characters[25]);



        }
        // Same parse for the opponent side with "opponent" keys; the name is read from field 10 as
        // for the player side.
        for (int i = 0; i < OpponentTeam.Count; i++)
        {
            string currentData = PlayerPrefs.GetString(DataPrefix + "opponent" + i+"");
            string[] characters = currentData.Split(new char[] { '-' });

            OpponentTeam[i].BatsmanRuns = int.Parse(characters[2]);
           
            OpponentTeam[i].Fours = int.Parse(characters[5]);
            OpponentTeam[i].Sixes = int.Parse(characters[6]);
            OpponentTeam[i].BallsPlayed = int.Parse(characters[7]);
            OpponentTeam[i].isOut = bool.Parse(characters[8]);
            OpponentTeam[i].isAvailable = bool.Parse(characters[9]);
            OpponentTeam[i].Name = characters[10];
            OpponentTeam[i].outStatus = characters[11];
            BOWLER_TYPE BowlerBowlingType = BOWLER_TYPE.NONE;
            switch (characters [15]) {
            case "FAST_BOWLER":
                BowlerBowlingType = BOWLER_TYPE.FAST_BOWLER;
                break;
            case "MEDIUM_FAST_BOWLER":
                BowlerBowlingType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
                break;
            case "SPIN_BOWLER":
                BowlerBowlingType = BOWLER_TYPE.SPIN_BOWLER;
                break;
            case "NONE":
                BowlerBowlingType = BOWLER_TYPE.NONE;
                break;
            }
            OpponentTeam[i].BowlerBowlingType = BowlerBowlingType;
            OpponentTeam[i].Wickets = int.Parse(characters[17]);
            OpponentTeam[i].Maidens = int.Parse(characters[18]);
            OpponentTeam[i].BowlerRuns = int.Parse(characters[20]);
            OpponentTeam[i].goodBallsThrown= int.Parse(characters[21]);
        
            OpponentTeam[i].Overs = int.Parse(characters[22]);
            OpponentTeam[i].OverCount = int.Parse(characters[24]);
            OpponentTeam[i].isBowlerAvailable = bool.Parse(characters[25]);

      
        }





        // IngameFlag is set before the state switch and scene load, marking that play resumes from
        // saved data.
        IngameFlag = true;

        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        // Fun mode loads the FunGame scene; every other mode loads InGame.
        if (isFunMode) {
            LoadLevel ("FunGame");
        } else {
            LoadLevel ("InGame");
        }
      
        
    }


    //the saved match left for the main menu: resume it (GetData goes on into it) or start anew
    private void GameDataSave_Popup()
    {
        // A GUI.depth of -10 draws this prompt in front of OnGUI scripts with a higher depth.
        GUI.depth = -10;
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
        gui.DrawTexture(132, 223, 692, 350, IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
        gui.Label(220, 208, 520, 250, "Do you want to continue your saved match?", 28, Color.white, TextAnchor.MiddleCenter);

        if (gui.Button(312, 385, 134, 70, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED))
        {
            // YES restores everything and goes straight into the saved match.
            GetData();
        }
        gui.Label(330, 395, 100, 50, "YES", 30, Color.white, TextAnchor.MiddleCenter);

        if (gui.Button(525, 385, 134, 70, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED))
        {
            // NO stops the prompt for this DataPrefix and clears IngameFlag, so the next match
            // starts fresh.
            PlayerPrefs.SetInt(DataPrefix + "isShowGameSaveDataPopup", 0);
            IngameFlag = false;
            GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
            //the popup stood in for the menu: Back on the next screen returns to the menu
            GameStates.previousState = GAME_STATE.MAIN_MENU;
        }
        gui.Label(565, 395, 50, 50, "NO", 30, Color.white, TextAnchor.MiddleCenter);
    }
    
    #endregion
}
