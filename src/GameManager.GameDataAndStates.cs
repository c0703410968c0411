/*
 * Sets up the cricket game's saved settings, its built-in tournament data and its table of menu
 * screens, and holds a few simple screens and scene-loading helpers. setGameData writes
 * first-launch defaults to PlayerPrefs, fills the team, player and fixture collections, and can
 * wipe saved data in the editor. It then copies the stored values into GameManager fields and the
 * sound singleton. RegisterGameStates maps each GAME_STATE to a drawing method. Those methods move
 * between screens by calling GameStates.SetCurrent_State_TO. LoadLevel stops the menu music, runs
 * the quit handlers and switches scenes.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
	public void setGameData()
	{
		// A missing "FirstTime" key reads as 0 in PlayerPrefs, so this block runs on a fresh
		// install and again after the editor reset below writes 0 back.
		if (PlayerPrefs.GetInt("FirstTime") == 0)
		{
			PlayerPrefs.SetInt("Initial_coin", 2000);
			PlayerPrefs.SetInt("Total_PowerUp", 0);
			Total_level = 1;
			PlayerPrefs.SetInt("TotalCoinsEarned" , 2000);
			PlayerPrefs.SetString("Bat0", "true");
			PlayerPrefs.SetString("Bat1", "false");
			PlayerPrefs.SetString("Bat2", "false");
			// Setting the flag inside the block means the defaults are written once and later
			// launches keep the player's coins, bats and toggles.
			PlayerPrefs.SetInt("FirstTime" , 1);
			PlayerPrefs.SetInt("LiveScoreON" , 0);
			PlayerPrefs.SetInt("QCoinsAdded" , 0);
			PlayerPrefs.SetInt("TCoinsAdded" , 0);
			PlayerPrefs.SetInt("HCoinsAdded", 0);
			PlayerPrefs.SetInt("soundON" , 1);
			PlayerPrefs.SetInt("commentaryON" , 1);
		}
		else
		{
		}
		
		// These indexes, the opener flag and every collection below are filled on each call,
		// whatever the first-launch branch did. Nothing here clears the collections first, so they
		// must start empty.
		BowlerIndex = 0;
		BatsManIndex = 2;

		selectOpener = true;

		TEAMS.Add("INDIA");
		TEAMS.Add("PAKISTAN");
		TEAMS.Add("SOUTH AFRICA");       
		TEAMS.Add("SRI LANKA");
		TEAMS.Add("NEW ZEALAND");
		TEAMS.Add("ENGLAND");
		TEAMS.Add("AUSTRALIA");
		TEAMS.Add("BANGLADESH");

		// Each roster is one string of eleven '#'-separated names. Position i lines up with
		// position i in the team's BatsMan_Type and BatsMan_StrikeRate strings, so edits must keep
		// all three in step.
		Team.Add("INDIA", "S Dhuvan#R Shurma#V Kohlee (c)#L Ruhule#MS Dhonee#H Pandiya" +   
					"#R Jadija#A Rahune#B Kumaar#U Yadaav#J Buumrah");

		Team.Add("PAKISTAN", "S Ahmad (c)#A Shehzud#H Aly#B Azaam#F Ashraaf#I Wazim#J Khaan#S Khaan#F Zammaan#M Haffez#K Akknal");
        									
		Team.Add("SOUTH AFRICA", "H Aamlaa#Q Kockk#F Plesiss#AB d Villers (c)#J Dumini#C Moris#M Morcel#K Rabuda#I Taheer#W Parnnell#K Muhraj");      // South Africa
        									
		Team.Add("SRI LANKA", "D Chaanimal#U Tharnaga(c)#D Chimera#A Danajiya#N Dickwala#V Farnendo#D Gunathalika#L Tirimanne" +       // Sri Lanka
					          "#S Lakmala#S Pathhiraana#L Sandakaan");

		Team.Add("NEW ZEALAND", "K Williamsoon (c)#C de Grandom#T Latemm#M Gupteel#A Milan#M Henny#T Bout#T Southi" +
					          "#M Saanter#R Tayloor#G Workar");
        									
		Team.Add("ENGLAND", "E Moorgan (c)#M Aly#J Barstoow#S Bilings#A Haales#J balle#L Punket#M Wud#D Wiley#A Rasid" +
					           "#J Bal");
        									
		Team.Add("AUSTRALIA", "S Smiith (c)#D Warnerr#J Faukler#J Hazewud#T Heed#P Cuminne#G Maxxwel#M Stinios#A Zamppa" +
					          "#M Vades#K Reechardsan");
        									
		Team.Add("BANGLADESH", "T Iqball#S Rayman#M Mortaze (c)#N Hassaun#I Kuyees#Mahmudllah#S Isylam#T Ahmad#M Rehman#R Husain#M Hasun");

		// The eight teams split four and four. The team keys must match the TEAMS entries exactly,
		// because the other tables are looked up by the same strings.
		Group_A.Add("INDIA");
		Group_A.Add("PAKISTAN");
		Group_A.Add("SOUTH AFRICA");
		Group_A.Add("SRI LANKA");

		Group_B.Add("NEW ZEALAND");
		Group_B.Add("ENGLAND");
		Group_B.Add("AUSTRALIA");
		Group_B.Add("BANGLADESH");


		// "LH"/"RH" per player, in roster order.
		BatsMan_Type.Add("INDIA", "LH#RH#RH#LH#RH#RH#LH#RH#RH#RH#RH");
		BatsMan_Type.Add("PAKISTAN", "RH#RH#RH#RH#LH#LH#RH#RH#LH#RH#RH");
		BatsMan_Type.Add("SOUTH AFRICA", "RH#LH#RH#RH#LH#RH#LH#LH#RH#RH#RH");
		BatsMan_Type.Add("SRI LANKA", "RH#LH#RH#LH#LH#RH#RH#RH#RH#LH#RH");
		BatsMan_Type.Add("NEW ZEALAND", "RH#LH#RH#RH#LH#RH#RH#RH#LH#RH#LH");
		BatsMan_Type.Add("ENGLAND", "LH#LH#RH#RH#RH#RH#RH#RH#LH#RH#RH");
		BatsMan_Type.Add("AUSTRALIA", "RH#LH#RH#LH#LH#RH#RH#LH#RH#LH#RH");
		BatsMan_Type.Add("BANGLADESH", "LH#RH#RH#RH#LH#RH#LH#LH#LH#RH#RH");

		// Per-player values in roster order, stored as text and split on '#'.
		BatsMan_StrikeRate.Add("INDIA", "92.68#87.08#91.73#80.78#88.46#118.74#85.29#78.72#75.17#59.85#35.48");
		BatsMan_StrikeRate.Add("PAKISTAN", "86.93#72.08#74.46#84.27#88.64#98.62#55.05#76.87#94.34#75.60#83.94");
		BatsMan_StrikeRate.Add("SOUTH AFRICA", "89.21#94.63#87.81#101.07#83.55#97.6#75.0#83.77#73.29#78.40#56.63");
		BatsMan_StrikeRate.Add("SRI LANKA", "74.37#75.98#65.16#56.42#93.86#61.36#85.77#71.12#53.92#86.68#30.56");
		BatsMan_StrikeRate.Add("NEW ZEALAND", "83.58#112.81#81.47#87.26#101.82#98.84#74.05#101.88#86.45#82.04#74.75");
		BatsMan_StrikeRate.Add("ENGLAND", "88.59#108.35#94.42#93.23#96.67#98.09#101.98#97.37#69.02#111.02#100");
		BatsMan_StrikeRate.Add("AUSTRALIA", "87.13#96.44#104.34#63.64#88.75#74.07#123.93#105.19#58.33#47.91#115.38");
		BatsMan_StrikeRate.Add("BANGLADESH", "78.56#55.17#89.00#80.56#48.81#76.26#57.01#40.96#30.12#45.14#74.59");

		// Every team gets the same eleven values here. Each entry also carries a trailing "f"
		// inside the string, as it does in Bowler_Average.
		Run_Rate.Add("INDIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("PAKISTAN", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("SOUTH AFRICA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("SRI LANKA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("NEW ZEALAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("ENGLAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("AUSTRALIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("BANGLADESH", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");

		// "No" appears among the hand values and in Bowler_Bowling_Type below. Its positions in
		// the two tables differ, for example the fifth India entry.
		Bowler_Type.Add("INDIA", "Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand" +           
				 				"#Right-Hand#Right-Hand#Right-Hand");
    
		Bowler_Type.Add("PAKISTAN", "No#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Left-Hand#Right-Hand#Left-Hand" +            
								    "#Right-Hand#No");
    
		Bowler_Type.Add("SOUTH AFRICA", "Right-Hand#No#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand" +            
									    "#Right-Hand#Left-Hand#Right-Hand");
    
		Bowler_Type.Add("SRI LANKA", "Right-Hand#No#Right-Hand#Left-Hand#No#Right-Hand#Right-Hand#No#Right-Hand#Left-Hand" +              
									 "#Left-Hand");
    
		Bowler_Type.Add("NEW ZEALAND", "Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand" +              
								"#Left-Hand#No#Left-Hand");
    
		Bowler_Type.Add("ENGLAND", "Right-Hand#Right-Hand#Right-Hand#No#Right-Hand#Right-Hand#Right-Hand#Right-Hand" +              
								   "#Left-Hand#Right-Hand#Right-Hand");
    
		Bowler_Type.Add("AUSTRALIA", "Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Left-Hand" +             
									 "#Right-Hand#Right-Hand#Right-Hand");
    
		Bowler_Type.Add("BANGLADESH", "No#Right-Hand#Right-Hand#No#No#Right-Hand#Left-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand");

		Bowler_Bowling_Type.Add("INDIA", "Spin#Spin#Medium Fast#Spin#No#Medium Fast#Spin#Spin#Medium Fast#Medium Fast#Medium Fast");
		Bowler_Bowling_Type.Add("PAKISTAN", "No#Spin#Medium Fast#Spin#Medium Fast#Spin#Fast#Spin#Spin#Spin#No");
		Bowler_Bowling_Type.Add("SOUTH AFRICA", "Medium Fast#No#Spin#Medium Fast#Spin#Medium Fast#Fast#Fast#Medium Fast#Medium Fast#Spin");
		Bowler_Bowling_Type.Add("SRI LANKA", "Spin#No#Spin#Spin#No#Medium Fast#Medium Fast#No#Medium Fast#Spin#Spin");
		Bowler_Bowling_Type.Add("NEW ZEALAND", "Spin#Medium Fast#Medium Fast#Spin#Medium Fast#Medium Fast#Medium Fast#Spin#Spin#No#Spin");
		Bowler_Bowling_Type.Add("ENGLAND", "Medium Fast#Spin#Medium Fast#No#Medium Fast#Medium Fast#Fast#Fast#Medium Fast#Spin#Medium Fast");
		Bowler_Bowling_Type.Add("AUSTRALIA", "Spin#Medium Fast#Medium Fast#Medium Fast#Spin#Spin#Spin#Fast#Medium Fast#Medium Fast#Medium Fast");
		Bowler_Bowling_Type.Add("BANGLADESH", "No#Spin#Medium Fast#No#No#Spin#Spin#Fast#Medium Fast#Fast#Spin");

		Bowler_Average.Add("INDIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("PAKISTAN", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("SOUTH AFRICA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("SRI LANKA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("NEW ZEALAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("ENGLAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("AUSTRALIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("BANGLADESH", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");

		// The ground index is forced back to 0 on every call, not only on first launch.
		PlayerPrefs.SetInt("GroundIndex", 0);
		GROUND.Add("BRIT OVAL");
		GROUND.Add("EDGBASTON");
		GROUND.Add("SWALEC");

		// Each string holds three opponents from the team's own group, then three grounds. Field k
		// pairs with field k+3. INDIA plays SOUTH AFRICA at SWALEC, and SOUTH AFRICA's first pair
		// is INDIA at SWALEC, so both sides of a fixture must name the same ground.
		Matches.Add("INDIA", "SOUTH AFRICA#SRI LANKA#PAKISTAN#SWALEC#BRIT OVAL#EDGBASTON");
		Matches.Add("PAKISTAN", "SRI LANKA#SOUTH AFRICA#INDIA#BRIT OVAL#EDGBASTON#EDGBASTON");
		Matches.Add("SOUTH AFRICA", "INDIA#PAKISTAN#SRI LANKA#SWALEC#EDGBASTON#SWALEC");
		Matches.Add("SRI LANKA", "PAKISTAN#INDIA#SOUTH AFRICA#BRIT OVAL#BRIT OVAL#SWALEC");

		Matches.Add("NEW ZEALAND", "ENGLAND#AUSTRALIA#BANGLADESH#EDGBASTON#EDGBASTON#BRIT OVAL");
		Matches.Add("ENGLAND", "NEW ZEALAND#BANGLADESH#AUSTRALIA#EDGBASTON#BRIT OVAL#SWALEC");
		Matches.Add("AUSTRALIA", "BANGLADESH#NEW ZEALAND#ENGLAND#SWALEC#EDGBASTON#SWALEC");
		Matches.Add("BANGLADESH", "AUSTRALIA#ENGLAND#NEW ZEALAND#SWALEC#BRIT OVAL#BRIT OVAL");

		// Runs only when the ResetDataBase flag is set and the game runs in the Unity editor. It
		// comes after the first-launch block, so it overwrites whatever that block just wrote.
		if (ResetDataBase && Application.isEditor)
		{
			// DeleteAll removes every key, and the writes that follow rebuild the defaults the
			// rest of this method reads.
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetInt("SPRING BAT", 0);
			PlayerPrefs.SetInt("VAMPIRE BATSMAN", 0);
			PlayerPrefs.SetInt("BAT MAD UMPIRE", 0);
			PlayerPrefs.SetInt("FIRE BALL", 0);
			PlayerPrefs.SetInt("SPEED BALL", 0);
			PlayerPrefs.SetInt("BALL MAD UMPIRE", 0); 

			PlayerPrefs.SetInt("TournamentplayerTeamIndex", 0);
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
			PlayerPrefs.SetInt("playerTournamentRoundIndex", 0);
			PlayerPrefs.SetInt("playerTournamentWinCount", 0);

			// The achievement and store names are used as PlayerPrefs keys, and each is cleared to
			// 0.
			for (int i = 0; i < AchievementIcons.Length; i++)
			{
				PlayerPrefs.SetInt(AchievementIcons[i], 0);
			}

			for (int i = 0; i < StoreProducts.Length; i++)
			{
				PlayerPrefs.SetInt(StoreProducts[i], 0);
			}

			PlayerPrefs.SetInt("TotalCoinsEarned" , 0);
			
			// The point table is reset in memory and saved before getGroupTableData below reads
			// tournament data back.
			ResetGroupsPointTable ();
			saveGroupTable ();

			PlayerPrefs.SetInt("showBowlingTutorial", 0);
			PlayerPrefs.SetInt("showBattingtutorial", 0);
			PlayerPrefs.SetInt("showFunModeTutorial", 0);

			PlayerPrefs.SetInt("no_oldMatchRuns", 0);
			PlayerPrefs.SetInt("no_oldFunBallPlayed", 0);

			PlayerPrefs.SetInt("cameraCount" , 0);
			PlayerPrefs.SetInt("controlCount" , 1);
			
			PlayerPrefs.SetInt("LiveScoreON" , 0);
			PlayerPrefs.SetInt("FirstTime", 0);
			PlayerPrefs.SetInt("GameFirstStart", 0);
			PlayerPrefs.SetInt("Initial_coin", 2000);
			PlayerPrefs.SetInt("PowerUp", 0);
			PlayerPrefs.SetInt("Total_Runs", 0);
			PlayerPrefs.SetInt("Match_Runs", 0);
			PlayerPrefs.SetInt("FirstTimeSplash", 0);
			PlayerPrefs.SetInt("FirstTimeHITMode", 0);
			Total_level = 1;
			PlayerPrefs.SetString("Bat0", "true");
			PlayerPrefs.SetString("Bat1", "false");
			PlayerPrefs.SetString("Bat2", "false");
			PlayerPrefs.SetInt("WTotal_PowerUp", 0);
			// Reads the 2000 written just above, so the earlier 0 for TotalCoinsEarned ends up as
			// 2000.
			PlayerPrefs.SetInt("TotalCoinsEarned" , PlayerPrefs.GetInt("Initial_coin")); 
			PlayerPrefs.SetInt("soundON" , 1);
			PlayerPrefs.SetInt("commentaryON" , 1);
		}

		getGroupTableData();
		TournamentplayerTeamIndex = PlayerPrefs.GetInt("TournamentplayerTeamIndex");
		playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");
		// A stored 0, or no key at all, puts the player in group A. Any other value means group B.
		isPlayerInGroupA = PlayerPrefs.GetInt("isPlayerInGroupA") == 0 ? true : false;
		playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");

		// Read again into Total_Coins further down, so both fields start from the same stored
		// value.
		TotalCoinsEarned = PlayerPrefs.GetInt("TotalCoinsEarned"); 	

		// Above 1024 pixels wide, the touch area's size scales from a 960x640 layout. At 1920x1200
		// the width is 570*1920/960 = 1140 and the height is 410*1200/640 = 768.75. The position
		// stays fixed at 700,244.
		if (Screen.width > 1024)  //1920x1200
		{
			touchZone = new Rect(700, 244, 570 * Screen.width / 960f, 410 * Screen.height / 640f);
		}
		else //1024x576
		{
			touchZone = new Rect (306, 122f, 570, 410);
		}

		battingScreenCount = 1;
		bowlingScreenCount = 6;
		
		if(!PlayerPrefs.HasKey("controlCount"))
			PlayerPrefs.SetInt("controlCount", 1);
		
		// Keeps the stored camera value at 1 or more, including the 0 that the reset writes.
		// Otherwise the subtraction below could go negative.
		if(PlayerPrefs.GetInt ("cameraCount") <= 0)
		PlayerPrefs.SetInt("cameraCount", 1);

		// Stored values start at 1 and the field starts at 0. A stored 1 gives cameraCount 0 and
		// no back view, and a stored 2 gives 1 and the back view.
		cameraCount = PlayerPrefs.GetInt("cameraCount") - 1;		
		isBackview = cameraCount == 0 ? false : true;
				
		controlCount = PlayerPrefs.GetInt("controlCount");
		// Only an exact 1 counts as on. Any other stored value turns sound or commentary off.
		soundCount = PlayerPrefs.GetInt("soundON") == 1 ? 1 : 0;
		commentraryCount = PlayerPrefs.GetInt("commentaryON") == 1 ? 1 : 0;

		// MySound.SharedInstance must exist before setGameData runs, because both modes are pushed
		// to it here.
		MySound.SharedInstance.setSoundMode(soundCount == 1 ? true : false);
		MySound.SharedInstance.setCommentaryMode(commentraryCount == 1 ? true : false);
		
		Total_Coins = PlayerPrefs.GetInt("TotalCoinsEarned");
		Total_PowerUp = PlayerPrefs.GetInt("Total_PowerUp");
		Total_Runs = PlayerPrefs.GetInt("Total_Runs");
		Match_Runs = PlayerPrefs.GetInt("Match_Runs");
		Bat0 = PlayerPrefs.GetString("Bat0");
		Bat1 = PlayerPrefs.GetString("Bat1");
		Bat2 = PlayerPrefs.GetString("Bat2");
	}

	/// <summary>
	/// Each GAME_STATE is bound to a method through a CurrentState delegate. A screen is reachable
	/// only if its state is registered here before GameStates switches to it.
	/// </summary>
	public void RegisterGameStates()
	{
		GameStates.RegisterStates ( GAME_STATE.FHC_GAME_DOWNLOAD_POPUP, new CurrentState ( GameDownload_PopUp ) );
		GameStates.RegisterStates ( GAME_STATE.WARN_POP_UP, new CurrentState ( Warning_PopUp ) );
		GameStates.RegisterStates ( GAME_STATE.DAILY_BONUS, new CurrentState ( DailyBonus ) );
		GameStates.RegisterStates ( GAME_STATE.FHC_COMMINGSOON, new CurrentState ( CommingSoon ) );
		GameStates.RegisterStates ( GAME_STATE.FHC_MAIN_GAME_LOAD, new CurrentState ( MainGameLoad ) );
		GameStates.RegisterStates ( GAME_STATE.LOADING, new CurrentState ( Loading ) );
		GameStates.RegisterStates ( GAME_STATE.SOUND_ONOFF, new CurrentState ( SoundOnOff ) );
		GameStates.RegisterStates ( GAME_STATE.MAIN_MENU, new CurrentState ( MainMenu ) );
		GameStates.RegisterStates ( GAME_STATE.SELECT_TEAM, new CurrentState ( SelectTeam ) );
		GameStates.RegisterStates ( GAME_STATE.GAMECENTER, new CurrentState ( GameCenter ) );
		GameStates.RegisterStates ( GAME_STATE.ABOUT_US, new CurrentState ( AboutUs ) );
		GameStates.RegisterStates ( GAME_STATE.HELP, new CurrentState ( help ) );
		GameStates.RegisterStates ( GAME_STATE.INGAME, new CurrentState ( InGame ) );
		GameStates.RegisterStates ( GAME_STATE.PAUSE_MENU, new CurrentState ( PauseMenu ) );
		GameStates.RegisterStates ( GAME_STATE.SCORE_BOARD, new CurrentState ( ScoreBoard ) );
		GameStates.RegisterStates ( GAME_STATE.STORE, new CurrentState ( store ) );		
		GameStates.RegisterStates ( GAME_STATE.ACHIEVEMENTS, new CurrentState ( Achievements ) );
		GameStates.RegisterStates ( GAME_STATE.SELECT_TEAM_TOUR, new CurrentState ( SelectTeamTour ) );
		GameStates.RegisterStates ( GAME_STATE.GROUP_POINTS_TABLE, new CurrentState ( GroupsPointTable ) );
		GameStates.RegisterStates ( GAME_STATE.INNINGS_END, new CurrentState ( InningsEnd ) );
		GameStates.RegisterStates ( GAME_STATE.PAUSE_TO_MAIN_MENU, new CurrentState ( Pause_Main_Menu ) );
		GameStates.RegisterStates ( GAME_STATE.GAME_DECISION, new CurrentState ( GameDecision ) );
		GameStates.RegisterStates ( GAME_STATE.START_BATSMAN_SELECT_SCREEN, new CurrentState ( StartBatsmanSelectScreen ) );

		GameStates.RegisterStates ( GAME_STATE.BATSMAN_SELECT_SCREEN, new CurrentState ( BatsmanSelectScreen ) );
		GameStates.RegisterStates ( GAME_STATE.BOWLER_SELECT_SCREEN, new CurrentState ( BowlerSelectScreen ) );

		GameStates.RegisterStates ( GAME_STATE.POPUP_SUCCESS, new CurrentState ( PopUP_Success ) );		
		GameStates.RegisterStates ( GAME_STATE.SETTINGS, new CurrentState ( settings ) );
		GameStates.RegisterStates ( GAME_STATE.GAMEDATASAVE_POPUP, new CurrentState ( GameDataSave_Popup ) );
		GameStates.RegisterStates ( GAME_STATE.SPIN_TO_WIN, new CurrentState ( Spin_To_Win ) );
		
		// NONE is registered as well, so switching to it calls the None method.
		GameStates.RegisterStates ( GAME_STATE.NONE, new CurrentState ( None ) );
	}
	
	/// <summary>
	/// The screen is redrawn and its input checked on each call. Any of three inputs returns to
	/// GameStates.previousState: the invisible 100x65 area, the back button or the device back key.
	/// </summary>
	void CommingSoon ()
	{
		gui.DrawTexture ( 0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG );
		gui.DrawTexture ( 0, 0, 960, 41, IMAGE_TYPE.FHC_MM_HEADER_BG );
		gui.DrawTexture ( 0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG );
		gui.Label ( 369, 264, 300, 115, "Coming Soon...", 50, newGameFontColor, TextAnchor.MiddleCenter );
		if ( gui.Button ( 0, 572, 100, 65, "", GUIStyle.none ) || gui.Button ( 14, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_BACK_NORMAL,  IMAGE_TYPE.FHC_BTN_COMMON_BACK_ACTIVE, false, null, string.Empty ) || gui.isBackKeyPressed )
		{
			// The key flag is cleared before leaving so the same press does not also trigger a
			// back action on the previous screen.
			gui.isBackKeyPressed = false;
			GameStates.SetCurrent_State_TO ( GameStates.previousState );
		}
	}

	/// <summary>
	/// Stays on the loading art until isMenuCount is set to 1, then moves to the main menu.
	/// </summary>
	void MainGameLoad ()
	{
		gui.DrawTexture ( 0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG );
		gui.DrawTexture ( 0, 0, 960, 41, IMAGE_TYPE.FHC_MM_HEADER_BG );
		gui.DrawTexture ( 0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG );
		gui.DrawTexture ( 320, 95, 348, 312, IMAGE_TYPE.FHC_TEX_MM_GAMENAME );
		gui.Label ( 665, 590, 300, 50, "LOADING...", 50, newGameFontColor, TextAnchor.MiddleCenter );
		if ( isMenuCount == 1)
		{
			GameStates.SetCurrent_State_TO ( GAME_STATE.MAIN_MENU );
		}
	}
	
	void Loading ()
	{
		gui.DrawTexture ( 0, 0, 960, 640,IMAGE_TYPE.TEX_BG_LOADING );
		
		// Switches after five seconds measured from StartTime.
		if(Time.time - StartTime >= 5.0f)
		{
			// StartTime is reset before the switch so the next timed check counts from this
			// moment.
			StartTime = Time.time;
			GameStates.SetCurrent_State_TO ( GAME_STATE.SOUND_ONOFF );
		}
	}

	void SoundOnOff()
	{
		// Both buttons lead to the same splash state.
		if ( gui.Button ( 450, 70, 50, 30, IMAGE_TYPE.BTN_PLAY_NORMAL, IMAGE_TYPE.BTN_PLAY_ACTIVE, transform, null, string.Empty ) )
		{
			GameStates.SetCurrent_State_TO ( GAME_STATE.SPLASH_SCREEN );
		}
		if ( gui.Button ( 570, 70, 50, 30, "On" ) )
		{
			GameStates.SetCurrent_State_TO ( GAME_STATE.SPLASH_SCREEN );
		}
	}
    
	/// <summary>
	/// Total_Runs is first reloaded from PlayerPrefs, so the write below stores back the saved
	/// value, not the field's value from before the call. Coins go under the "Initial_coin" key
	/// before SaveData runs.
	/// </summary>
	public void SaveInGameData()
	{
		Total_Runs = PlayerPrefs.GetInt("Total_Runs");
		PlayerPrefs.SetInt("Initial_coin", Total_Coins);
		PlayerPrefs.SetInt("Total_PowerUp", Total_PowerUp);
		PlayerPrefs.SetInt("Total_Runs", Total_Runs);
		SaveData();
	}

	/// <summary>
	/// Failures while stopping the menu music are caught and ignored, so a missing camera or sound
	/// problem never stops the scene change.
	/// </summary>
	void LoadLevel(string LevelName)
	{
		try
		{
			if (Camera.main != null)
					MySound.StopSound(SOUND_CLIP.MAIN_MENU, Camera.main.transform);
		}
		catch (Exception)
		{
		}

		// isLoading is set and DataPrefix saved before the quit handlers run, so those handlers
		// and the next scene see both.
		isLoading = true;
		PlayerPrefs.SetString("DataPrefix", DataPrefix);
		OnApplicationQuit();
		OnApplicationKill();
		Application.LoadLevel(LevelName);
	}

	
	/// <summary>
	/// A coroutine, so it must be started with StartCoroutine. It leaves the current screen up for
	/// one second before the scene is loaded, without running LoadLevel's music and save steps.
	/// </summary>
	IEnumerator WaitForLoadingScreen(string LevelName)
	{
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(LevelName);		
	}
}
