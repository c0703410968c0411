/*
 * Draws the main menu and the Spin To Win screen as immediate-mode GUI, redrawn on every call, and
 * moves the game between states when their buttons are pressed. MainMenu sets the shared flags
 * each mode reads later, DataPrefix and isPlayingTournament, before switching state. Spin_To_Win
 * keeps one row of buttonList selected through resetOtherButtons, and spends coins stored in
 * PlayerPrefs before loading the mini-game scene. moveBanner and moveBanner1 share PlateOffset,
 * reverse and StartTime to slide a message plate out, hold it for three seconds and slide it back,
 * and ResetBannerFlags returns that shared state to its start.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class GameManager : MonoBehaviour
{
	private void MainMenu()
	{
		gui.isBackKeyPressed = false;
		showSplash = false;
        SetGameLevel();
        // Finds the ground object by name only while it has no reference yet, so later calls don't
        // search the scene again.
        if (GroundObject == null)
        {
            GroundObject = GameObject.Find("BRIT OVAL");
            if (GroundObject != null)
                GroundObject.SetActive(true);
        }
        if (Camera.main)
        {
            MySound.playSound(SOUND_CLIP.MAIN_MENU, Camera.main.transform , true);
        }
		isLoading = false;
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);	
		gui.DrawTexture(0, 0, 960, 41, IMAGE_TYPE.FHC_MM_HEADER_BG);
		// Each menu action logs its own analytics event after the state change, so the event names
		// track which button led away from the menu.
		if(gui.Button(0, 0, 173, 38, IMAGE_TYPE.FHC_BTN_MM_SETTINGS_NORMAL, IMAGE_TYPE.FHC_BTN_MM_SETTINGS_ACTIVE))
		{	
			GameStates.SetCurrent_State_TO(GAME_STATE.SETTINGS);
            FlurryManager.SharedInstance.LogEvent("MM_SETTINGS");
		}
		gui.DrawTexture(185, 0, 172, 38, IMAGE_TYPE.FHC_TEX_MM_COINS_LEVEL_BG);
		gui.DrawTexture(193, 12, 27, 20, IMAGE_TYPE.FHC_TEX_MM_COINS_ICONS);
		gui.Label(228, 5, 55, 25, ""+PlayerPrefs.GetInt("TotalCoinsEarned"), 20,newGameFontColor);
		gui.DrawTexture(363, 0, 172, 38, IMAGE_TYPE.FHC_TEX_MM_COINS_LEVEL_BG);	
		gui.Label(413, 5, 55, 25, ""+PlayerPrefs.GetInt("Total_level"), 20,newGameFontColor);
		gui.DrawTexture(371, 6, 20, 28, IMAGE_TYPE.FHC_TEX_MM_LEVE_ICON);
		gui.DrawTexture(404, 38, 198, 162, IMAGE_TYPE.FHC_TEX_MM_GAMENAME);
		gui.DrawTexture(25,217, 213, 315, IMAGE_TYPE.FHC_TEX_MM_QUICKMATCH);
		// An invisible button spans the whole card, so a tap anywhere on the card or on its own
		// button at the bottom starts the mode.
		if(gui.Button(25,217, 213, 315, "", GUIStyle.none)||gui.Button(30,478, 204, 47, IMAGE_TYPE.FHC_BTN_MM_QUICKMATCH_NORMAL, IMAGE_TYPE.FHC_BTN_MM_QUICKMATCH_ACTIVE))
		{
            DataPrefix = "Q";
            isPlayingTournament = false;
            // DataPrefix is joined to the key, so quick match reads "QisShowGameSaveDataPopup"; a
            // stored 1 shows the saved-game popup first, and any other value, including a missing
            // key, goes straight to team selection.
            GameStates.SetCurrent_State_TO(PlayerPrefs.GetInt(DataPrefix + "isShowGameSaveDataPopup") == 1 ? GAME_STATE.GAMEDATASAVE_POPUP : GAME_STATE.SELECT_TEAM);
            FlurryManager.SharedInstance.LogEvent("MM_QUICKMATCH");
		}
		gui.DrawTexture(259, 217, 213, 315, IMAGE_TYPE.FHC_TEX_MM_TOURNAMENT);
		if(gui.Button(259,217, 213, 315, "", GUIStyle.none)||gui.Button(264,478, 204, 47, IMAGE_TYPE.FHC_BTN_MM_TOURNAMENT_NORMAL, IMAGE_TYPE.FHC_BTN_MM_TOURNAMENT_ACTIVE))
		{	
            DataPrefix = "T";
            isPlayingTournament = true;
            // A value of 0 (also the result when the key is absent) starts a fresh tournament at
            // team selection; otherwise the saved tournament is restored, with the semifinal jump
            // applied first if it has been unlocked.
            if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
            {
                Tournament_PopUp_Flag = false;
                GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
            }
            else
            {
                if (Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
                {
                    setJumpToSemiFinal_From_Menu();
                }
                setTournamentParameters();
                Tournament_PopUp_Flag = true;
                // Rounds 0 to 3 resume at the group points table; index 4 and above go to the
                // regular team selection instead.
                if (SharedInstance.playerTournamentRoundIndex < 4)
                    GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
                else
                    GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
            }
            FlurryManager.SharedInstance.LogEvent("MM_TOURNAMENT");
        }
		gui.DrawTexture(493, 217, 213, 315, IMAGE_TYPE.FHC_TEX_MM_PLAYNEARN);
		if(gui.Button(493,217, 213, 315, "", GUIStyle.none)||gui.Button(498,478, 204, 47, IMAGE_TYPE.FHC_BTN_MM_PLAYNEARN_NORMAL, IMAGE_TYPE.FHC_BTN_MM_PLAYNEARN_ACTIVE))
		{
            isPlayingTournament = false; // in earn to play set this value false
            GameStates.SetCurrent_State_TO(GAME_STATE.SPIN_TO_WIN);
            FlurryManager.SharedInstance.LogEvent("MM_EARN_N_PLAY");
        }
		gui.DrawTexture(727, 217, 213, 315, IMAGE_TYPE.FHC_TEX_MM_STORE);
		if(gui.Button(727,217, 213, 315, "", GUIStyle.none)||gui.Button(732,478, 204, 47, IMAGE_TYPE.FHC_BTN_MM_STORE_NORMAL, IMAGE_TYPE.FHC_BTN_MM_STORE_ACTIVE))
		{   GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
            FlurryManager.SharedInstance.LogEvent("MM_STORE");
        }
		gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		if(gui.Button(0, 597, 178, 43, IMAGE_TYPE.FHC_BTN_MM_INFO_NORMAL, IMAGE_TYPE.FHC_BTN_MM_INFO_ACTIVE))
		{	
			GameStates.SetCurrent_State_TO(GAME_STATE.ABOUT_US);
            FlurryManager.SharedInstance.LogEvent("MM_ABOUT_US");
        }
		if(gui.Button(185, 597, 178, 43, IMAGE_TYPE.FHC_BTN_MM_HELP_NORMAL, IMAGE_TYPE.FHC_BTN_MM_HELP_ACTIVE))
		{	
			GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
			Help_batting_Tab =true;
            FlurryManager.SharedInstance.LogEvent("MM_TUTORIAL");
        }
		if(gui.Button(370, 597, 178, 43, IMAGE_TYPE.FHC_BTN_MM_FB_NORMAL, IMAGE_TYPE.FHC_BTN_MM_FB_ACTIVE))
		{
            Application.OpenURL("https://www.facebook.com/ExampleGamePage/");
            FlurryManager.SharedInstance.LogEvent("MM_FACEBOOK");
        }
		if(gui.Button(595, 596, 231, 43, IMAGE_TYPE.FHC_BTN_MM_FREECOINS_NORMAL, IMAGE_TYPE.FHC_BTN_MM_FREECOINS_ACTIVE))
		{
            UnityAds.SharedInstance.Show_Rewarded_Ads();
           
            Dictionary<string, string> ParamList = new Dictionary<string, string>();
            ParamList.Add("Reward-Ads", "Reward-Ads");
            AdgydeDemo.SharedInstance.SimpleEvent("Reward-Ads", ParamList);
            FlurryManager.SharedInstance.LogEvent("MM_FREE_COINS");
        }
		if(gui.Button(880, 600, 50, 38, IMAGE_TYPE.FHC_BTN_MM_GPGS_NORMAL, IMAGE_TYPE.FHC_BTN_MM_GPGS_ACTIVE)){	
			GameStates.SetCurrent_State_TO(GAME_STATE.FHC_COMMINGSOON);
            FlurryManager.SharedInstance.LogEvent("MM_LEADERBOARD");
        }
	}
     
    public void Spin_To_Win()
    {
       
        isgatchGame = true;
        gui.isBackKeyPressed = false;
        gui.DrawTexture(0,0,960,640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
        gui.DrawTexture(0, 0, 960, 41, IMAGE_TYPE.FHC_MM_HEADER_BG);
        gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
        gui.DrawTexture(138, 83, 671, 63, IMAGE_TYPE.FHC_MM_HEADER_BG);
        gui.DrawTexture(135, 145, 673, 445, IMAGE_TYPE.FHC_TEX_SETTINGS_BG);

        gui.Label(355, 90, 250, 50, "SPIN TO WIN", 40,Color.white);

        gui.Label(231, 173, 250, 50, "COINS", 25,Color.white);
        gui.DrawTexture(313, 172, 37, 30, IMAGE_TYPE.FHC_TEX_MM_COINS_ICONS);

        gui.Label(406, 173, 250, 50, "BALLS", 25, Color.white);
        gui.DrawTexture(497, 172, 29, 29, IMAGE_TYPE.FHC_TEX_SCOREBOARD_BALL_ICON);

        gui.Label(599, 173, 250, 50, "REWARDS", 25, Color.white);
        gui.DrawTexture(739, 172, 30, 38, IMAGE_TYPE.FHC_TEX_MM_LEVE_ICON);
        

        // Row i is drawn 49 or 50 pixels below row i-1, so with six rows the list runs from about
        // y 218 down to the footer.
        for (int i = 0; i < buttonList.Length; i++)
        {
            toggleBtn = buttonList[i];
            gui.DrawTexture(160, 50*i+218, 630, 42, IMAGE_TYPE.WC_TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
            gui.Label(248, -15+49 * i + 248 -8, 100, 40, ""+DeductCoins[i], 25, Color.white);
            gui.Label(437, -15 + 49 * i + 248 - 8, 100, 40, "" + ballCount[i], 25, Color.white);
            gui.Label(567, -15 + 49 * i + 248 - 8, 250, 40, "Runs x " + rewardList[i] + " Coins", 25, Color.white);
            gui.DrawTexture(176, -18 + 49 * i + 248 - 2, 26, 26, IMAGE_TYPE.FHC_TEX_SPINTOWIN_CHECKBOX_BG);
            // GUI.Toggle flips the stored value when the row is clicked; a selected row records
            // its ball count and index, then clears every other row, so only one choice stays
            // ticked.
            toggleBtn.isSelected = GUI.Toggle(toggleBtn.position, toggleBtn.isSelected, "", GUIStyle.none);
            if (toggleBtn.isSelected)
            {
                gui.DrawTexture(176, -18 + 49 * i + 248 - 2, 26, 26, IMAGE_TYPE.FHC_TEX_SPINTOWIN_TICK_SIGN);
                // currentValue must hold a whole-number string, or int.Parse throws.
                purchasedBalls = int.Parse(toggleBtn.currentValue);
                currentIndex = i;
                resetOtherButtons(currentIndex);
            }
        }
        // Reads indices 0 to 5 directly, so buttonList must hold at least six entries; continuing
        // is allowed only while some row is selected.
        if (
            buttonList[0].isSelected || buttonList[1].isSelected ||
            buttonList[2].isSelected || buttonList[3].isSelected ||
            buttonList[4].isSelected || buttonList[5].isSelected
            )
        {
            isAllowContinue = true;
        }
        else
        {
            isAllowContinue = false;
        }
        //Left Btn
        if (gui.Button(0, 572, 100, 65, "", GUIStyle.none) || gui.Button(14, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_BACK_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_BACK_ACTIVE))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            isgatchGame = false;
        }
        // The Next press is ignored unless a row is selected, so currentIndex always refers to the
        // chosen row when coins are deducted.
        if ((gui.Button(860, 572, 100, 65, "", GUIStyle.none) || gui.Button (905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE)) && isAllowContinue)
        {
            //Right Btn
            if (PlayerPrefs.GetInt("TotalCoinsEarned") >= DeductCoins[currentIndex])
            {
                // Worked case: 500 stored coins and a row costing 200 leave 300 in both the field
                // and PlayerPrefs, and the row's ball count is saved as totalBalls before the
                // scene loads.
                int Coi = PlayerPrefs.GetInt("TotalCoinsEarned");
                Coi = Coi - DeductCoins[currentIndex];
                TotalCoinsEarned = Coi;
                PlayerPrefs.SetInt("TotalCoinsEarned", Coi);
                PlayerPrefs.SetInt("totalBalls", purchasedBalls);
                GameStates.SetCurrent_State_TO(GAME_STATE.NONE);
                isLoading = true;
                Application.LoadLevel("MINI_GAME_GECHA");
            }
            else
            {
                // The flag stays set after this frame, so the insufficient-coins popup keeps being
                // drawn on each later call until something else clears it.
                showppopupflag = true;
            }
        }
        if (showppopupflag)
        {
            PopUp_Insufficient_Coins_Quick_Challenges();
        }
    }
    /// <summary>
    /// Clears every row except the given index; the caller passes the row it has just found
    /// selected.
    /// </summary>
    void resetOtherButtons(int ignoreThisNumber)
    {
        for (int i = 0; i < buttonList.Length; i++)
        {
            if (i != ignoreThisNumber)
            {
                buttonList[i].isSelected = false;
            }
        }
    }


    private void None()
	{
        
    }
    /// <summary>
    /// Each call moves the plate 4 units. With PlateMovement 20 and a start at 0, it grows to 24,
    /// and the next call sets reverse and StartTime. After three seconds it shrinks 24, 20, ..., 0,
    /// -4. Once the offset reaches 0 or less and isInsufficientBal is set, it clears that flag and
    /// snaps back to 0.
    /// </summary>
    public void moveBanner()
    {
        if (PlateOffset <= PlateMovement && reverse == false)
        {
            PlateOffset = PlateOffset + 4;
        }
        else
        {
            if (reverse == false)
            {
                reverse = true;               
                // StartTime is taken only once, on the call that flips into reverse, so the
                // three-second hold counts from the furthest point of the slide.
                StartTime = Time.time;
            }
        }

        // On the call that flips reverse, less than three seconds have passed, so the plate never
        // starts back down in the same call.
        if (reverse == true && PlateOffset >= 0 && ((Time.time - this.StartTime) >= 3))
        {
            PlateOffset = PlateOffset - 4;
            
        }

      else
        if (reverse == true && PlateOffset <= 0 && (isInsufficientBal == true))
        {
            isInsufficientBal = false;
            reverse = false;
            PlateOffset = 0;            
        }
    }

    /// <summary>
    /// Runs the same slide, hold and return as moveBanner, with the same PlateOffset, reverse and
    /// StartTime, but ends only when isInsufficientBal1 is set, so the two messages can't slide at
    /// once without sharing one position.
    /// </summary>
    public void moveBanner1()
    {
        if (PlateOffset <= PlateMovement && reverse == false)
        {
            PlateOffset = PlateOffset + 4;
        }
        else
        {
            if (reverse == false)
            {
                reverse = true;
                StartTime = Time.time;
            }
        }

        if (reverse == true && PlateOffset >= 0 && ((Time.time - this.StartTime) >= 3))
        {
            PlateOffset = PlateOffset - 4;

        }

        else
        if (reverse == true && PlateOffset <= 0 && (isInsufficientBal1 == true))
        {
            isInsufficientBal1 = false;
            reverse = false;
            PlateOffset = 0;
        }
    }

    //back to the start of moveBanner's slide, with no message waiting on it
    public void ResetBannerFlags()
    {
        // Clearing both message flags as well as the position means neither moveBanner nor
        // moveBanner1 can finish a slide left over from before.
        PlateOffset = 0;
        reverse = false;
        isInsufficientBal = false;
        isInsufficientBal1 = false;
    }
}
