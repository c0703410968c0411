/*
 * Runs one cricket match scene as a state machine. setCurrentInGameStateTo performs the entry
 * actions of each INGAME_STATES value and installs a per-frame handler in _currentState;
 * UpdateState calls that handler and then draws the HUD, banners, effects and achievements. Start
 * either rebuilds a saved match from PlayerPrefs keys built on DataPrefix, or resets the counters
 * for a new match, and then enters the first state. Ball outcomes arrive through BallsTypeList and
 * the wicket, four, six and run sequence lists. setOverDetails rebuilds the over from those lists
 * and leads to CheckGameStatus and CheckGameDecision, which settle innings and results;
 * SaveIngameMatchPrefs writes the keys back so a later Start can resume.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds the match counters and flags as fields and drives the other match singletons (batsman,
/// bowler, ball, umpire, wicket keeper, camera, effects) through their SharedInstance properties.
/// </summary>
public class InGamecontroller : MonoBehaviour
{
	/// <summary>
	/// Signature of the per-frame state handlers: a method with no parameters and no result that is
	/// stored in _currentState.
	/// </summary>
	public delegate void CurrentState();
	/// <summary>
	/// Start, OnDestroy and several state entries set this to null, so the next SharedInstance read
	/// searches the scene again.
	/// </summary>
	static InGamecontroller _instance = null;

	public static InGamecontroller SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				// FindObjectOfType returns null when no active controller exists, so callers can
				// still get null here, and the search repeats on every read until one is found.
				_instance = UnityEngine.Object.FindObjectOfType(typeof(InGamecontroller)) as InGamecontroller;
			}
			return _instance;
		}
	}

	/// <summary>
	/// Last state passed to setCurrentInGameStateTo, and compared against by other methods; for
	/// example, setOverDetails will not close an over while this is BOWLER_RETURN_BACK.
	/// </summary>
	public INGAME_STATES currentState;
	/// <summary>
	/// Handler for currentState, run once per UpdateState call. It is null for NONE and
	/// UMPIRE_DECISION, so nothing state-specific runs in those states.
	/// </summary>
	public CurrentState _currentState;

	public bool isPlayerBatting;
	public bool takeRunDecision;
	/// <summary>
	/// isLeftSideBowler starts true and is set back to true at innings end. When the player bats,
	/// SET_GAMEPLAY rolls it again each ball; when the player bowls, the HUD toggle sets it.
	/// </summary>
	public bool isLaftShot,isBowlingOnly,isLeftSideBowler=true,isBattingOnly,isBattingBowling,isFreeHit,isResetFreeHitFlag,showSideSelectionBtn;
	bool isEnableFieldingSelection;
	public Transform playerBatsMan_RH;
	public Transform OpponentBatsMan_RH;
	/// <summary>
	/// BALL_TYPE of each delivery in the current over, extras included. setOverDetails derives the
	/// legal-ball and extras counts from this list, and SaveIngameMatchPrefs stores it entry by
	/// entry.
	/// </summary>
	public ArrayList BallsTypeList = new ArrayList() ;
	/// <summary>
	/// These hold 0/1 flags, one per delivery. START_BOWLING appends a 0 for each ball, and the
	/// hat-trick checks count trailing runs of 1s. All four lists are cleared when an over ends.
	/// </summary>
	public ArrayList WicketSequenceList = new ArrayList();
	public ArrayList FourSequenceList = new ArrayList();
	public ArrayList SixSequenceList = new ArrayList();
	public ArrayList RunsSequenceList = new ArrayList();

	public Transform[] RunPositons;
	/// <summary>
	/// Filled by loadBatsManClips, with one slot per BATSMAN_STATES value.
	/// </summary>
	public AnimationClip[] BatsmanAnimationClips;
	public AnimationClip[] FieldersAnimationClips;

	// TEAM TEXTURES///////////////////////////////////////////////////
	public Material playerMaterial;
	public Material playerPropsMaterial;
	public Material PlayerhelmetPropsMaterial;
	public Material OpponenthelmatePropsmaterial;
	public Material WicketkeeperHelmateMaterial;
	public Material RunnerHelmateMaterial;

	public Material opponentMaterial;
	public Material opponentPropsMaterial;
	public Material RunnerMaterial;
	public Material RunnerPropsMaterial;
	public Material fielderMaterial;
	public Material FielderPropsMaterial;

	public Transform stumps;
	public Transform ExitPosition;
    public Transform BatsManEnterPosition;
    public Transform RunnerEnterPosition;

	/// <summary>
	/// The toss actors are created on entering TOSS_SCREEN, their animations are stopped at
	/// TOSS_RESULT, and they are destroyed at START_BATSMAN_SELECT_SCREEN.
	/// </summary>
	GameObject TossUmpireObject;
	GameObject TossPlayerCaptain;
	GameObject TossOpponentCaptain;
	/// <summary>
	/// Twenty labels that line up with the twenty FieldingPositions. The first ten serve
	/// left-handed batsmen and the second ten serve the others, so FieldingIndex (0-9) shows the
	/// same label for either half.
	/// </summary>
	string[] FieldingType = new string[] {"Normal 1","Normal 2","Normal 3","Open 1","Open 2","Open 3","Open 4","Defend 1","Defend 2","Defend 3",
		"Normal 1","Normal 2","Normal 3","Open 1","Open 2","Open 3","Open 4","Defend 1","Defend 2","Defend 3"};

	/// <summary>
	/// Index into Fielders of the fielder last activated by ActivateNearFielder. The value -1 means
	/// none, and resetPlayers sets it back to -1 for every ball.
	/// </summary>
	int FielderIndexPrev = -1;
	GameObject StumpsObject;
	public Transform[] FieldingPositions;

	public bool showBowlingTutorial,showBattingtutorial,showPlayerSelectScreenAtStart,showFunModeTutorial;

	/// <summary>
	/// Indexed by playerTeamIndex or opponentTeamIndex in the HUD and on the exit strip, so both
	/// name arrays need an entry for every team index in use.
	/// </summary>
	private string[] CountryNames = new string[] {"IND","PAK","SA","SL","NZ","ENG","AUS","BAN"};
	private string[] CountryNames_Full = new string[] {"INDIA","PAKISTAN","SOUTH AFRICA","SRI LANKA","NEW ZEALAND","ENGLAND", "AUSTRALIA","BANGLADESH"};
	public bool readytoplayflag;
	bool facebookpostflag;
	public bool
		use_Power_SpringBat,
		use_Power_VampireBatsMan,
		use_Power_BatMadUmpire,
		use_Power_JumpToSemiFinal,
		use_Power_FireBall,
		use_Power_SpeedBall,
		use_Power_BallMadUmpire;

	public int   Xpos = 0, Ypos = 0;
	/// <summary>
	/// Read from PlayerPrefs in Start and placed in front of most match keys, so matches saved
	/// under different prefixes are stored apart.
	/// </summary>
	public string DataPrefix;
	public GameObject Ball_Trail;
	public GameObject FireWork_1, FireWork_2, FireWork_3, FireWork_4,_newFireWorksEffect;

	/// <summary>
	/// NoOfBallsThrown counts deliveries and goodBallCnt counts the legal balls of the current
	/// over; when goodBallCnt reaches 6, setOverDetails increments NoOfOversDone and zeroes both.
	/// HatrickMaidenOvers counts consecutive maiden overs bowled by the player.
	/// </summary>
	public int
		TotalOversToPlay,
		NoOfBallsThrown,
		goodBallCnt = 0,
		NoOfOversDone,
		TotalGameExtras,
		OverExtras,
		WicketCount,
		TargetRuns ,
		THE_DESOLATOR_overWicketCount ,
		THE_WRECKING_BALL_overWicketCount ,
		HatrickCount,
		TournamentWicketCount,
		TotalWicketCount,
		HatrickMaidenOvers;
	/// <summary>
	/// Runs per six legal balls, recomputed by setOverDetails. It also selects the coin band in
	/// calculateCoinsEarned.
	/// </summary>
	public float RunRate;
	/// <summary>
	/// RunsAtStartOfOver is compared with CurrentMatchRuns to detect a maiden and to add the over's
	/// runs to the bowler. The hit counters feed checkForAchievement, which zeroes each counter
	/// after its achievement unlocks.
	/// </summary>
	public int
		FourHatrickCount,
		SixHatrickCount,
		WicketsAtStartOfOver,
		MatchPartnerShip,
		InitialMatchRuns,
		PlayerTeamRuns,
		OpponentTeamRuns,
		CurrentMatchRuns,
		RunsAtStartOfOver,
		Achievement_RunsAtStartOfOver_20,
		Achievement_RunsAtStartOfOver_30,
		Temp4sHattrik 	 ,Temp6sHattrik,
		sixHitCount_POWER_HITTER,
		sixHitCount_ThunderBlade ,
		fourHitCount_serialHitter,
		fourHitCount_BoundaryBlaster ;
	/// <summary>
	/// Each Check_ flag lets its achievement unlock at most once while the flag stays false; game
	/// start and innings end set the first four back to true.
	/// </summary>
	public bool  isSixBallOneRunEach ,ishattrikDone,
		Check_RAISE_TO_BAT,
		Check_QUICK_HITTER,
		Check_RUN_MACHINE,
		Check_MASTER_BLASTER,
	Check_BATSMEN_DILEMMA,
	Check_BATSMEN_NIGHTMARE,	
	Check_BALL_BLASTER,
	Check_GOLDEN_OVER_BAT;

	/// <summary>
	/// runsRequireToWin and ballsRemaining are recalculated by CalculateRequiredRunRate
	/// (ballsRemaining also by DisplayHUD) and saved for resuming.
	/// </summary>
	public int
		sixHitCount_QUICK_CHALLANGE1,
		fourHitCount_QUICK_CHALLANGE1,

		runsRequireToWin,
		ballsRemaining;
	/// <summary>
	/// Required rate for a chase. CalculateRequiredRunRate sets it only when balls remain, so with
	/// none left it keeps its previous value.
	/// </summary>
	float ReqRunRate = 0f;

	/// <summary>
	/// inningChange becomes true once the first innings is over, after which CheckGameStatus treats
	/// play as a chase. MatchEnd guards CheckGameDecision so that a result is settled only once.
	/// </summary>
	public bool inningChange,MatchEnd ;
	public int tempw,tempx,tempy,temph,CurrentCoinsEarned = 0;
	public bool
		isPlayerTeamWin,
		isMatchDraw,
		showLiveScore,
		isDisplayHud;

	public int Total_Coins, Total_PowerUp;

	public bool showRunRate,showLaftButton,showStrokeButton,showBackView;

	/// <summary>
	/// setCurrentInGameStateAfterDelay reads stopCoroutine, so setting it true cancels a pending
	/// delayed state change. CoroutineCalled blocks the tap that starts a ball in showPitch.
	/// </summary>
	public bool CoroutineCalled = false, stopCoroutine = false;
	/// <summary>
	/// Filled by loadFielderScripts from the tagged fielder objects. An entry is null when its
	/// object has no Fielder component, and the loops in this class skip such entries.
	/// </summary>
	public Fielder[] Fielders;
	/// <summary>
	/// Chosen field layout (0-9). While the player bowls, the HUD panel cycles it, and
	/// spawnFielders reads it.
	/// </summary>
	public int FieldingIndex;
	public Rect FieldViewRect = new Rect(768, 403, 110, 130);

	public Material umpireMaterial;
	/// <summary>
	/// In moveBannerLiveMatchScore, PlateOffset slides from 0 past PlateMovement and back again;
	/// reverse marks the return leg.
	/// </summary>
	float PlateMovement = 62;
	public bool isshowLiveScore, reverse;
	float runRateOffset;
	 
	/// <summary>
	/// In DisplayHUD, runRateOffset moves by 2 per draw: toward runrateplatemovement while moveDown
	/// is set, and back below -2 once it is cleared.
	/// </summary>
	float runrateplatemovement = 32,PlateOffset;
	public int
		no_FunBallsPlayed ,
		no_oldFunBallPlayed,
		no_oldMatchRuns;

	/// <summary>
	/// Counts HUD draws after the tap on the pitch; the loft and stroke controls appear only once
	/// it passes 40.
	/// </summary>
	public int waitforsometime;
	public bool isInGameSettingON, isLaftButtonClicked;

	public bool playSoundOnce;
	/// <summary>
	/// Limit for PlateOffset1 in moveBannerForQuickChallenge_move. StartTime holds the start of the
	/// hold period and is shared with moveBannerLiveMatchScore.
	/// </summary>
	public float PlateMovement1 = 300;
	float PlateOffset1, StartTime;
	bool reverse1;
	public static int CurrentStarCount;
	public bool isGemsPopupShown, isGemsPopupClosed;
	public int 	Previous_Runs,
		Runs_GemCount,HitScoreDifference;
	public bool isSelectPowerUp;

	public bool moveDown;
	public int x, y;
	bool playerWinToss, opponentSelectToBat;
	public int TossCount;
	public bool isBat;
	public bool isStartPlayingFunMode;
	/// <summary>
	/// Call counters in showPitch and DisplayHUD that delay tap handling and the side toggle.
	/// Entering SHOW_PITCH zeroes both.
	/// </summary>
	public int waittoTap, waittoChangeSide;
	bool isObjectiveAchieved;
	/// <summary>
	/// When this is set and the player bowls, readyToPlay starts the AI batsman running once it is
	/// inside the crease at the end line and the ball is not in a fielder's hand.
	/// </summary>
	public bool AIRunDecision;
	public bool isShowTapToPlay;
	public bool isOneRun;
	/// <summary>
	/// True shows the RUN button and false shows the CANCEL button; readyToPlay flips it on each
	/// press.
	/// </summary>
	public bool toggleRunButton = true;
	public Color fumModeColor = new Color(0f, 210f, 255f);
	public Color fumModeBestColor = new Color(10f, 36f, 50f);
	
	/// <summary>
	/// Creates the sequence lists fresh and schedules chekForTimeScale to run 0.1 s after load and
	/// then every 3 s.
	/// </summary>
	void Awake()
	{
		BallsTypeList = new ArrayList();
		WicketSequenceList = new ArrayList();
		SixSequenceList = new ArrayList();
		FourSequenceList = new ArrayList();
		RunsSequenceList = new ArrayList();

		// InvokeRepeating looks the method up by its name string, so renaming chekForTimeScale
		// without changing this string stops the check.
		InvokeRepeating("chekForTimeScale", 0.1f, 3.0f);
	}

	/// <summary>
	/// Recovers a frozen game: if GameManager asks for normal speed while Time.timeScale is 0,
	/// speed is restored through GameManager and the game state is set to INGAME.
	/// </summary>
	void chekForTimeScale()
	{
		if((GameManager.SharedInstance != null) && (GameManager.SharedInstance.TimeScale == 1.0f) && (Time.timeScale == 0.0f))
		{
			GameManager.SharedInstance.setTimeScale(1.0f);
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
		}

	}


	void OnEnable()
	{

	}

	/// <summary>
	/// Saves the match only while the static reference is set, then clears it so SharedInstance
	/// does not keep pointing at a destroyed controller.
	/// </summary>
	void OnDestroy()
	{
		if(_instance != null)
		{
			SaveIngameMatchPrefs();	
		}
        _instance = null;
	}

	// Use this for initialization
	void Start ()
	{
		// Start has two paths. With IngameFlag set, it rebuilds a saved match from the keys and
		// enters SAVEDATA_GAMEMODE, or SET_FUN_MODE in fun mode. Otherwise it resets the counters
		// for a new match and enters SHOW_ENTIRE_GROUND_VIEW, or SET_FUN_MODE.
		_instance = null;

		DataPrefix = PlayerPrefs.GetString("DataPrefix");

		string DataPrefix2 = string.Empty;
		loadBatsManClips();

		// Each branch marks which save popup applies and sets GroupNormal to 1, which later makes
		// the out flag use the DataPrefix key.
		if(GameManager.SharedInstance.isPlayingTournament)
		{
			PlayerPrefs.SetInt("TisShowGameSaveDataPopup",1);
			PlayerPrefs.SetInt("isPlayingTournamentSET",1);
			PlayerPrefs.SetInt("GroupNormal",1);
		}
		else if(GameManager.SharedInstance.isFunMode)
		{
			PlayerPrefs.SetInt("HisShowGameSaveDataPopup",1);
			PlayerPrefs.SetInt("isFunModeSET",1);
			PlayerPrefs.SetInt("GroupNormal",1);
		}
		else
		{
			PlayerPrefs.SetInt("QisShowGameSaveDataPopup",1);
			PlayerPrefs.SetInt("GroupNormal",1);
		}


		if(GameManager.SharedInstance.IngameFlag)
		{
			DataPrefix2 = DataPrefix;

			if(GameManager.SharedInstance.isFunMode)
			{
				PlayerPrefs.SetInt("isFunModeSET",1);
			}
			// The ground prefab name comes from GameManager.GROUND at the saved ground index.
			// Ground 0 gets the sunny skybox and every other index gets the night one.
			GameObject newStadiumObject = Instantiate(Resources.Load("Prefabs/Stadium/"+GameManager.SharedInstance.GROUND[PlayerPrefs.GetInt(DataPrefix2+"GroundIndexSET")])as GameObject) as GameObject;


			if(PlayerPrefs.GetInt(DataPrefix2+"GroundIndexSET") == 0)
			{
				RenderSettings.skybox = (Resources.Load("SkyBox/Sunny3 Skybox") as Material);
			}
			else
			{
				RenderSettings.skybox = (Resources.Load("SkyBox/StarryNight Skybox") as Material);
			}


			// Mode flags come from the SET keys unless all three are 0, in which case the plain
			// keys are read instead. On the SET path, the batting side is copied back to the plain
			// key, which Init, the toss and the innings swap read.
			if(!((PlayerPrefs.GetInt(DataPrefix2+"isBowlingOnlySET")==0) && (PlayerPrefs.GetInt(DataPrefix2+"isBattingOnlySET")==0) && (PlayerPrefs.GetInt(DataPrefix2+"isBattingBowlingSET")==0)))
			{
				isBowlingOnly    = PlayerPrefs.GetInt(DataPrefix2+"isBowlingOnlySET")==0? false : true;
				isBattingOnly    = PlayerPrefs.GetInt(DataPrefix2+"isBattingOnlySET")==0? false : true;
				isBattingBowling = PlayerPrefs.GetInt(DataPrefix2+"isBattingBowlingSET")==0? false : true;
				isPlayerBatting  = PlayerPrefs.GetInt(DataPrefix2+"isPlayerBattingSET")==0? false : true;
				PlayerPrefs.SetInt(DataPrefix+"isPlayerBatting",isPlayerBatting ?1:0);
			}
			else
			{
				isBowlingOnly    = PlayerPrefs.GetInt(DataPrefix+"isBowlingOnly")==0? false : true;
				isBattingOnly    = PlayerPrefs.GetInt(DataPrefix+"isBattingOnly")==0? false : true;
				isBattingBowling = PlayerPrefs.GetInt(DataPrefix+"isBattingBowling")==0? false : true;
				isPlayerBatting  = PlayerPrefs.GetInt(DataPrefix+"isPlayerBatting")==0? false : true;
			}

			// Match counters are restored from their SET copies; goodBallCnt, inningChange and
			// MatchEnd are read from plain keys.
			TotalOversToPlay = PlayerPrefs.GetInt(DataPrefix2+"TotalOversToPlaySET");
			TotalWicketCount = PlayerPrefs.GetInt(DataPrefix2+"TotalWicketCountSET");

			NoOfOversDone = PlayerPrefs.GetInt(DataPrefix2+"NoOfOversDoneSET");
			TotalGameExtras = PlayerPrefs.GetInt(DataPrefix2+"TotalGameExtrasSET");
			WicketCount = PlayerPrefs.GetInt(DataPrefix2+"WicketCountSET");
			RunRate = PlayerPrefs.GetFloat(DataPrefix2+"RunRateSET");
			NoOfBallsThrown = PlayerPrefs.GetInt(DataPrefix2+"NoOfBallsThrownSET");
			goodBallCnt = PlayerPrefs.GetInt(DataPrefix2+"goodBallCnt");

			OverExtras = PlayerPrefs.GetInt(DataPrefix2+"OverExtrasSET");
			inningChange = PlayerPrefs.GetInt(DataPrefix2+"inningChange")==0? false : true;
			MatchEnd = PlayerPrefs.GetInt(DataPrefix2+"MatchEnd")==0? false : true;

			runsRequireToWin = PlayerPrefs.GetInt(DataPrefix2+"runsRequireToWin");
			ballsRemaining = PlayerPrefs.GetInt(DataPrefix2+"ballsRemaining");


			// In a tournament, the team indexes already held by GameManager are left unchanged.
			if(!GameManager.SharedInstance.isPlayingTournament)
			{
				GameManager.SharedInstance.playerTeamIndex   = PlayerPrefs.GetInt(DataPrefix2+"playerTeamIndexSET");
				GameManager.SharedInstance.opponentTeamIndex = PlayerPrefs.GetInt(DataPrefix2+"opponentTeamIndexSET");
			}

			GameManager.SharedInstance.BatsManIndex     = PlayerPrefs.GetInt(DataPrefix2+"BatsmanIndexSET");
			GameManager.SharedInstance.RunnerIndex      = PlayerPrefs.GetInt(DataPrefix2+"RunnerIndexSET");
			GameManager.SharedInstance.BowlerIndex      = PlayerPrefs.GetInt(DataPrefix2+"BowlerIndexSET");
			BatsmanScript.SharedInstance.isBatsManOut   = PlayerPrefs.GetInt(DataPrefix2+"isBatsManOutSET")==0? false : true;

            GameManager.SharedInstance.SetGameLevel();
			// A saved target above 0 is reused. Otherwise a new target is drawn and stored under
			// both target keys.
			if(PlayerPrefs.GetInt(DataPrefix2+"TargetRunsSET")>0)
			{

				TargetRuns = PlayerPrefs.GetInt(DataPrefix2+"TargetRunsSET");
			}
			else
			{
				GameManager.SharedInstance.SetGameLevel();
				#region EASY, MEDIUM, HARD
				// Total_level up to 5 gives difficulty 0, up to 10 gives 1 and up to 15 gives 2.
				// Above 15, the stored DifficultyIndex is left unchanged.
				if(PlayerPrefs.GetInt("Total_level") <= 5)
				{
					PlayerPrefs.SetInt("DifficultyIndex", 0);
				}
				else if(PlayerPrefs.GetInt("Total_level") <= 10)
				{
					PlayerPrefs.SetInt("DifficultyIndex", 1);
				}
				else if(PlayerPrefs.GetInt("Total_level") <= 15)
				{
					PlayerPrefs.SetInt("DifficultyIndex", 2);
				}

				// Runs-per-over bounds stored as two entries per difficulty: difficulty i uses
				// entries 2i and 2i+1, and the upper bound is raised by 1.
				float[]	difficultyLevel = new float[] {7.4f, 8.5f, 8.8f, 10, 12, 18};

				float minRunPerOver = difficultyLevel[PlayerPrefs.GetInt("DifficultyIndex") * 2];
				float maxRunPerOver = difficultyLevel[PlayerPrefs.GetInt("DifficultyIndex") * 2 + 1] + 1;
				// Example: difficulty 0 draws a rate between 7.4 and 9.5; at 5 overs that gives
				// 37.0 to 47.5, which the int cast truncates to 37-47 runs. The overs count comes
				// from the plain TotalOversToPlay key.
				TargetRuns = (int)((UnityEngine.Random.Range(minRunPerOver, maxRunPerOver))*PlayerPrefs.GetInt(DataPrefix+"TotalOversToPlay"));

				PlayerPrefs.SetInt(DataPrefix2+"TargetRuns",TargetRuns);
				PlayerPrefs.SetInt(DataPrefix2+"TargetRunsSET",TargetRuns);

				#endregion
			}



			CurrentMatchRuns = PlayerPrefs.GetInt(DataPrefix2+"CurrentMatchRunsSET");

			// Both methods search the live scene by name or tag, so they also find objects
			// belonging to the stadium instantiated above.
			loadFieldingPositions();
			loadFielderScripts();

			if(GameManager.SharedInstance.isPlayingTournament)
			{
				TournamentWicketCount = PlayerPrefs.GetInt(DataPrefix2+"TournamentWicketCountSET");
			}

			GameManager.SharedInstance.isLoading = false;

			// Instantiated stumps carry the "(Clone)" suffix, and both this search and SHOW_PITCH
			// look them up by that name.
			StumpsObject = GameObject.Find("Stumps_Batsman(Clone)");

			WicketSequenceList.Clear();
			FourSequenceList.Clear();
			SixSequenceList.Clear();
			RunsSequenceList.Clear();

			// Copies result, mode and score fields into GameManager so it holds the same values as
			// this controller.
			GameManager.SharedInstance.isMatchDraw = isMatchDraw;
			GameManager.SharedInstance.isPlayerTeamWin = isPlayerTeamWin;
			GameManager.SharedInstance.isPlayerBatting = isPlayerBatting;
			GameManager.SharedInstance.isBattingOnly = isBattingOnly;
			GameManager.SharedInstance.isBowlingOnly = isBowlingOnly;
			GameManager.SharedInstance.isBattingBowling = isBattingBowling;

			GameManager.SharedInstance.CurrentMatchRuns = CurrentMatchRuns;
			GameManager.SharedInstance.TargetRuns = TargetRuns;

			// Fun mode always uses the back view with buttons. Other modes turn the back view off
			// when cameraCount is 0, and take controls from controlCount: 0 gives neither buttons
			// nor joystick, 1 gives buttons and 2 gives the joystick.
			if(GameManager.SharedInstance.isFunMode)
			{
				GameManager.SharedInstance.isBackview = true;
				GameManager.SharedInstance.isButtonMode = true;
				GameManager.SharedInstance.isJoyStickMode = false;
				no_FunBallsPlayed =  PlayerPrefs.GetInt("no_FunBallsPlayedSET");
				BatsmanScript.SharedInstance.isBatsManOut = PlayerPrefs.GetInt(DataPrefix+"isBatsManOutSET")==0? false : true;
				no_oldFunBallPlayed =  PlayerPrefs.GetInt("no_oldFunBallPlayedSET");
				no_oldMatchRuns =  PlayerPrefs.GetInt("no_oldMatchRunsSET");
			} else {
				GameManager.SharedInstance.isBackview = GameManager.SharedInstance.cameraCount == 0? false : true;
				switch (GameManager.SharedInstance.controlCount) {
				case 0:
					GameManager.SharedInstance.isButtonMode = false;
					GameManager.SharedInstance.isJoyStickMode = false;
					break;
				case 1:
					GameManager.SharedInstance.isButtonMode = true;
					GameManager.SharedInstance.isJoyStickMode = false;
					break;
				case 2:
					GameManager.SharedInstance.isButtonMode = false;
					GameManager.SharedInstance.isJoyStickMode = true;
					break;
				}
			}

			BallsTypeList.Clear();

			// These keys must match SaveIngameMatchPrefs, which writes the literal text
			// "BallsTypeList.ToString()" plus the index for each entry and the count under
			// "BallsTypeList.Count".
			for(int i=0;i<PlayerPrefs.GetInt(DataPrefix2+"BallsTypeList.Count");i++)
			{
				BallsTypeList.Add((BALL_TYPE)PlayerPrefs.GetInt(DataPrefix2+"BallsTypeList.ToString()"+i));
			}
			setCurrentInGameStateTo(GameManager.SharedInstance.isFunMode? INGAME_STATES.SET_FUN_MODE : INGAME_STATES.SAVEDATA_GAMEMODE);
		}
		else
		{
			// New-match path: mode flags come from the plain keys, the ground is instantiated, and
			// every counter is reset before the first state.
			isBowlingOnly    = PlayerPrefs.GetInt(DataPrefix+"isBowlingOnly")==0? false : true;
			isBattingOnly    = PlayerPrefs.GetInt(DataPrefix+"isBattingOnly")==0? false : true;
			isBattingBowling = PlayerPrefs.GetInt(DataPrefix+"isBattingBowling")==0? false : true;

			PlayerPrefs.SetInt(DataPrefix+"CoinsAdded",0);
			isDisplayHud = false;
			GameObject stadiumObject = Instantiate(Resources.Load("Prefabs/Stadium/"+GameManager.SharedInstance.GROUND[PlayerPrefs.GetInt(DataPrefix+"GroundIndex")])as GameObject) as GameObject;
			NoOfBallsThrown = 0;

			loadFieldingPositions();
			loadFielderScripts();

			// A show flag is true until its key is set. Each tutorial state stores -1, so each
			// tutorial is offered until it has been seen once.
			showBowlingTutorial = PlayerPrefs.GetInt("showBowlingTutorial")==0? true : false;
			showBattingtutorial = PlayerPrefs.GetInt("showBattingtutorial")==0? true : false;
			showFunModeTutorial = PlayerPrefs.GetInt("showFunModeTutorial")==0? true : false;

			if(PlayerPrefs.GetInt(DataPrefix+"GroundIndex") == 0)
			{
				RenderSettings.skybox = (Resources.Load("SkyBox/Sunny3 Skybox") as Material);
			}
			else
			{
				RenderSettings.skybox = (Resources.Load("SkyBox/StarryNight Skybox") as Material);
			}

			if(GameManager.SharedInstance.isPlayingTournament)
			{
				TournamentWicketCount = PlayerPrefs.GetInt("TournamentWicketCount");
			}
			TotalWicketCount = PlayerPrefs.GetInt("TotalWicketCount");
			GameManager.SharedInstance.isLoading = false;

			// Clears all per-match counters. MatchEnd is cleared just after, so CheckGameDecision
			// can settle this match.
			resetGameStartVariables();

			MatchEnd = false;

			showBowlingTutorial = PlayerPrefs.GetInt("showBowlingTutorial")==0? true : false;
			showBattingtutorial = PlayerPrefs.GetInt("showBattingtutorial")==0? true : false;
			showFunModeTutorial = PlayerPrefs.GetInt("showFunModeTutorial")==0? true : false;

			StumpsObject = GameObject.Find("Stumps_Batsman(Clone)");

			setCurrentInGameStateTo(GameManager.SharedInstance.isFunMode? INGAME_STATES.SET_FUN_MODE : INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW);
		}
	}

	/// <summary>
	/// Wipes per-match state for a fresh match: player objects, the out flag (also in PlayerPrefs),
	/// over, wicket and hit counters, target, score and the sequence lists. It then syncs
	/// GameManager and sets the view and control mode. Called from Start for a new match, and from
	/// SET_FUN_MODE when the match is not being resumed.
	/// </summary>
	public void resetGameStartVariables()
	{
		BowlerScript.SharedInstance.BowlerObject = null;
		BatsmanScript.SharedInstance.BatsmanObject = null;
		BatsmanScript.SharedInstance.RunnerObject = null;

		BatsmanScript.SharedInstance.isBatsManOut = false;


		// The out flag is stored under the mode prefix when GroupNormal is 1 or the prefix is IPL
		// or QC, and under WisBatsManOutSET otherwise.
		if(PlayerPrefs.GetInt("GroupNormal")==1||DataPrefix.Equals("IPL")||DataPrefix.Equals("QC"))
		{
			PlayerPrefs.SetInt(DataPrefix+"isBatsManOutSET",0);
		}
		else
		{
			PlayerPrefs.SetInt("WisBatsManOutSET",0);
		}
		NoOfOversDone = 0;
		TotalGameExtras = 0;
		WicketCount = 0;
		RunRate = 0;
		NoOfBallsThrown = 0;
		goodBallCnt = 0;
		OverExtras = 0;
		Check_RAISE_TO_BAT = true;
		Check_QUICK_HITTER = true;
		Check_RUN_MACHINE = true;
		Check_MASTER_BLASTER = true;
		THE_DESOLATOR_overWicketCount = 0;
		THE_WRECKING_BALL_overWicketCount = 0;
		sixHitCount_POWER_HITTER  =0;
		sixHitCount_ThunderBlade = 0;
		fourHitCount_serialHitter = 0;
		fourHitCount_BoundaryBlaster = 0;
		HatrickCount = 0;
		FourHatrickCount = 0;
		SixHatrickCount = 0;
		Temp4sHattrik=0;
		Temp6sHattrik=0;
		// Zeroing TargetRuns is safe here because the target screen, a resume or the innings swap
		// sets it again before it is needed.
		TargetRuns = 0;
		CurrentMatchRuns = 0;

		BallsTypeList.Clear();
		WicketSequenceList.Clear();
		SixSequenceList.Clear();
		FourSequenceList.Clear();
		RunsSequenceList.Clear();

		GameManager.SharedInstance.isMatchDraw = isMatchDraw;
		GameManager.SharedInstance.isPlayerTeamWin = isPlayerTeamWin;
		GameManager.SharedInstance.isPlayerBatting = isPlayerBatting;
		GameManager.SharedInstance.isBattingOnly = isBattingOnly;
		GameManager.SharedInstance.isBowlingOnly = isBowlingOnly;
		GameManager.SharedInstance.isBattingBowling = isBattingBowling;
		GameManager.SharedInstance.CurrentMatchRuns = CurrentMatchRuns;
		GameManager.SharedInstance.TargetRuns = TargetRuns;
		// A new match opens the player selection screen first.
		showPlayerSelectScreenAtStart = true;
		isStartPlayingFunMode = false;
		no_FunBallsPlayed = 0;
		if(GameManager.SharedInstance.isFunMode)
		{
			GameManager.SharedInstance.isBackview = true;
			GameManager.SharedInstance.isButtonMode = true;
			GameManager.SharedInstance.isJoyStickMode = false;

			// The best fun-mode round is kept across the reset; only the current ball count is
			// zeroed.
			no_oldFunBallPlayed =  PlayerPrefs.GetInt("no_oldFunBallPlayedSET");
			no_oldMatchRuns =  PlayerPrefs.GetInt("no_oldMatchRunsSET");
		} else {
			GameManager.SharedInstance.isBackview = GameManager.SharedInstance.cameraCount == 0? false : true;
			switch (GameManager.SharedInstance.controlCount) {
			case 0:
				GameManager.SharedInstance.isButtonMode = false;
				GameManager.SharedInstance.isJoyStickMode = false;
				break;
			case 1:
				GameManager.SharedInstance.isButtonMode = true;
				GameManager.SharedInstance.isJoyStickMode = false;
				break;
			case 2:
				GameManager.SharedInstance.isButtonMode = false;
				GameManager.SharedInstance.isJoyStickMode = true;
				break;
			}
		}
	}

	/// <summary>
	/// Loads one clip per BATSMAN_STATES value from Resources/AnimationClips, using the enum
	/// member's name as the file name. A state with no clip of that name gets a null slot.
	/// </summary>
	void loadBatsManClips()
	{
		BatsmanAnimationClips = new AnimationClip[(int)BATSMAN_STATES.TOTAL];

		for(int i=0;i<BatsmanAnimationClips.Length;i++)
		{
			BatsmanAnimationClips[i] = Resources.Load("AnimationClips/"+(BATSMAN_STATES)i) as AnimationClip;
		}
	}

	/// <summary>
	/// Needs twenty scene objects named "Fielding - Type1" to "Fielding - Type20". If one is
	/// missing, GameObject.Find returns null and the .transform access throws.
	/// </summary>
	void loadFieldingPositions()
	{
		FieldingPositions = new Transform[20];

		for(int i=0;i<FieldingPositions.Length;i++)
		{
			FieldingPositions[i] = GameObject.Find("Fielding - Type"+(i+1)).transform;
		}
	}

	/// <summary>
	/// Collects every active object tagged Fielder_Body, in the order Unity returns them, and
	/// resets FieldingIndex to the first layout.
	/// </summary>
	void loadFielderScripts()
	{
		GameObject[] fielderObjects = GameObject.FindGameObjectsWithTag("Fielder_Body");
		FieldingIndex = 0;
		Fielders = new Fielder[fielderObjects.Length];

		for(int i=0;i<fielderObjects.Length;i++)
		{
			Fielders[i] = fielderObjects[i].transform.GetComponent<Fielder>();
		}
		fielderObjects = null;
	}

	/// <summary>
	/// Reloads the batting side and the overs from the plain prefs keys, which the toss, the
	/// innings swap and the resume path write.
	/// </summary>
	void Init()
	{
		isPlayerBatting = PlayerPrefs.GetInt(DataPrefix+"isPlayerBatting") == 0? false : true;

		TotalOversToPlay = PlayerPrefs.GetInt(DataPrefix+"TotalOversToPlay");
	}


	/// <summary>
	/// Dresses both sides. Team and props textures come from TEAMS by team index. Fielders and the
	/// keeper's helmet wear the fielding side's kit, and the runner wears the batting side's kit,
	/// based on isPlayerBatting as Init has just reloaded it.
	/// </summary>
	void setTeamTextures()
	{
		Init();

		playerMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Team/"+ GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.playerTeamIndex]) as Texture2D;
		playerPropsMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Props/"+ GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.playerTeamIndex]) as Texture2D;
		PlayerhelmetPropsMaterial.mainTexture = playerPropsMaterial.mainTexture;

		opponentMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Team/"+ GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.opponentTeamIndex])as Texture2D;
		opponentPropsMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Props/"+ GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.opponentTeamIndex])as Texture2D;
		OpponenthelmatePropsmaterial.mainTexture = opponentPropsMaterial.mainTexture;

		fielderMaterial.mainTexture = isPlayerBatting? opponentMaterial.mainTexture : playerMaterial.mainTexture;
		FielderPropsMaterial.mainTexture = isPlayerBatting? opponentPropsMaterial.mainTexture : playerPropsMaterial.mainTexture;

		RunnerMaterial.mainTexture = isPlayerBatting? playerMaterial.mainTexture : opponentMaterial.mainTexture;
		RunnerPropsMaterial.mainTexture = isPlayerBatting? playerPropsMaterial.mainTexture : opponentPropsMaterial.mainTexture;

		RunnerHelmateMaterial.mainTexture = RunnerPropsMaterial.mainTexture;
		WicketkeeperHelmateMaterial.mainTexture = FielderPropsMaterial.mainTexture;
	}

	/// <summary>
	/// Rebuilds the current over from BallsTypeList on every call: wides and no-balls add to
	/// OverExtras and all other entries add to goodBallCnt. Because counting restarts from zero,
	/// several calls during one ball (SHOW_PITCH, saves, exit) give the same counts. Only the sixth
	/// legal ball runs the over-end block, and that block clears the list so a repeat call finds no
	/// over to end.
	/// </summary>
	public void setOverDetails()
	{
		OverExtras = 0;
		goodBallCnt = 0;

		if(!GameManager.SharedInstance.isFunMode)
		{
			// Achievements are checked first, while goodBallCnt is 0 and the sequence lists still
			// hold the whole over.
			checkForAchievement();
		}

		// Example: the bowler had 14 runs when the over began and the team went from 52 to 58
		// since then, so BowlerRuns becomes 14 + 6 = 20.
		BowlerScript.SharedInstance.BowlerObject.BowlerRuns = BowlerScript.SharedInstance.bowlerRunsAtStartOfOver + (CurrentMatchRuns - RunsAtStartOfOver);

		for(int i=0;i<BallsTypeList.Count;i++)
		{
			if(BallsTypeList[i].Equals(BALL_TYPE.NO_BALL) || BallsTypeList[i].Equals(BALL_TYPE.WIDE_BALL))
			{
				OverExtras++;
			}
			else
			{
				goodBallCnt++;
				BowlerScript.SharedInstance.BowlerObject.goodBallsThrown = goodBallCnt;

				// The over is never closed while BOWLER_RETURN_BACK is current. That state enters
				// SHOW_PITCH before calling here, so currentState has already moved on by then.
				if((goodBallCnt == 6) && (currentState != INGAME_STATES.BOWLER_RETURN_BACK))
				{
					NoOfOversDone++;
					// for six ball one run each
					CheckPerBallRuns();
					// isOneRun, set by CheckPerBallRuns from the over's run entries, is turned
					// into the lasting isSixBallOneRunEach flag.
					if(isOneRun)
					{
						isSixBallOneRunEach = true;
						isOneRun = false;
					}
					// Clearing BallsTypeList also ends the enclosing loop, because the next i <
					// Count test fails.
					BallsTypeList.Clear();
					WicketSequenceList.Clear();
					FourSequenceList.Clear();
					SixSequenceList.Clear();
					RunsSequenceList.Clear();
					NoOfBallsThrown = 0;
					goodBallCnt = 0;

					GameManager.SharedInstance.OverChange = true;

					// An over with no runs conceded counts as a maiden. When the player bowls, the
					// 1st, 2nd and 3rd consecutive maidens unlock their achievements, and any over
					// with runs resets the streak.
					if(RunsAtStartOfOver == CurrentMatchRuns)
					{
						BowlerScript.SharedInstance.BowlerObject.Maidens++;
						if(!isPlayerBatting)
						{
							HatrickMaidenOvers++;
							if(HatrickMaidenOvers == 1)
							{
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RAISE_TO_BALL);
								// When not in fun mode, checkForAchievement ran checkForHatrick
								// earlier in this call, so HatrickCount reflects this over until
								// it is zeroed below.
								if(HatrickCount >= 1)
								{
									Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOLDEN_OVER_BALL);
								}
							}
							if(HatrickMaidenOvers == 2)
							{
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_BOWL_NATOR);
							}
							if(HatrickMaidenOvers == 3)
							{
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.DOT_KING);
							}
						}
					}
					else
					{
						HatrickMaidenOvers = 0;
					}
					HatrickCount = 0;
					BowlerScript.SharedInstance.BowlerObject.goodBallsThrown = 0;
					BowlerScript.SharedInstance.BowlerObject.OverCount++;

					// Once the bowler reaches GameManager.OverLimit overs, the bowler is marked
					// unavailable.
					if(BowlerScript.SharedInstance.BowlerObject.OverCount == GameManager.SharedInstance.OverLimit)
					{
						BowlerScript.SharedInstance.BowlerObject.isBowlerAvailable = false;
					}

					// Strike swaps at the end of each over.
					BatsmanScript.SharedInstance.isStrikeChanged = !BatsmanScript.SharedInstance.isStrikeChanged;

					// Play moves to bowler selection only while overs and wickets remain and the
					// batsman is not out: fun mode reuses bowler 0 at once, and other modes open
					// the bowler select screen. The second condition always holds here, because
					// NoOfOversDone was just incremented and goodBallCnt just zeroed.
					if((NoOfOversDone < TotalOversToPlay) && (WicketCount < 10) && (!BatsmanScript.SharedInstance.isBatsManOut))
					{
						GameManager.SharedInstance.selectBowler = true;
						GameManager.SharedInstance.stopAllCoroutine = true;
						GameManager.SharedInstance.StopAllCoroutines();

						if(GameManager.SharedInstance.isFunMode)
						{
							GameManager.SharedInstance.BowlerIndex = 0;
							BowlerScript.SharedInstance.SetBowlerDetailsObject();
						}
						else if((NoOfOversDone > 0) && (goodBallCnt == 0))
						{
							GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
							setCurrentInGameStateTo(INGAME_STATES.BOWLER_SELECT_SCREEN);
						}

					}
					// Innings end and match end are checked after every over, unless INNING_END is
					// already current.
					if(currentState != INGAME_STATES.INNING_END)
					{
						CheckGameStatus();
					}
					// Logs an analytics event and shows a non-rewarded ad at the end of every
					// over.
					Dictionary<string, string> _demeInputEvent = new Dictionary<string,string>();
					_demeInputEvent.Add("Appear Per over","Appear Per over");
					AdgydeDemo.SharedInstance.SimpleEvent("Appear Per over",_demeInputEvent);
					UnityAds.SharedInstance.Show_NonRewarded_Ads();
				}
			}
		}

		// Skipped when the over has no legal ball yet, including straight after an over ends, so
		// RunRate keeps its last value. ballsBowled is a float, so the division keeps fractions: 2
		// overs and 3 balls (15 balls) with 24 runs gives 24/15*6 = 9.6.
		if(goodBallCnt > 0)
		{
			float ballsBowled = (6 * NoOfOversDone)+ goodBallCnt;
			RunRate = (CurrentMatchRuns/ballsBowled) * 6;
		}
	}
	public int Temp4SixNum;
	/// <summary>
	/// Counts the run of 1s at the end of WicketSequenceList (any 0 resets the count) and divides
	/// it by 3. Example: 0,1,1,1,1,1,1 gives 6/3 = 2, while 1,1,1,0,1,1 gives 2/3 = 0.
	/// </summary>
	void checkForHatrick()
	{
		int count=0;

		foreach(int seq in WicketSequenceList)
		{
			if(seq == 1)
			{
				count++;
			}
			else
			{
				count = 0;
			}
		}
		HatrickCount = count/3;
	}


	/// <summary>
	/// Only the run of consecutive 1s at the end of FourSequenceList decides the outcome;
	/// Temp4sHattrik is set to that length divided by 3. A run of 3 adds 1 to FourHatrickCount, 4
	/// or 5 add nothing, and exactly 6 adds 1.
	/// </summary>
	public void checkForFoursHatrick()
	{
		int count = 0;

		foreach(int seq in FourSequenceList)
		{
			if(seq == 1)
			{
				count++;
				if(count%3==0)
				{
					Temp4sHattrik++;
				}
			}
			else
			{
				count = 0;
			}
		}

		Temp4sHattrik = count/3;
		if(count<4)
		{
			FourHatrickCount = FourHatrickCount+Temp4sHattrik;
		}
		else if(count == 6)
		{
			FourHatrickCount = FourHatrickCount+1;
		}
	}

	/// <summary>
	/// Same rule as checkForFoursHatrick, applied to SixSequenceList: a trailing run of 3 or of
	/// exactly 6 adds 1 to SixHatrickCount.
	/// </summary>
	public void checkForSixHatrick()
	{
		int count = 0;

		foreach(int seq in SixSequenceList)
		{
			if(seq == 1)
			{
				count++;
				if(count%3==0)
				{
					Temp6sHattrik++;
				}
			}
			else
			{
				count = 0;
			}
		}

		Temp6sHattrik = count/3;
		if(count<4)
		{
			SixHatrickCount = SixHatrickCount+Temp6sHattrik;
		}
		else if(count == 6)
		{
			SixHatrickCount = SixHatrickCount+1;
		}
	}

	public void checkForRunsSequenceList()
	{
		int count =0;

		foreach(int seq in RunsSequenceList)
		{
		}
	}

	/// <summary>
	/// Counts tournament wickets taken by the player. The stored total is read, incremented and
	/// written back, so PlayerPrefs holds the running tally across matches.
	/// </summary>
	public void updateTournamentWicketCount()
	{
		if(GameManager.SharedInstance.isPlayingTournament)
		{
		if(!isPlayerBatting)
		{
			TournamentWicketCount = PlayerPrefs.GetInt("TournamentWicketCount");
			TournamentWicketCount++;
			PlayerPrefs.SetInt("TournamentWicketCount",TournamentWicketCount);
		}
		}
	}
	/// <summary>
	/// Same read-increment-write cycle for every wicket the player takes in any mode.
	/// checkForAchievement tests the 100, 200 and 500 thresholds against this total.
	/// </summary>
	public void updateTotalWicketCount()
	{

		if(!isPlayerBatting)
		{
			TotalWicketCount = PlayerPrefs.GetInt("TotalWicketCount");
			TotalWicketCount++;
			PlayerPrefs.SetInt("TotalWicketCount",TotalWicketCount);
		}
	}
	/// <summary>
	/// Called only from setOverDetails after goodBallCnt has been zeroed, so ballsBowled below
	/// counts whole overs only. The batting branch unlocks hit-streak and fast-scoring achievements
	/// and zeroes each counter that fired. The bowling branch checks wickets within an over,
	/// hat-tricks and career wicket totals.
	/// </summary>
	void checkForAchievement()
	{
		if(isPlayerBatting)
		{
			if(fourHitCount_serialHitter >= 3)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.SERIAL_HITTER);
				fourHitCount_serialHitter = 0;
			}
			if(fourHitCount_BoundaryBlaster >= 6)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BOUNDARY_BLASTER);
				fourHitCount_BoundaryBlaster = 0;
			}
			if(sixHitCount_POWER_HITTER >= 3)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.POWER_HITTER);
				sixHitCount_POWER_HITTER = 0;
			}
			if(sixHitCount_ThunderBlade >= 6)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THUNDER_BLADE);
				sixHitCount_ThunderBlade = 0;
			}

			// Achievement_RunsAtStartOfOver_20 and _30 are run baselines not assigned in this
			// class; scoring 20 or 30 runs since them unlocks the achievement once.
			if(Check_BALL_BLASTER && ((CurrentMatchRuns - Achievement_RunsAtStartOfOver_20) >= 20))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BALL_BLASTER);
				Check_BALL_BLASTER = false;
			}

			if(Check_GOLDEN_OVER_BAT && ((CurrentMatchRuns - Achievement_RunsAtStartOfOver_30) >= 30))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOLDEN_OVER_BAT);
				Check_GOLDEN_OVER_BAT = false;
			}

			// Example: after two overs this is 12. RAISE_TO_BAT therefore needs 50 runs when the
			// first over ends (6 balls, within 10), and QUICK_HITTER needs them by the end of the
			// third over (18 balls, within 20).
			int ballsBowled = (NoOfOversDone * 6) + goodBallCnt;

			if((Check_RAISE_TO_BAT) && (ballsBowled <= 10) && (CurrentMatchRuns >= 50))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RAISE_TO_BAT);
				Check_RAISE_TO_BAT = false;
			}
			if((Check_QUICK_HITTER) && (ballsBowled <= 20) && (CurrentMatchRuns >= 50))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.QUICK_HITTER);
				Check_QUICK_HITTER = false;
			}
			if((Check_RUN_MACHINE) && (ballsBowled <= 40) && (CurrentMatchRuns >= 100))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RUN_MACHINE);
				Check_RUN_MACHINE = false;
			}
			if(isPlayerBatting && (Check_MASTER_BLASTER) && (ballsBowled <= 25) && (CurrentMatchRuns >= 100))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.MASTER_BLASTER);
				Check_MASTER_BLASTER = false;
			}
			// These thresholds have no Check_ flag, so UnLock is called again at each over once
			// this match's runs reach them.
			if(CurrentMatchRuns >= 500)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.LITTLE_MASTER);
			}
			if(CurrentMatchRuns >= 2000)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BLADE_MASTER);
			}

			// GOD_OF_CRICKET needs all four listed achievements already unlocked, whether in this
			// match or earlier.
			if(Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.THUNDER_BLADE) &&
				Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.RAISE_TO_BAT) &&
				Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MASTER_BLASTER) &&
				Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.BLADE_MASTER))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOD_OF_CRICKET);
			}

		}
		else
		{
            
			// Wickets counted within an over; each counter is zeroed once its achievement unlocks.
			if(THE_DESOLATOR_overWicketCount >= 3)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_DESOLATOR);
				THE_DESOLATOR_overWicketCount = 0;
			}
			if(THE_WRECKING_BALL_overWicketCount >= 4)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_WRECKING_BALL);
				THE_WRECKING_BALL_overWicketCount = 0;
			}
			// HatrickCount 1 means at least three wickets in a row at the end of the sequence, and
			// 2 means at least six.
			checkForHatrick();
			if(HatrickCount == 1 && Check_BATSMEN_DILEMMA)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BATSMEN_DILEMMA);
				Check_BATSMEN_DILEMMA = false;
			}
			if(HatrickCount == 2 && Check_BATSMEN_NIGHTMARE)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BATSMEN_NIGHTMARE);
				Check_BATSMEN_NIGHTMARE = false;
			}
			// The isUnLock checks stop these wicket totals from unlocking twice.
			if(TournamentWicketCount >= 70 && !Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MASTER_OF_THE_BALL))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.MASTER_OF_THE_BALL);
			}
			if(TotalWicketCount >= 100 && !Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.WICKET_SLAYER))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.WICKET_SLAYER);
			}
			if(TotalWicketCount >= 200 && !Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.WICKET_MASTER))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.WICKET_MASTER);
			}
			if(TotalWicketCount >= 500 && !Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.THE_GOLDEN_HAND))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_GOLDEN_HAND);
			}
		}
	}

	/// <summary>
	/// Example: target 60, 42 scored, 5 overs with 3 done and 2 balls into the fourth gives
	/// ballsRemaining = (5-3)*6-2 = 10 and runsRequireToWin = 18, so the rate is 18/10*6 = 10.8.
	/// The rate is set only for a player chasing in the second innings or in batting-only play.
	/// </summary>
	public void CalculateRequiredRunRate()
	{
		runsRequireToWin = TargetRuns - CurrentMatchRuns;
		ballsRemaining = ((TotalOversToPlay - NoOfOversDone) *6)- goodBallCnt;

		if(inningChange)
		{
			if(isPlayerBatting)
			{
				if(ballsRemaining != 0)
				{
					ReqRunRate = ((float)runsRequireToWin /(float)ballsRemaining)*6;
				}
			}
		}

		if(isBattingOnly)
		{
			if(ballsRemaining != 0)
			{
				ReqRunRate = ((float)runsRequireToWin /(float)ballsRemaining)*6;
			}
		}
	}
	/// <summary>
	/// Starts the second innings. It flips the stored batting side, clears the player objects,
	/// power-ups and innings counters, sets the target one above the first-innings score,
	/// re-dresses and restarts the batsmen, and opens batsman selection.
	/// </summary>
	public void SetInningEndVariables()
	{
		inningChange = true;
		// Reads the stored side and inverts it: a stored 1 (player batted) gives false, and 0 is
		// written back so that Init and later reads agree.
		isPlayerBatting = ((PlayerPrefs.GetInt(DataPrefix+"isPlayerBatting")==0?0:1)==0);
		PlayerPrefs.SetInt(DataPrefix+"isPlayerBatting",isPlayerBatting ?1:0);

		BowlerScript.SharedInstance.BowlerObject = null;
		BatsmanScript.SharedInstance.BatsmanObject = null;
		BatsmanScript.SharedInstance.RunnerObject = null;
		resetPowerUps();

		BatsmanScript.SharedInstance.isBatsManOut = false;

		if(PlayerPrefs.GetInt("GroupNormal")==1)
		{
			PlayerPrefs.SetInt(DataPrefix+"isBatsManOutSET",0);
		}
		else
		{
			PlayerPrefs.SetInt("WisBatsManOutSET",0);
		}
		NoOfOversDone = 0;
		TotalGameExtras = 0;
		WicketCount = 0;
		RunRate = 0;
		NoOfBallsThrown = 0;
		goodBallCnt = 0;
		OverExtras = 0;

		THE_DESOLATOR_overWicketCount = 0;
		THE_WRECKING_BALL_overWicketCount = 0;
		sixHitCount_POWER_HITTER  =0;
		sixHitCount_ThunderBlade = 0;
		fourHitCount_serialHitter = 0;
		fourHitCount_BoundaryBlaster = 0;
		HatrickCount = 0;
		FourHatrickCount = 0;
		SixHatrickCount = 0;
		Temp4sHattrik=0;
		Temp6sHattrik=0;
		// Set before CurrentMatchRuns is cleared below. For example, 120 runs in the first innings
		// gives a target of 121, and a second innings ending on 120 is the draw case in
		// CheckGameDecision.
		TargetRuns = (CurrentMatchRuns)+1;
		BallsTypeList.Clear();
		WicketSequenceList.Clear();
		FourSequenceList.Clear();
		SixSequenceList.Clear();
		RunsSequenceList.Clear();
		CurrentMatchRuns = 0;
		isLeftSideBowler=true;
		// Kits are reapplied because the flipped side changes who fields and who runs.
		setTeamTextures();
		ActivateBatsMen();

		Check_RAISE_TO_BAT = true;
		Check_QUICK_HITTER = true;
		Check_RUN_MACHINE = true;
		Check_MASTER_BLASTER = true;
		isDisplayHud = false;
		isStartPlayingFunMode = false;
		GameManager.SharedInstance.selectBatsman = true;

		// The back view is used only when the player bats and cameraCount is not 0; a bowling
		// player never gets it.
		GameManager.SharedInstance.isBackview = (isPlayerBatting)? (GameManager.SharedInstance.cameraCount == 0)? false : true : false;

		showBowlingTutorial = PlayerPrefs.GetInt("showBowlingTutorial")==0? true : false;
		showBattingtutorial = PlayerPrefs.GetInt("showBattingtutorial")==0? true : false;
		showFunModeTutorial = PlayerPrefs.GetInt("showFunModeTutorial")==0? true : false;

		setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
	}

	/// <summary>
	/// Decides whether play continues. In batting-and-bowling matches, the first innings ends at
	/// full overs or 10 wickets and goes to INNING_END; the second also ends when the target is
	/// reached and goes to CheckGameDecision. Single-innings modes use the second rule. Fun mode
	/// never ends here.
	/// </summary>
	public void CheckGameStatus()
	{
		if(GameManager.SharedInstance.isFunMode)
		{
			return;
		}

		// NUKER unlocks when the player bowls out all 10 wickets for between 10 and 20 runs.
		if(!isPlayerBatting && CurrentMatchRuns >= 10 && CurrentMatchRuns <= 20 && WicketCount >= 10)
		{
			Achievement.SharedInstance.UnLock(ACHIEVEMENTS.NUKER);
		}

		if(isBattingBowling)
		{
			if(!inningChange)
			{
				if((NoOfOversDone == TotalOversToPlay) || (WicketCount >= 10))
				{
					Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
					GameStates.SetCurrent_State_TO(GAME_STATE.INNINGS_END);
					setCurrentInGameStateTo(INGAME_STATES.INNING_END);
				}
			}
			if(inningChange)
			{
				if((NoOfOversDone == TotalOversToPlay) || (WicketCount >= 10) || (CurrentMatchRuns >= TargetRuns))
				{
					CheckGameDecision();
				}
			}
		}
		else if((isBattingOnly) || (isBowlingOnly))
		{
			if(NoOfOversDone == TotalOversToPlay || WicketCount >= 10 || CurrentMatchRuns >= TargetRuns)
			{
				CheckGameDecision();
			}
		}


	}

	/// <summary>
	/// The table holds three coin amounts per difficulty, one per run-rate band: up to 5, above 5
	/// up to 10, and above 10. Example: difficulty 1 with a rate of 7.2 picks index 1*3+1 = 4,
	/// which is 175 coins.
	/// </summary>
	private void calculateCoinsEarned()
	{
		int[] coinsList = new int[] {75, 100, 125, 150, 175, 200, 300, 350, 400};

		if(RunRate <= 5)
		{
			GameManager.SharedInstance.updateTotalcoinsEarned(coinsList[PlayerPrefs.GetInt("DifficultyIndex") * 3]);
		}
		else if(RunRate > 5 && RunRate <= 10)
		{
			GameManager.SharedInstance.updateTotalcoinsEarned(coinsList[PlayerPrefs.GetInt("DifficultyIndex") * 3 + 1]);
		}
		else if(RunRate > 10)
		{
			GameManager.SharedInstance.updateTotalcoinsEarned(coinsList[PlayerPrefs.GetInt("DifficultyIndex") * 3 + 2]);
		}
	}

	public void stopCrowdSounds()
	{
	}

	/// <summary>
	/// Settles a result without the MatchEnd guard and without coins. A batting player short of the
	/// target at the end loses, and a score one below the target is a draw; GameManager is then
	/// synced and MATCH_END entered.
	/// </summary>
	public void CheckForWeekly()
	{
		if(isPlayerBatting)
		{
			if(CurrentMatchRuns < TargetRuns)
			{
				if(NoOfOversDone >= TotalOversToPlay || WicketCount >= 10)
				{
					isPlayerTeamWin = false;
				}
			}
		}

		if(CurrentMatchRuns == (TargetRuns-1))
		{
			isMatchDraw = true;
			isPlayerTeamWin = false;
		}
		else
		{
			isMatchDraw = false;
		}

		stopCrowdSounds();

		GameManager.SharedInstance.isMatchDraw = isMatchDraw;
		GameManager.SharedInstance.isPlayerTeamWin = isPlayerTeamWin;
		GameManager.SharedInstance.isPlayerBatting = isPlayerBatting;
		GameManager.SharedInstance.isBattingOnly = isBattingOnly;
		GameManager.SharedInstance.isBowlingOnly = isBowlingOnly;
		GameManager.SharedInstance.isBattingBowling = isBattingBowling;
		GameManager.SharedInstance.CurrentMatchRuns = CurrentMatchRuns;
		GameManager.SharedInstance.TargetRuns = TargetRuns;
		GameManager.SharedInstance.WicketCount = WicketCount;
		GameManager.SharedInstance.CurrentCoinsEarned = CurrentCoinsEarned;

		GameStates.SetCurrent_State_TO(GAME_STATE.GAME_DECISION);
		setCurrentInGameStateTo(INGAME_STATES.MATCH_END);
	}

	/// <summary>
	/// Settles the match once. MatchEnd stays true afterwards, so callers that need a fresh
	/// decision clear it first (SAVEDATA_GAMEMODE, the exit-ground paths).
	/// </summary>
	public void CheckGameDecision()
	{
		if(!MatchEnd)
		{
			MatchEnd = true;
			// Clearing IngameFlag makes the next Start begin a new match instead of resuming this
			// one.
			PlayerPrefs.SetInt(DataPrefix+"isShowGameSaveDataPopup",0);
			GameManager.SharedInstance.IngameFlag = false;
			// A batting player wins by reaching the target, and coins are then granted by run
			// rate.
			if(isPlayerBatting && CurrentMatchRuns >= TargetRuns && NoOfOversDone <= TotalOversToPlay && WicketCount <= 10)
			{
				isPlayerTeamWin = true;
				calculateCoinsEarned();
			}
			// A bowling player wins only when the innings is over and the score is at least two
			// below the target, because one below is the draw case.
			if(!isPlayerBatting && CurrentMatchRuns < TargetRuns - 1)
			{
				if(NoOfOversDone == TotalOversToPlay || WicketCount >= 10)
				{
					isPlayerTeamWin = true;
					calculateCoinsEarned();
				}
			}
			if(isPlayerBatting)
			{
				if(CurrentMatchRuns < TargetRuns)
				{
					if(NoOfOversDone >= TotalOversToPlay || WicketCount >= 10)
					{
						isPlayerTeamWin = false;
					}
				}
			}

			// Example: target 121 and score 120 is a draw, and isPlayerTeamWin is forced false.
			if(CurrentMatchRuns == (TargetRuns-1))
			{
				isMatchDraw = true;
				isPlayerTeamWin = false;
			}
			else
			{
				isMatchDraw = false;
			}

			stopCrowdSounds();

			GameManager.SharedInstance.isMatchDraw = isMatchDraw;
			GameManager.SharedInstance.isPlayerTeamWin = isPlayerTeamWin;
			GameManager.SharedInstance.isPlayerBatting = isPlayerBatting;
			GameManager.SharedInstance.isBattingOnly = isBattingOnly;
			GameManager.SharedInstance.isBowlingOnly = isBowlingOnly;
			GameManager.SharedInstance.isBattingBowling = isBattingBowling;
			GameManager.SharedInstance.CurrentMatchRuns = CurrentMatchRuns;
			GameManager.SharedInstance.TargetRuns = TargetRuns;
			GameManager.SharedInstance.WicketCount = WicketCount;
			GameManager.SharedInstance.CurrentCoinsEarned = CurrentCoinsEarned;

			// Commentary and crowd audio are silenced before the win or loss sound; a draw plays
			// neither sound.
			MySound.StopSound(SOUND_CLIP.COMMENTARY_OUT_ONE,BallScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.COMMENTARY_OUT_TWO,BallScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.COMMENTARY_RUN_OUT,WicketKeeper.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.COMMENTARY_CATCHOUT,BallScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.COMMENTARY_FOUR_ONE,BallScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.COMMENTARY_SIX_ONE,BallScript.SharedInstance.transform);

			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform);

			if(isPlayerTeamWin && !isMatchDraw)
			{
				MySound.playSoundOneShot(SOUND_CLIP.YOU_WIN);
			}
			else if(!isPlayerTeamWin && !isMatchDraw)
			{
				MySound.playSoundOneShot(SOUND_CLIP.YOU_LOST);
			}


			GameStates.SetCurrent_State_TO(GAME_STATE.GAME_DECISION);
			setCurrentInGameStateTo(INGAME_STATES.MATCH_END);
		}
	}

	IEnumerator GoMainMenu()
	{
		yield return new WaitForSeconds(6.217f);
		GameStates.SetCurrent_State_TO(GAME_STATE.GAME_DECISION);
		CoroutineCalled = false;
	}
	/// <summary>
	/// Clears stopCoroutine and schedules the change. Setting stopCoroutine true, or calling
	/// StopAllCoroutines, before the delay ends cancels it.
	/// </summary>
	public void setCurrentInGameStateAfter(INGAME_STATES state, float sec)
	{
		stopCoroutine = false;
		StartCoroutine(setCurrentInGameStateAfterDelay(state,sec));
	}
	
	IEnumerator setCurrentInGameStateAfterDelay(INGAME_STATES state, float sec)
	{
		yield return new WaitForSeconds(sec);

		// The change is applied only if stopCoroutine is still false when the wait ends.
		if((!stopCoroutine) || ((GameManager.SharedInstance.isFunMode) && (state != currentState) && (!stopCoroutine)))
		{
			setCurrentInGameStateTo(state);
		}
	}

	/// <summary>
	/// Finds the non-bowling fielder closest to the ball and activates it, deactivating the
	/// previously active one. When the nearest fielder is unchanged, no flag is touched.
	/// </summary>
	public void ActivateNearFielder()
	{
		float Dist = Mathf.Infinity;
		int index = -1;

		for(int i=0;i<Fielders.Length;i++)
		{
			if((Fielders[i] != null) && (Fielders[i].Bowler == null))
			{
				float distTemp = Vector3.Distance(Fielders[i].transform.position,BallScript.SharedInstance.transform.position);

				if(distTemp < Dist)
				{
					Dist = distTemp;
					index = i;
				}
			}
		}

		if(FielderIndexPrev != index)
		{
			if(FielderIndexPrev != -1)
			{
				Fielders[FielderIndexPrev].activate = false;
			}
			FielderIndexPrev = index;
			Fielders[index].activate = true;
		}
	}

	/// <summary>
	/// Places each non-bowling fielder on the next child of the chosen layout. Left-handed batsmen
	/// use layouts 0-9 and others use FieldingIndex + 10. The bowler keeps its IdlePosition but is
	/// still restarted. Example: layout 2 for a right-hander uses FieldingPositions[12], children
	/// 0, 1, 2 and so on, in Fielders order.
	/// </summary>
	public void spawnFielders()
	{
		int count=0;
		for(int i=0;i<Fielders.Length;i++)
		{
			if(Fielders[i] != null)
			{
				if(Fielders[i].Bowler == null)
				{
					Fielders[i].IdlePosition = FieldingPositions[ (BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LH_BATSMAN)? FieldingIndex : FieldingIndex+(FieldingPositions.Length/2)].GetChild(count++).position;
				}
				Fielders[i].StartFielder();
			}
		}
	}

	public void OffFielderColliders()
	{
	}

	public void OffFielderCharacterController()
	{
		for(int i=0;i<Fielders.Length;i++)
		{
			if(Fielders[i] != null)
			{
				Fielders[i].transform.GetComponent<CharacterController>().enabled = false;
			}
		}
	}
	/// <summary>
	/// Restarts every actor for a new ball. Fielding is switched off and FielderIndexPrev cleared,
	/// so ActivateNearFielder starts from no active fielder.
	/// </summary>
	void resetPlayers()
	{
		if(Runner.SharedInstance != null)
		{
			Runner.SharedInstance.StartRunner();
		}
		if(BowlerScript.SharedInstance != null)
		{
			BowlerScript.SharedInstance.StartBowler();
		}

		Fielder.fieldingActivated = false;
		FielderIndexPrev = -1;
		spawnFielders();

		if(BatsmanScript.SharedInstance != null)
		{
			BatsmanScript.SharedInstance.StartBatsMan();
		}
		if(WicketKeeper.SharedInstance != null)
		{
			WicketKeeper.SharedInstance.StartWicketKeeper();
		}

		Umpire.SharedInstance.UmpireStart();
	}
	/// <summary>
	/// Only one of the two batsman rigs is active (the player's when the player bats), and then all
	/// actors are restarted.
	/// </summary>
	void ActivateBatsMen()
	{
		if(isPlayerBatting)
		{
			playerBatsMan_RH.gameObject.SetActive(true);
			OpponentBatsMan_RH.gameObject.SetActive(false);
		}
		else
		{
			playerBatsMan_RH.gameObject.SetActive(false);
			OpponentBatsMan_RH.gameObject.SetActive(true);
		}

		resetPlayers();
	}

	/// <summary>
	/// Clears the per-ball power flags; use_Power_JumpToSemiFinal is not touched. Because
	/// SHOW_PITCH calls this, a power chosen while the pitch view is showing stays on until the
	/// next SHOW_PITCH.
	/// </summary>
	void resetPowerUps()
	{
		if(use_Power_BatMadUmpire)
		{
			use_Power_BatMadUmpire = false;
		}
		if(use_Power_VampireBatsMan)
		{
			use_Power_VampireBatsMan = false;
		}
		if(use_Power_SpringBat)
		{
			use_Power_SpringBat = false;
		}
		if(use_Power_BallMadUmpire)
		{
			use_Power_BallMadUmpire = false;
		}
		if(use_Power_FireBall)
		{
			use_Power_FireBall = false;
		}
		if(use_Power_SpeedBall)
		{
			use_Power_SpeedBall = false;
		}
	}

	/// <summary>
	/// Entry point for every state change: it records the state, runs that state's entry actions
	/// once and installs its per-frame handler. Several entries call it again (BOWLER_RETURN_BACK
	/// and SET_FUN_MODE go to SHOW_PITCH, and SAVEDATA_GAMEMODE onward), so the state on return can
	/// differ from the argument. A state with no case only updates currentState and keeps the old
	/// handler.
	/// </summary>
	public void setCurrentInGameStateTo(INGAME_STATES state)
	{
		// Return if Same Ball continues for Fun Mode
		if((currentState == state) && (GameManager.SharedInstance.isFunMode) && (!GameManager.SharedInstance.IngameFlag))
		{
			return;
		}

		currentState = state;

		switch(currentState)
		{
		case INGAME_STATES.NONE:
			_currentState = null;
			break;
		// Entry for a new match: normal speed, team kits, the ground overview camera and the crowd
		// loop at half volume, with the HUD hidden.
		case INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW:
			_currentState = showEntireGroundView;

			if(Time.timeScale != 1.0f)
			{
				GameManager.SharedInstance.setTimeScale(1.0f);
			}

			// Dropping the cache makes SharedInstance search the scene on its next read.
			_instance = null;
			setTeamTextures();
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_ENTIRE_GROUND_VIEW);

			MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform,true);
			MySound.setVolume(0.5f);
			isDisplayHud = false;
			break;
		case INGAME_STATES.TOSS_SCREEN:
			if(Time.timeScale != 1.0f)
			{
				GameManager.SharedInstance.setTimeScale(1.0f);
			}
			// The stadium is moved away from the origin for the toss scene;
			// BATSMAN_ENTERING_GROUND and SET_FUN_MODE put it back at Vector3.zero.
			GameObject.FindGameObjectWithTag("Stadium").transform.position = new Vector3(-704.0104f,0.0f,0.0f);
			umpireMaterial = Resources.Load("Materials/Cricket_Umpire_01") as Material;
			umpireMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Umpire/Cricket_Umpire")as Texture2D;

			// Toss actors are spawned from Resources/Toss after the umpire material receives its
			// texture.
			TossUmpireObject = Instantiate(Resources.Load("Toss/Toss - Umpire")as GameObject) as GameObject;
			TossPlayerCaptain = Instantiate(Resources.Load("Toss/Toss - Player_Captain")as GameObject) as GameObject;
			TossOpponentCaptain = Instantiate(Resources.Load("Toss/Toss -Opponent_Captain")as GameObject) as GameObject;

			setTeamTextures();

			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.TOSS_CAMERA);


			Effects.SharedInstance.currentEffect = EFFECTS.NONE;

			_currentState = TossScreen;
			break;
		case INGAME_STATES.TOSS_RESULT:
			if(Time.timeScale != 1.0f)
			{
				GameManager.SharedInstance.setTimeScale(1.0f);
			}
			_currentState = TossResult;

			TossUmpireObject.GetComponent<Animation>().Stop();
			TossPlayerCaptain.GetComponent<Animation>().Stop();
			TossOpponentCaptain.GetComponent<Animation>().Stop();
			GameManager.SharedInstance.isShow_Ipl_LiveScore = false;

			Effects.SharedInstance.currentEffect = EFFECTS.NONE;

			// Random.Range with ints excludes the upper bound, so the player wins on 60 of the 100
			// values 0-99. After a lost toss, the opponent chooses to bowl on 40 of 100, which
			// makes the player bat.
			if(UnityEngine.Random.Range(0,100) < 60)
			{
				playerWinToss = true;
			}
			else
			{
				playerWinToss = false;
				if(UnityEngine.Random.Range(0,100) < 40)
				{
					opponentSelectToBat = false;
					PlayerPrefs.SetInt(DataPrefix+"isPlayerBatting",1);
				}
				else
				{
					opponentSelectToBat = true;
					PlayerPrefs.SetInt(DataPrefix+"isPlayerBatting",0);
				}
			}


			// After a won toss this still reads the previous stored side; TossResult overwrites it
			// once the player chooses.
			isPlayerBatting = PlayerPrefs.GetInt(DataPrefix+"isPlayerBatting") == 0? false : true;

			// A lost toss needs no input: batsman selection follows after 4 seconds unless
			// stopCoroutine is set first.
			if(!playerWinToss)
			{
				GameManager.SharedInstance.selectBatsman = true;
				showPlayerSelectScreenAtStart = true;
				setCurrentInGameStateAfter(INGAME_STATES.START_BATSMAN_SELECT_SCREEN, 4f);
			}

			break;
		// Draws the target for single-innings play with the same difficulty formula as Start; the
		// next SaveIngameMatchPrefs stores it.
		case INGAME_STATES.TARGET_SCREEN:
			_currentState = TargetScreeen;

			GameManager.SharedInstance.SetGameLevel();
			#region EASY, MEDIUM, HARD
			if(PlayerPrefs.GetInt("Total_level") <= 5)
			{
				PlayerPrefs.SetInt("DifficultyIndex", 0);
			}
			else if(PlayerPrefs.GetInt("Total_level") <= 10)
			{
				PlayerPrefs.SetInt("DifficultyIndex", 1);
			}
			else if(PlayerPrefs.GetInt("Total_level") <= 15)
			{
				PlayerPrefs.SetInt("DifficultyIndex", 2);
			}

			GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
			float[] difficultyLevel = new float[] {7.4f, 8.5f, 8.8f, 10, 12, 18};

			float minRunPerOver = difficultyLevel[PlayerPrefs.GetInt("DifficultyIndex") * 2];
			float maxRunPerOver = difficultyLevel[PlayerPrefs.GetInt("DifficultyIndex") * 2 + 1] + 1;
			TargetRuns = (int)((UnityEngine.Random.Range(minRunPerOver, maxRunPerOver))*PlayerPrefs.GetInt(DataPrefix+"TotalOversToPlay"));

			#endregion

			break;
		case INGAME_STATES.START_BATSMAN_SELECT_SCREEN:
			_currentState = startBatsMenSelectScreen;
			Destroy(TossUmpireObject);
			Destroy(TossPlayerCaptain);
			Destroy(TossOpponentCaptain);
			GameManager.SharedInstance.selectBatsman = true;
			showPlayerSelectScreenAtStart = true;
			Effects.SharedInstance.currentEffect = EFFECTS.NONE;
			GameStates.SetCurrent_State_TO(GAME_STATE.START_BATSMAN_SELECT_SCREEN);
			break;
		// Ends the ball: fielders go back to their places and banners and effects clear.
		// SHOW_PITCH is entered before setOverDetails runs, so the over-end check there already
		// sees SHOW_PITCH.
		case INGAME_STATES.BOWLER_RETURN_BACK:
			_currentState = bowlerReturnBack;

			BatsmanScript.SharedInstance.insideCrease = true;
			spawnFielders();
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);

			// stopCoroutine and StopAllCoroutines cancel any delayed change still pending from the
			// ball just played.
			stopCoroutine = true;
			StopAllCoroutines();
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			if(BowlerScript.SharedInstance.BowlerObject != null)
			{
		
				setOverDetails();
			}
			#region new INGAMEPLAY& TUTORIAL
			if((Runner.SharedInstance != null))
			{
				Runner.SharedInstance.StartRunner();
			}

			if((BatsmanScript.SharedInstance != null))
			{
				BatsmanScript.SharedInstance.StartBatsMan();
			}
			#endregion
			break;
		// Each tutorial marks itself as seen by storing -1 (the show flags test for 0), hides the
		// HUD, cancels coroutines and freezes time while its screen is up.
		case INGAME_STATES.TUTORIAL_BATTING:
			_currentState = battingTutorial;
			GameManager.SharedInstance.battingScreenCount = 1;
			PlayerPrefs.SetInt("showBattingtutorial",-1);
			showBattingtutorial = PlayerPrefs.GetInt("showBattingtutorial")==0? true : false;
			isDisplayHud = false;
			StopAllCoroutines();
			// The ball cursor is hidden for the batting and fun-mode tutorials and shown for the
			// bowling one.
			BallScript.SharedInstance.BallCursor.GetChild(0).GetComponent<Renderer>().enabled = false;
			GameManager.SharedInstance.setTimeScale(0.0f);
			break;
		case INGAME_STATES.TUTORIAL_BOWLING:
			_currentState = bowlingTutorial;
			GameManager.SharedInstance.bowlingScreenCount = 6;
			PlayerPrefs.SetInt("showBowlingTutorial",-1);
			showBowlingTutorial = PlayerPrefs.GetInt("showBowlingTutorial")==0? true : false;
			isDisplayHud = false;
			StopAllCoroutines();
			BallScript.SharedInstance.BallCursor.GetChild(0).GetComponent<Renderer>().enabled = true;
			GameManager.SharedInstance.setTimeScale(0.0f);
			break;
		case INGAME_STATES.TUTORIAL_FUNMODE:
			_currentState = funModeTutorial;
			GameManager.SharedInstance.battingScreenCount = 4;
			PlayerPrefs.SetInt("showFunModeTutorial",-1);
			showFunModeTutorial = PlayerPrefs.GetInt("showFunModeTutorial")==0? true : false;
			isDisplayHud = false;
			StopAllCoroutines();
			BallScript.SharedInstance.BallCursor.GetChild(0).GetComponent<Renderer>().enabled = false;
			GameManager.SharedInstance.setTimeScale(0.0f);
			break;
		// Prepares the next ball in this order: clear shot and input flags, replace the stumps,
		// reset the ball if it was not released, refresh the over, save, restart all actors, check
		// for innings or match end, then clear power-ups.
		case INGAME_STATES.SHOW_PITCH:
			_currentState = showPitch;
			waittoTap = 0; waittoChangeSide = 0;
			BallScript.isHittedOnSlow = false;
			showLaftButton = false;
			showStrokeButton = false;

			// The previous stumps are found by their clone name and destroyed at once, before a
			// fresh copy of the stumps prefab is spawned.
			DestroyImmediate(GameObject.Find("Stumps_Batsman(Clone)"));
			Instantiate(stumps);

			showBackView = true;
			isLaftShot = false;	
			isLaftButtonClicked = false;
			#region INGAMEPLAY
			isDisplayHud = true;
			isEnableFieldingSelection = true;
			takeRunDecision = false;

			BallIndicatorScript.SharedInstance.initCursorPos();
			// Also recomputes the required run rate through CalculateRequiredRunRate.
			movedownRunRate();

			if((BallScript.SharedInstance != null) && (BowlerScript.SharedInstance != null) && (!BowlerScript.SharedInstance.releaseBall) && (BallScript.SharedInstance.useTranslate == -1))
			{
				BallScript.SharedInstance.resetBallVariables();
			}

			// Once isResetFreeHitFlag is set, the free hit is cleared when the next ball is
			// prepared.
			if(isResetFreeHitFlag)
			{
				isFreeHit = false;
			}

			if(BowlerScript.SharedInstance.BowlerObject != null)
			{
		
				setOverDetails();
			}

			SaveIngameMatchPrefs();
			resetPlayers(); 
			CheckGameStatus();
			resetPowerUps();
			#endregion
			// If the last delivery was a no-ball, the free-hit effect and the umpire's no-ball
			// signal are shown.
			if(BallIndicatorScript.SharedInstance.isNoBall)
			{
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
			}
			if(BatsmanScript.SharedInstance.currentState != BATSMAN_STATES.IDLE_STAND && (!GameManager.SharedInstance.isFunMode))
			{
				BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
			}

			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_PITCH);
			break;

		// When the player bats, the bowler comes from the left on 81 of 100 rolls (0 to 80
		// inclusive) and the runner is spawned. When the player bowls, the side toggle is offered
		// instead.
		case INGAME_STATES.SET_GAMEPLAY:
			_currentState = setGamePlay;
		    isLaftShot = false;	
			isLaftButtonClicked = false;
			if(isPlayerBatting)
			{
				showSideSelectionBtn = false;
				isLeftSideBowler = (UnityEngine.Random.Range(0,100) <= 80)? true : false;
				Runner.SharedInstance.spawnRunner();
			}
			else
			{
				showSideSelectionBtn = true;
			}

			showBackView = false;

			// Outside fun mode, the batsman moves to the tap stance unless already in it.
			if(BatsmanScript.SharedInstance.currentState != BATSMAN_STATES.IDLE_TAP && (!GameManager.SharedInstance.isFunMode))
			{
				BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND_TO_TAP);
			}
			#region INGAMEPLAY&-TUTORIAL
			WicketKeeper.SharedInstance.setCurrentStateTo(WICKET_KEEPER_STATES.GET_READY);
			#endregion

			break;
		case INGAME_STATES.READY_TO_PLAY:
			_currentState = readyToPlay;
			break;
		case INGAME_STATES.SET_BALL_CURSOR:
			_currentState = setBallCursor;
			break;
		case INGAME_STATES.SET_BOWLING_SPEED:
			_currentState = setBowlingSpeed;
			break;
		case INGAME_STATES.SET_SPIN_DIR:
			_currentState = setSpinDirection;
			isEnableFieldingSelection = false;
			showSideSelectionBtn = false;
			isShowTapToPlay = true;
			break;
		// Starts the run-up, hides the ball trail and the fielding and tap prompts, and applies
		// the settings through GameManager.
		case INGAME_STATES.START_BOWLING:
			_currentState = startBowling;
			BallScript.SharedInstance.BallCursor.GetChild(0).GetComponent<Renderer>().enabled = true;
			Ball_Trail.SetActive(false);
			#region INGAMEPLAY&-TUTORIAL
			if(BowlerScript.SharedInstance != null)
			{
				BowlerScript.SharedInstance.setCurrentStateTo(BOWLER_STATES.IDLE_TO_RUN_POSE);
			}
			#endregion

			isEnableFieldingSelection = false;
			isShowTapToPlay = false;
			// Each delivery appends a 0 to the wicket, four and six sequences; a 0 breaks the runs
			// of 1s that the hat-trick checks count.
			SharedInstance.WicketSequenceList.Add(0);
			SharedInstance.FourSequenceList.Add(0);
			SharedInstance.SixSequenceList.Add(0);

			GameManager.SharedInstance.setSettingParameters();
			MySound.StopSound(SOUND_CLIP.COMMENTARY_INTRO,BatsmanScript.SharedInstance.transform);
			break;

		case INGAME_STATES.UMPIRE_DECISION:
			_currentState = null;
			takeRunDecision = false;
			break;
		// Restarts the actors, plays the batsman's disappointment animation with its camera, hides
		// the HUD and loops the crowd sound.
		case INGAME_STATES.BATSMAN_DISSAPOINTMENT_STATE:
			_currentState = dissapointMent;
			resetPlayers();
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.DISSAPOINTMENT);
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.DISSAPOINTMENT_Camera);
			isDisplayHud = false;
			MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform,true);
			MySound.setVolume(0.5f);
			break;
		// Handles a dismissal: it freezes the ball, closes the over's counts and shows the exit
		// camera. The batsman select screen is scheduled after 5 seconds whether or not the
		// batsman made a duck.
		case INGAME_STATES.BATSMAN_EXIT_GROUND:
			_currentState = ExitGround;
			GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
			BallScript.SharedInstance.setBallVelocitToZero();
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.EXIT_GROUND);
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.EXIT_GROUND_CAMERA);
			isDisplayHud = false;

			if(BowlerScript.SharedInstance.BowlerObject != null)
			{

				setOverDetails();
			}

			// A batsman out for 0 gets the duck effect; otherwise effects are cleared.
			if(BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns == 0)
			{
				Effects.SharedInstance.DisplayEffect(EFFECTS.DUCK_ANIMATION);
				GameManager.SharedInstance.setGameStateAfter(GAME_STATE.BATSMAN_SELECT_SCREEN, 5f);
			}
			else
			{
				Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
				GameManager.SharedInstance.setGameStateAfter(GAME_STATE.BATSMAN_SELECT_SCREEN, 5f);
			}

			// If the dismissal ends the innings, or a chase has been won, CheckGameStatus runs
			// now. For a won chase MatchEnd is cleared first, so CheckGameDecision can run again.
			if((NoOfOversDone >= TotalOversToPlay) || (WicketCount >= 10) || (inningChange && (CurrentMatchRuns >= TargetRuns)))
			{
				if(inningChange && (CurrentMatchRuns >= TargetRuns))
				{
					MatchEnd = false;
				}
				CheckGameStatus();
			}
			MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform,true);
			MySound.setVolume(0.5f);
			break;
		// Starts an innings on the field: normal speed, the stadium back at the origin, the
		// batsman objects cleared and rebuilt through ActivateBatsMen, and the intro commentary
		// played.
		case INGAME_STATES.BATSMAN_ENTERING_GROUND:
			_currentState = EnteringGroundState;
			if(Time.timeScale != 1.0f)
			{
				GameManager.SharedInstance.setTimeScale(1.0f);
			}
			_instance = null;

			GameObject.FindGameObjectWithTag("Stadium").transform.position = Vector3.zero;
			BatsmanScript.SharedInstance.BatsmanObject = null;
			BatsmanScript.SharedInstance.RunnerObject = null;
			GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
			setTeamTextures();
			ActivateBatsMen();

			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.BATSMAN_ENTRING_GROUND_CAMERA);

			GameManager.SharedInstance.selectBowler = true;
			MySound.playCommentary(SOUND_CLIP.COMMENTARY_INTRO,BatsmanScript.SharedInstance.transform,false);
			showPlayerSelectScreenAtStart = false;
			isDisplayHud = false;
			#region INGAMEPLAY&-TUTORIAL
			// Automatic animation playback is turned off for the keeper, bowler and umpire, so
			// their clips start only when their scripts play them.
			WicketKeeper.SharedInstance.transform.GetComponent<Animation>().playAutomatically = false;
			BowlerScript.SharedInstance.transform.GetComponent<Animation>().playAutomatically = false;
			Umpire.SharedInstance.transform.GetComponent<Animation>().playAutomatically = false;
			#endregion
		
			break;
		case INGAME_STATES.SHOW_CHEERS_GIRLS:
			_currentState = showCheerGirls;
			CheerGirls.SharedInstance.StartCheerGirls();
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_CHEERS_GIRLS);
			isDisplayHud = false;
			break;
		case INGAME_STATES.BOWLER_SELECT_SCREEN:
			_currentState = bowlerSelectScreen;
			break;
		case INGAME_STATES.BATSMAN_SELECT_SCREEN:
			_currentState = batsmanSelectScreen;
			break;
		// Stops this object's, GameManager's and the umpire's coroutines with their stop flags
		// set, so no delayed state change fires during the innings break.
		case INGAME_STATES.INNING_END:
			_currentState = inningEnd;
			if(BowlerScript.SharedInstance.BowlerObject != null)
			{
				setOverDetails();
			}
			stopCoroutine = true;
			StopAllCoroutines();
			GameManager.SharedInstance.stopAllCoroutine = true;
			GameManager.SharedInstance.StopAllCoroutines();
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
			Umpire.SharedInstance.stopCoroutine = true;
			Umpire.SharedInstance.StopAllCoroutines();
			break;
		// Stops GameManager's coroutines, including the one named "StateDelay", and returns the
		// batsman to idle for the result screens.
		case INGAME_STATES.MATCH_END:
			_currentState = matchEnd;
			GameManager.SharedInstance.OverChange = false;
			GameManager.SharedInstance.stopAllCoroutine = true;
			GameManager.SharedInstance.StopAllCoroutines();
			GameManager.SharedInstance.StopCoroutine("StateDelay");

			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);

			break;
		// Starts or resumes a fun-mode round with batsman 0, runner 1 and bowler 0, and goes
		// straight to SHOW_PITCH. The round's counters are read from prefs last, after the nested
		// state calls.
		case INGAME_STATES.SET_FUN_MODE:
			_currentState = SetFunMode;

			_instance = null;

			GameObject.FindGameObjectWithTag("Stadium").transform.position = Vector3.zero;
			if(!GameManager.SharedInstance.IngameFlag)
			{
				resetGameStartVariables();
			}

			BatsmanScript.SharedInstance.BatsmanObject = null;
			BatsmanScript.SharedInstance.RunnerObject = null;
			GameManager.SharedInstance.BatsManIndex = 0;
			GameManager.SharedInstance.RunnerIndex = 1;
			GameManager.SharedInstance.BowlerIndex = 0;
			ActivateBatsMen();

			BatsmanScript.SharedInstance.setBatsManDetailsObject();
			BowlerScript.SharedInstance.SetBowlerDetailsObject();
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			#region INGAMEPLAY&-TUTORIAL
			WicketKeeper.SharedInstance.transform.GetComponent<Animation>().playAutomatically = false;
			BowlerScript.SharedInstance.transform.GetComponent<Animation>().playAutomatically = false;
			Umpire.SharedInstance.transform.GetComponent<Animation>().playAutomatically = false;
			#endregion
			BatsmanScript.SharedInstance.isBatsManOut = PlayerPrefs.GetInt(DataPrefix+"isBatsManOutSET")==0? false : true;

			if(BatsmanScript.SharedInstance.isBatsManOut)
			{
				// isFunMode is true here, so the nested choice picks RESET_FUN_MODE when the
				// stored out flag is set.
				setCurrentInGameStateTo(GameManager.SharedInstance.isFunMode? BatsmanScript.SharedInstance.isBatsManOut ? INGAME_STATES.RESET_FUN_MODE : INGAME_STATES.SET_FUN_MODE : INGAME_STATES.SHOW_PITCH);
			}

			// The best round is reloaded only when isLoginAsGuest is 0.
			if(PlayerPrefs.GetInt("isLoginAsGuest") == 0)
			{
				no_oldFunBallPlayed =  PlayerPrefs.GetInt("no_oldFunBallPlayedSET");
				no_oldMatchRuns =  PlayerPrefs.GetInt("no_oldMatchRunsSET");
			}
			no_FunBallsPlayed =  PlayerPrefs.GetInt("no_FunBallsPlayedSET");
			CurrentMatchRuns = PlayerPrefs.GetInt("FunModeCurrentMatchRunsSET");


			break;
		// Runs once at the end of a round, so coins are paid here and not on every frame. The bat
		// multiplier comes from the last of Bat0, Bat1 and Bat2 equal to "true" (2, 4 or 8); if
		// none is, GameManager's current multiplier stays.
		case INGAME_STATES.RESET_FUN_MODE:
			_currentState = resetFunMode;

			_instance = null;
			if(CurrentMatchRuns > no_oldMatchRuns)
			{
				facebookpostflag = true;

				if(GameManager.SharedInstance.Bat0.Equals("true"))
				{
					GameManager.SharedInstance.BatPowerMultiplier = 2;
					GameManager.SharedInstance.BatNo = 0;
				}
				if(GameManager.SharedInstance.Bat1.Equals("true"))
				{
					GameManager.SharedInstance.BatPowerMultiplier = 4;
					GameManager.SharedInstance.BatNo = 1;
				}
				if(GameManager.SharedInstance.Bat2.Equals("true"))
				{
					GameManager.SharedInstance.BatPowerMultiplier = 8;
					GameManager.SharedInstance.BatNo = 2;
				}

				// A new best pays runs times the multiplier plus the improvement, except the first
				// time, which pays runs times the multiplier only. Example: best 20, now 30,
				// multiplier 4 gives 30*4 + 10 = 130 coins, and 30 becomes the saved best.
				HitScoreDifference = CurrentMatchRuns - no_oldMatchRuns;
				if( PlayerPrefs.GetInt("FirstTimeHITMode") == 0)
				{
					GameManager.SharedInstance.Total_Coins += CurrentMatchRuns*GameManager.SharedInstance.BatPowerMultiplier ;
					PlayerPrefs.SetInt("FirstTimeHITMode",1);
				}
				else
				{


					GameManager.SharedInstance.Total_Coins += (CurrentMatchRuns*GameManager.SharedInstance.BatPowerMultiplier ) + HitScoreDifference;

				}

				PlayerPrefs.SetInt("Initial_coin",GameManager.SharedInstance.Total_Coins);

				no_oldMatchRuns = CurrentMatchRuns;
				no_oldFunBallPlayed = no_FunBallsPlayed;
				PlayerPrefs.SetInt("no_oldFunBallPlayedSET",no_oldFunBallPlayed);
				PlayerPrefs.SetInt("no_oldMatchRunsSET",no_oldMatchRuns);
			}
			else
			{
				if(GameManager.SharedInstance.Bat0.Equals("true"))
				{
					GameManager.SharedInstance.BatPowerMultiplier = 2;
					GameManager.SharedInstance.BatNo = 0;
				}
				if(GameManager.SharedInstance.Bat1.Equals("true"))
				{
					GameManager.SharedInstance.BatPowerMultiplier = 4;
					GameManager.SharedInstance.BatNo = 1;
				}
				if(GameManager.SharedInstance.Bat2.Equals("true"))
				{
					GameManager.SharedInstance.BatPowerMultiplier = 8;
					GameManager.SharedInstance.BatNo = 2;
				}
				// Without a new best, the round pays runs times the multiplier; for example, 15
				// runs with multiplier 2 gives 30 coins.
				GameManager.SharedInstance.Total_Coins += CurrentMatchRuns*GameManager.SharedInstance.BatPowerMultiplier;
				PlayerPrefs.SetInt("Initial_coin",GameManager.SharedInstance.Total_Coins);
			}

			// Time stays frozen while the result screen shows; its Yes and No buttons restore it.
			GameManager.SharedInstance.setTimeScale(0.0f);
			isDisplayHud = false;
			break;
		// Decides where a resumed match continues. A dismissed current batsman leads to batsman
		// selection and a finished over to bowler selection. A saved ended match gets a fresh
		// CheckGameDecision (MatchEnd is cleared first so it runs). Otherwise play resumes at
		// SHOW_PITCH.
		case INGAME_STATES.SAVEDATA_GAMEMODE:
			_currentState = SaveData_GameModeState;
			_instance = null;
			showPlayerSelectScreenAtStart = false;
			isDisplayHud = false;
			setTeamTextures();
			ActivateBatsMen();
			GameManager.SharedInstance.selectBowler = true;
			GameManager.SharedInstance.selectBatsman = true;
			#region INGAMEPLAY&-TUTORIAL
			WicketKeeper.SharedInstance.transform.GetComponent<Animation>().playAutomatically = false;
			BowlerScript.SharedInstance.transform.GetComponent<Animation>().playAutomatically = false;
			Umpire.SharedInstance.transform.GetComponent<Animation>().playAutomatically = false;
			#endregion
			// In a tournament this applies only when the save has runs or wickets; a save with
			// neither starts the match from the ground view.
			if(GameManager.SharedInstance.isPlayingTournament)
			{
				if((PlayerPrefs.GetInt(DataPrefix+"CurrentMatchRuns") > 0) || (PlayerPrefs.GetInt(DataPrefix+"WicketCount")>0))
				{
					if((WicketCount < 10) && (NoOfOversDone < TotalOversToPlay) && GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BatsManIndex].isOut)
					{
						GameStates.SetCurrent_State_TO(GAME_STATE.BATSMAN_SELECT_SCREEN);
						// Bowler details are loaded here only in mid-over; after an over change,
						// the bowler screen chooses them.
						if(!GameManager.SharedInstance.OverChange)
						{
							BowlerScript.SharedInstance.SetBowlerDetailsObject();
						}
					}
					else if((WicketCount < 10) && (NoOfOversDone < TotalOversToPlay) && GameManager.SharedInstance.OverChange)
					{
						BatsmanScript.SharedInstance.setBatsManDetailsObject();
						GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
					}
					else if(MatchEnd)
					{
						MatchEnd = false;
						CheckGameDecision();
					}
					else
					{
						BatsmanScript.SharedInstance.setBatsManDetailsObject();
						BowlerScript.SharedInstance.SetBowlerDetailsObject();
						setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
					}
				}
				else
				{
					setCurrentInGameStateTo(INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW);
				}
			} 
			else
			{
				if((WicketCount < 10) && (NoOfOversDone < TotalOversToPlay) && GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BatsManIndex].isOut)
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.BATSMAN_SELECT_SCREEN);

					if(!GameManager.SharedInstance.OverChange)
					{
						BowlerScript.SharedInstance.SetBowlerDetailsObject();
					}
				}
				else if((WicketCount < 10) && (NoOfOversDone < TotalOversToPlay) && GameManager.SharedInstance.OverChange)
				{
					BatsmanScript.SharedInstance.setBatsManDetailsObject();
					GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
				}
				else if(MatchEnd)
				{
					MatchEnd = false;
					CheckGameDecision();
				}
				else
				{
					BatsmanScript.SharedInstance.setBatsManDetailsObject();
					BowlerScript.SharedInstance.SetBowlerDetailsObject();
					setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
				}
			}
			break;
		}
	}

	public void SaveData_GameModeState()
	{

	}

	/// <summary>
	/// Charges 100 coins once per loft selection: isLaftButtonClicked blocks repeats until
	/// SHOW_PITCH or SET_GAMEPLAY clears both flags. Example: 450 coins become 350, stored as
	/// Initial_coin.
	/// </summary>
	public void DisplayCoins()
	{
		if (isLaftShot && !isLaftButtonClicked) {
			isLaftButtonClicked = true;
			GameManager.SharedInstance.Total_Coins = GameManager.SharedInstance.Total_Coins - 100;
			PlayerPrefs.SetInt("Initial_coin",GameManager.SharedInstance.Total_Coins);
		}
	}

	/// <summary>
	/// Driver for one update: it flushes PlayerPrefs to storage on every call, runs the current
	/// state's handler, then draws the HUD layers while isDisplayHud is set.
	/// </summary>
	public void UpdateState()
	{
		PlayerPrefs.Save();

		if(_currentState != null)
		{
			_currentState();
		}

		if(isDisplayHud)
		{
			DisplayCoins();
			DisplayHUD();
			GameManager.SharedInstance.GetBatIcon();
			if(BatsmanScript.SharedInstance != null)
			{
				BatsmanScript.SharedInstance.BatsManOnGUI();
			}
		}

		// Banners and achievement popups are hidden in fun mode; effects show in every mode.
		if((!GameManager.SharedInstance.isFunMode) && (Banners.SharedInstance.showBanner))
		{
			Banners.SharedInstance.BannersGUI();
		}

		if((Effects.SharedInstance!= null) && Effects.SharedInstance.showEffect)
		{
			Effects.SharedInstance.EffectsGUI();
		}

		if((!GameManager.SharedInstance.isFunMode) && (Achievement.SharedInstance != null) && Achievement.SharedInstance.showAchievement)
		{
			Achievement.SharedInstance.AchievementsGUI();
		}
	}	
	/// <summary>
	/// Slides a plate out by 4 per call until PlateOffset passes 62 (16 calls, ending at 64), holds
	/// it for 3 seconds from StartTime, then slides it back. It resets for reuse only if
	/// isshowLiveScore is still set when the plate is back.
	/// </summary>
	public void moveBannerLiveMatchScore()
	{
		if(PlateOffset <= PlateMovement && !reverse)
		{
			PlateOffset += 4;
		}
		else if(!reverse)
		{
			reverse = true;
			StartTime = Time.time;
		}

		if(reverse && PlateOffset >= 0 && (Time.time - StartTime) >= 3)
		{
			PlateOffset -= 4;
		}
		else if(reverse && PlateOffset <= 0)
		{
			if(isshowLiveScore)
			{
				isshowLiveScore = false;
				reverse = false;
				PlateOffset = 0;
			}
		}
	}

	/// <summary>
	/// Draws the in-play HUD on each call. Fun mode shows only balls and runs plus the best round.
	/// Other modes show the loft or side toggle, score, overs, batsmen, bowler, target and fielding
	/// choice, followed by the power buttons.
	/// </summary>
	public void DisplayHUD()
	{
		if(isShowTapToPlay)
		{
			gui.DrawTexture(862,304,74,108,IMAGE_TYPE.FHC_BTN_INGAME_HUD_NEW_TAPWHENREADY_NORMAL);
		}
		if(currentState != INGAME_STATES.UMPIRE_DECISION)
		{
			BallIndicatorScript.SharedInstance.DisplayIndicator();

		}

		if(GameManager.SharedInstance.isFunMode)
		{
			// CURRENT shows balls/runs; the best line appears only when both stored best values
			// are above 0.
			gui.Label(630,45,500,200,"CURRENT : "+no_FunBallsPlayed+"/"+CurrentMatchRuns,20);
			if(no_oldFunBallPlayed >0 && no_oldMatchRuns>0)
				gui.Label(630,20,500,200,"YOUR BEST :  "+no_oldFunBallPlayed+"/"+no_oldMatchRuns,20);
		}
		else
		{
			if(isPlayerBatting && showLaftButton)
			{
				// Counts calls since the tap; past 40, the stroke controls are enabled and,
				// outside joystick mode, the loft toggle is drawn.
				waitforsometime++;
				if(waitforsometime >40)
				{
					showStrokeButton = true;
					if(!GameManager.SharedInstance.isJoyStickMode)
					{
						if(isPlayerBatting && showLaftButton)
						{
							// The toggle's return value is written back each call, so isLaftShot
							// follows the button.
							isLaftShot = gui.ToggleButton(862,304,74,90,IMAGE_TYPE.FHC_BTN_INGAME_HUD_LOFT_NORMAL,IMAGE_TYPE.FHC_BTN_INGAME_HUD_LOFT_ACTIVE,isLaftShot);
						}
					}
				}



			}
			else 
			{
				playSoundOnce=false;
			}
			if(!isPlayerBatting && showSideSelectionBtn && GameManager.SharedInstance.moveOut == -1)
			{
				waittoChangeSide++;
				// The side toggle for a bowling player appears after more than 10 calls while
				// GameManager.moveOut is -1.
				if(waittoChangeSide > 10)
				{
					isLeftSideBowler = gui.ToggleButton(862,304,74,90,IMAGE_TYPE.FHC_TEX_INGAME_HUD_RIGHT_SIDE_CHANGE,IMAGE_TYPE.FHC_TEX_INGAME_HUD_LEFT_SIDE_CHANGE,isLeftSideBowler);
				}
			}
			// runRateOffset is animated here, 2 units per call in the direction set by
			// movedownRunRate or moveUpRunRate.
			if(moveDown && runRateOffset <= runrateplatemovement)
			{
				runRateOffset += 2;
			}
			else if(!moveDown && runRateOffset >= -2)
			{
				runRateOffset -= 2;
			}
			gui.DrawTexture(0,504,215,51,IMAGE_TYPE.FHC_TEX_INGAME_HUD_PLAYERTEAM_STRIP);
			// The flag image is chosen by offset from TEAM_IND, so the flag entries in IMAGE_TYPE
			// must follow team index order.
			gui.DrawTexture(-3,507,70,42,(IMAGE_TYPE)((int)IMAGE_TYPE.TEAM_IND + ((isPlayerBatting)? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex)));
			gui.Label(70,512,500,65,(isPlayerBatting)? CountryNames[GameManager.SharedInstance.playerTeamIndex] : CountryNames[GameManager.SharedInstance.opponentTeamIndex],24, Color.black);
			gui.Label(-96,497,500,65,"  "+CurrentMatchRuns+"/"+WicketCount,24, Color.black, TextAnchor.MiddleCenter);
			gui.DrawTexture(0f, 555,215,45,IMAGE_TYPE.FHC_TEX_INGAME_HUD_OVERS_STRIP);
			gui.DrawTexture(0,559,74,39,IMAGE_TYPE.FHC_TEX_INGAME_HUD_OVERS_STRIP_1);
			gui.Label(-218,545,500,65,"Overs", 20, Color.black, TextAnchor.MiddleCenter);
			// Overs show as completed overs and legal balls, for example 3.4.
			gui.Label(-121,547,500,65," "+NoOfOversDone+"."+goodBallCnt,20, Color.white, TextAnchor.MiddleCenter);
			gui.DrawTexture(0f, 600, 960, 42, IMAGE_TYPE.FHC_TEX_INGAME_HUD_PLAYER_DETAILS_BOARD_NEW);
			// These labels read the batsman, runner and bowler objects directly, so all three must
			// be set whenever the HUD is on.
			gui.Label(13f, 604, 500, 50, BatsmanScript.SharedInstance.BatsmanObject.Name +" *   "+ BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns+"("+BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed+ ")" ,24,Color.black);
			gui.Label(244f, 604, 500, 50, BatsmanScript.SharedInstance.RunnerObject.Name +"   "+ BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns+"("+BatsmanScript.SharedInstance.RunnerObject.BallsPlayed+ ")",24,Color.black);
			gui.Label(472f, 604, 500, 50, BowlerScript.SharedInstance.BowlerObject.Name +" To "+ BatsmanScript.SharedInstance.BatsmanObject.Name,24,Color.black);
			if(inningChange || isBattingOnly || isBowlingOnly)
			{
				gui.Label(816f, 604, 500, 50, "Target : "+SharedInstance.TargetRuns,24, Color.black);
			}

			if(!GameManager.SharedInstance.isFunMode)
			{
				// ballsRemaining is kept current only when there is a target.
				if((inningChange && isBattingBowling) || (isBattingOnly) || (isBowlingOnly))
				{
					ballsRemaining = ((TotalOversToPlay - NoOfOversDone) *6)- goodBallCnt;
				}
			}

			if(!isPlayerBatting && isEnableFieldingSelection)
			{
				gui.Label(35,215,120,100,FieldingType[FieldingIndex],26,Color.white);

				// The invisible button over the fielding panel cycles layouts 0 to 9, wraps to 0,
				// and re-places the fielders at once.
				if(gui.Button(0,0,185,220,string.Empty,GUIStyle.none))
				{
					FieldingIndex++;
					if(FieldingIndex >= FieldingPositions.Length/2)
					{
						FieldingIndex = 0;
					}

					spawnFielders();
				}
			}


			displayStorePowersBtn();
		}
	}
	private void ShowGemsPopUp()
	{
		gui.DrawTexture(110f,210f, 745, 345, IMAGE_TYPE.TEX_PAUSE_FUN_BG);
		gui.DrawTexture(420f,305f, 103, 89, IMAGE_TYPE.TEX_QUICKCHALLENGE_LEVEL_COMPLETE_GEM);
		gui.Label(360f,255f,212f,200f," You Have Received \n\n\n\n\n\n\n                  "+PlayerPrefs.GetInt("Runs_GemCount"),24,Color.white);
		if(gui.Button(400f,445f,162,79,IMAGE_TYPE.BTN_OK_NORMAL,IMAGE_TYPE.BTN_OK_ACTIVE))
		{
			isGemsPopupShown = false;
			isGemsPopupClosed = true;
		}
	}
	private void Total_Runs_GemsCount()
	{
		if(((PlayerPrefs.GetInt("Total_Runs") + CurrentMatchRuns) - PlayerPrefs.GetInt("Previous_Runs"))/500 >= 1)
		{
			isGemsPopupShown = true;
			isGemsPopupClosed = false;
			PlayerPrefs.SetInt("Previous_Runs", PlayerPrefs.GetInt("Total_Runs") + CurrentMatchRuns);
			Runs_GemCount = ((PlayerPrefs.GetInt("Total_Runs") + CurrentMatchRuns)/500);
			PlayerPrefs.SetInt("Runs_GemCount", Runs_GemCount);
		}
	}
	/// <summary>
	/// Draws one button per unlocked power for the side now playing, right to left and 55 units
	/// apart, starting at x 900. A press uses the power only while isSelectPowerUp is set; the
	/// power is then removed from the list and j is refreshed, so the loop stays within the shorter
	/// list.
	/// </summary>
	void displayStorePowersBtn()
	{
		if(isPlayerBatting)
		{
			for(int i=0,j = Store.SharedInstance.StoreBattingUnLockList.Count;i<j;i++)
			{
				int b = (int)Store.SharedInstance.StoreBattingUnLockList[i]*2;

				// Icons are found by offset from the spring icon, two enum entries per power, with
				// the active image taken from the _ACT entry at the same offset.
				if(gui.Button(895-(i*55)+5,96,55,55,(IMAGE_TYPE)(IMAGE_TYPE.BTN_ABILITY_TINYICON_SPHRING+b),(!isSelectPowerUp)? (IMAGE_TYPE)(IMAGE_TYPE.BTN_ABILITY_TINYICON_SPHRING+b):(IMAGE_TYPE)(IMAGE_TYPE.BTN_ABILITY_TINYICON_SPHRING_ACT+b)))
				{
					if(isSelectPowerUp)
					{
						isSelectPowerUp = false;
						enableStorePower((STORE)Store.SharedInstance.StoreBattingUnLockList[i]);
						Store.SharedInstance.StoreBattingUnLockList.RemoveAt(i);
						j = Store.SharedInstance.StoreBattingUnLockList.Count;
						i = 0;
					}
				}
			}
		}
		else
		{
			for(int i=0,j = Store.SharedInstance.StoreBowlingUnLockList.Count;i<j;i++)
			{
				int b = (int)Store.SharedInstance.StoreBowlingUnLockList[i] * 2;

				if(gui.Button(895-(i*55)+5,96,55,55,(IMAGE_TYPE)(IMAGE_TYPE.BTN_ABILITY_TINYICON_SPHRING+b),(!isSelectPowerUp)? (IMAGE_TYPE)(IMAGE_TYPE.BTN_ABILITY_TINYICON_SPHRING+b):(IMAGE_TYPE)(IMAGE_TYPE.BTN_ABILITY_TINYICON_SPHRING_ACT+b)))
				{
					if(isSelectPowerUp)
					{
						isSelectPowerUp = false;
						enableStorePower((STORE)Store.SharedInstance.StoreBowlingUnLockList[i]);
						Store.SharedInstance.StoreBowlingUnLockList.RemoveAt(i);
						j = Store.SharedInstance.StoreBowlingUnLockList.Count;
						i = 0;
					}
				}
			}
		}
	}
	/// <summary>
	/// Turns on the chosen power if the store reports it unlocked, then locks it in the store, so
	/// each purchase is used once. Vampire batsman also disables the runner's collider and
	/// CharacterController.
	/// </summary>
	void enableStorePower(STORE storeId)
	{
		switch(storeId)
		{
		case STORE.SPRING_BAT :
			use_Power_SpringBat = Store.SharedInstance.isUnLock(storeId);
			break;
		case STORE.VAMPIRE_BATSMAN :
			use_Power_VampireBatsMan = Store.SharedInstance.isUnLock(storeId);
			Runner.SharedInstance.transform.GetComponent<Collider>().enabled = false;
			Runner.SharedInstance.transform.GetComponent<CharacterController>().enabled = false;
			break;
		case STORE.BAT_MAD_UMPIRE :
			use_Power_BatMadUmpire = Store.SharedInstance.isUnLock(storeId);
			break;
		case STORE.FIRE_BALL :
			use_Power_FireBall = Store.SharedInstance.isUnLock(storeId);
			break;
		case STORE.SPEED_BALL :
			use_Power_SpeedBall = Store.SharedInstance.isUnLock(storeId);
			break;
		case STORE.BALL_MAD_UMPIRE :
			use_Power_BallMadUmpire = Store.SharedInstance.isUnLock(storeId);
			break;
		}

		Store.SharedInstance.Lock(storeId);
	}

	/// <summary>
	/// Starts the run-rate plate moving from offset 0 and refreshes the required rate;
	/// moveUpRunRate sends the plate back.
	/// </summary>
	public void movedownRunRate()
	{
		showRunRate = true;
		moveDown = true;
		runRateOffset = 0;
		CalculateRequiredRunRate();
	}

	public void moveUpRunRate()
	{
		moveDown = false;
	}

	/// <summary>
	/// Next goes to the toss in batting-and-bowling matches and to the target screen otherwise.
	/// </summary>
	public void showEntireGroundView()
	{
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);

		if(gui.Button(860,572,100,65,string.Empty,GUIStyle.none) || gui.Button(905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE))
		{
			if(SharedInstance.isBattingBowling)
			{
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TOSS_SCREEN);
			}
			else
			{
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TARGET_SCREEN);
			}
		}
	}

	/// <summary>
	/// Moves to the result when the umpire's toss animation has finished or Next is pressed.
	/// TossCount is reset to 0, so BAT is preselected.
	/// </summary>
	void TossScreen()
	{
		gui.isBackKeyPressed = false;
		Effects.SharedInstance.currentEffect = EFFECTS.NONE;
		Umpire.SharedInstance.currentDecision = UMPIRE_DECISION.IDLE;
		MySound.StopSound(SOUND_CLIP.COMMENTARY_SIX_ONE,BallScript.SharedInstance.transform);
		gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		if((TossUmpireObject != null && !TossUmpireObject.GetComponent<Animation>().isPlaying) || 
			(gui.Button(860,572,100,65,string.Empty,GUIStyle.none) || gui.Button(905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE)))
		{
			setCurrentInGameStateTo(INGAME_STATES.TOSS_RESULT);
			TossCount =0;
		}

	}

	/// <summary>
	/// After a won toss, the BAT and BALL buttons set TossCount to 0 or 1 and highlight the choice;
	/// Next writes the batting side to prefs and reads it back into isPlayerBatting. After a lost
	/// toss, this only shows the opponent's choice while the delayed change set up in TOSS_RESULT
	/// runs.
	/// </summary>
	void TossResult()
	{
		Effects.SharedInstance.currentEffect = EFFECTS.NONE;
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0,0,960,640,IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture(56,118,840,419,IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		gui.DrawTexture(0, 0, 960, 41, IMAGE_TYPE.FHC_MM_HEADER_BG);
		gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		if(playerWinToss)
		{
			gui.Label(215,130,450,200,"       You won the toss",32, GameManager.SharedInstance.newGameFontColor,TextAnchor.MiddleCenter);
			gui.Label(236,170,450,200,"Select what you want to play",32, GameManager.SharedInstance.newGameFontColor,TextAnchor.MiddleCenter);

			if(gui.Button(312,345,105,47,string.Empty,GUIStyle.none))
			{
				TossCount = 0;
				isBat = TossCount == 0? true : false;

			}
			if(gui.Button(507,345,105,47,string.Empty,GUIStyle.none))
			{
				TossCount = 1;
				isBat = TossCount == 0? true : false;

			}
			switch (TossCount) 
			{
			case 0:
				gui.DrawTexture(312,345,105,47,IMAGE_TYPE.FHC_BTN_COMMON_ACTIVE);
				gui.DrawTexture(507,345,105,47,IMAGE_TYPE.FHC_BTN_COMMON_NORMAL);
				break;
			case 1:
				gui.DrawTexture(312,345,105,47,IMAGE_TYPE.FHC_BTN_COMMON_NORMAL);
				gui.DrawTexture(507,345,105,47,IMAGE_TYPE.FHC_BTN_COMMON_ACTIVE);

				break;
			}
			gui.Label(316,358,100,20,"BAT", 15, Color.white, TextAnchor.MiddleCenter);
			gui.Label(513,358,100,20,"BALL", 15, Color.white, TextAnchor.MiddleCenter);

			gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
			if(gui.Button(860,572,100,65,string.Empty,GUIStyle.none) || gui.Button(905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE))
			{
				isBat = TossCount == 0? true : false;
				if(isBat)
				{
					PlayerPrefs.SetInt(DataPrefix+"isPlayerBatting",1);
					isPlayerBatting = PlayerPrefs.GetInt(DataPrefix+"isPlayerBatting") == 0? false : true;
				}
				else
				{
					PlayerPrefs.SetInt(DataPrefix+"isPlayerBatting",0);
					isPlayerBatting = PlayerPrefs.GetInt(DataPrefix+"isPlayerBatting") == 0? false : true;
				}

				setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
			}
		}
		else
		{
			gui.Label(252,140,450,200,"You lose the toss ",32, GameManager.SharedInstance.newGameFontColor,TextAnchor.MiddleCenter);

			if(opponentSelectToBat)
			{
				gui.Label(272,207,395,200,"YOU ARE BOWLING",32, GameManager.SharedInstance.newGameFontColor,TextAnchor.MiddleCenter);
				gui.Label(272,266,395,200,"Opponent selected Batting",30,GameManager.SharedInstance.newGameFontColor,TextAnchor.MiddleCenter);
			}
			else
			{
				gui.Label(272,207,395,200,"YOU ARE BATTING",34,GameManager.SharedInstance.newGameFontColor,TextAnchor.MiddleCenter);
				gui.Label(272,266,395,200,"Opponent selected Bowling",23, GameManager.SharedInstance.newGameFontColor,TextAnchor.MiddleCenter);
			}
		}
	}

	/// <summary>
	/// Shows the target against TotalOversToPlay*6 balls, for example 42 runs from 30 balls at 5
	/// overs. Next cancels pending delayed changes before batsman selection.
	/// </summary>
	void TargetScreeen()
	{
		gui.isBackKeyPressed = false;

		gui.DrawTexture(0,0,960,640,IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture(187,118,599,349,IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		gui.DrawTexture(0,0,960,41,IMAGE_TYPE.FHC_MM_HEADER_BG);
		gui.DrawTexture(0,589,960, 51,IMAGE_TYPE.FHC_MM_FOOTER_BG);

		gui.Label(265,145,450,200,"SCORE",34,Color.white,TextAnchor.MiddleCenter);
		gui.Label(280,200,450,200,"from",24,Color.white,TextAnchor.MiddleCenter);
		gui.Label(283,101,450,400,TargetRuns+" RUNS          "+(TotalOversToPlay * 6)+" BALLS",32,GameManager.SharedInstance.newGameFontColor,TextAnchor.MiddleCenter);

		gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		if(gui.Button(860,572,100,65,string.Empty,GUIStyle.none) || gui.Button(905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE))
		{
			stopCoroutine = true;
			StopAllCoroutines();
			setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
		}
	}

	void startBatsMenSelectScreen()
	{
		gui.isBackKeyPressed = false;
	}

	void bowlerReturnBack()
	{
		gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		if(gui.Button(860,572,100,65,string.Empty,GUIStyle.none) || gui.Button(905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE))
		{
			
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			stopCoroutine = true;
			StopAllCoroutines();
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
		}
	}

	/// <summary>
	/// Takes input only when the camera animation has stopped and more than 5 calls have passed
	/// since entering the state.
	/// </summary>
	public void showPitch()
	{
		Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
		if(!Camera.main.GetComponent<Animation>().isPlaying)
		{
			waittoTap++;
			if(waittoTap > 5)
			{
				bool tapHandled = false;
				// A bowling player's tap counts only outside the listed HUD rectangles and while
				// no settings panel or coroutine is active. tapHandled then stops the second block
				// from handling the same click.
				if(!GameManager.SharedInstance.isFunMode && !isPlayerBatting && !gui.Contains(700,581,250,52))
				{
					// The editor reacts on mouse down and devices on mouse up.
					if((Application.isEditor?Input.GetMouseButtonDown(0):Input.GetMouseButtonUp(0)) && GameManager.SharedInstance.moveOut == -1 && 
						!gui.Contains(0f,20f,100f,100f) && !gui.Contains(768, 403, 110, 130) &&  !gui.Contains(785,550,350,100) && !gui.Contains(0,0,150,150) &&
						!gui.Contains(893,533,150,150) && !gui.Contains(10,228,83,66) && !gui.Contains(135,575,100,100) && !gui.Contains(0,575, 130,100)&&
						!gui.Contains(621,532,258,69) && !gui.Contains(26,20,41,41) && !gui.Contains(122,27,26,31) &&
						!Camera.main.GetComponent<Animation>().isPlaying && !isInGameSettingON && !CoroutineCalled)
					{
						if(gui.Contains(0,250,960,560) || gui.Contains(862,304,74,108) || gui.Contains(265,0,482,254))
						{
							setCurrentInGameStateTo(INGAME_STATES.SET_GAMEPLAY);
							moveUpRunRate();
							GameManager.SharedInstance.SaveInGameData();
							SaveIngameMatchPrefs();

							GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
						}
						tapHandled = true;
					}
				}   
				// The second block starts the ball for a tap in the play area and arms the loft
				// and stroke controls; in joystick mode the stroke controls are enabled at once.
				if(!tapHandled && !GameManager.SharedInstance.isFunMode)
				{
					if(gui.Contains(0,250,960,560) || gui.Contains(862,304,74,108) || gui.Contains(265,0,482,254))
					{
						if((Application.isEditor?Input.GetMouseButtonDown(0):Input.GetMouseButtonUp(0)) && GameManager.SharedInstance.moveOut == -1 && !Camera.main.GetComponent<Animation>().isPlaying && !CoroutineCalled)
						{
							setCurrentInGameStateTo(INGAME_STATES.SET_GAMEPLAY);
							moveUpRunRate();

							waitforsometime = 0;
							showLaftButton = true;
							if(GameManager.SharedInstance.isJoyStickMode)
							{
								showStrokeButton = true;
							}
							else
							{
								showStrokeButton = false;
							}
							GameManager.SharedInstance.SaveInGameData();
							SaveIngameMatchPrefs();
							GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
						}
					}
				}
			}
			// The free-coins button opens a rewarded ad and logs analytics events.
			if(!Camera.main.GetComponent<Animation>().isPlaying)
			{
				//-----Free Coins------
				if(gui.Button(862,169,74,90,IMAGE_TYPE.FHC_BTN_INGAME_FREECOINS_NORMAL, IMAGE_TYPE.FHC_BTN_INGAME_FREECOINS_ACTIVE))
				{
					UnityAds.SharedInstance.Show_Rewarded_Ads();
					Dictionary<string, string> _demeInputEvent = new Dictionary<string,string>();
					_demeInputEvent.Add("Reward-Ads","Reward-Ads");
					AdgydeDemo.SharedInstance.SimpleEvent("Reward-Ads",_demeInputEvent);
					FlurryManager.SharedInstance.LogEvent("INGAME_FREE_COINS");
				}
				//-----Free Coins------

				if((!isStartPlayingFunMode || !GameManager.SharedInstance.isFunMode))
				{
					gui.DrawTexture(862,304,74,108,IMAGE_TYPE.FHC_BTN_INGAME_HUD_NEW_TAPWHENREADY_NORMAL);
				}


				// In fun mode, a press outside the listed rectangles marks the round as started
				// and saves.
				if(GameManager.SharedInstance.isFunMode && Input.GetMouseButtonDown(0) && 
					!gui.Contains(200,307,110,57) && !gui.Contains(200,228,83,66) && !gui.Contains(0,0,150,150) && !gui.Contains(893,533,150,150) && !gui.Contains(10,228,83,66) &&	!gui.Contains(496,155,317,57)
					&& !Camera.main.GetComponent<Animation>().isPlaying)
				{
					isStartPlayingFunMode = true;
					GameManager.SharedInstance.SaveInGameData();
					SaveIngameMatchPrefs();
					GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
				}
			}
			MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform,true);

			MySound.setVolume(0.5f);
		}
	}

	/// <summary>
	/// Same slide as moveBannerLiveMatchScore, with steps of 3, a limit of 300 and a 5-second hold,
	/// reset through isObjectiveAchieved. Both methods write StartTime, so running them together
	/// mixes their hold timers.
	/// </summary>
	public void moveBannerForQuickChallenge_move()
	{
		if(PlateOffset1 <= PlateMovement1 && !reverse1)
		{
			PlateOffset1 += 3;
		}
		else if(!reverse1)
		{
			reverse1 = true;
			StartTime = Time.time;
		}

		if(reverse1 && PlateOffset1 >= 0 && (Time.time - StartTime) >= 5)
		{
			PlateOffset1 -= 3;
		}
		else if(reverse1 && PlateOffset1 <= 0)
		{
			if(isObjectiveAchieved)
			{
				isObjectiveAchieved = false;
				reverse1 = false;
				PlateOffset1 = 0;
			}
		}
	}
	/// <summary>
	/// After a shot, a batting player gets one button that alternates between RUN and CANCEL_RUN.
	/// It is offered while the ball is not at the keeper, at most 3 runs have been run, the vampire
	/// power is off and no slow-motion shot is playing. When the player bowls, the AI batsman runs
	/// under AIRunDecision.
	/// </summary>
	public void readyToPlay()
	{
		readytoplayflag = true;
		if(!GameManager.SharedInstance.isFunMode && takeRunDecision && isPlayerBatting && (!BallScript.SharedInstance.isBallAtWicketKeeper) && (BatsmanScript.SharedInstance.RunningRuns <= 3) && (!use_Power_VampireBatsMan))
		{
			showLaftButton = false;
			showStrokeButton = false;

			if(!Batsman_Slow_Animation.is_BatsmanSlow_Animation_Playing)
			{
				if(GameManager.SharedInstance.isButtonMode)
				{
					if(!InGamecontroller.SharedInstance.isLaftShot && !toggleRunButton && gui.Button(862,304,74,90,IMAGE_TYPE.FHC_BTN_INGAME_HUD_CANCEL_NORMAL, IMAGE_TYPE.FHC_BTN_INGAME_HUD_CANCEL_ACTIVE))
					{
						BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
						toggleRunButton = true;
					}   
					if(!InGamecontroller.SharedInstance.isLaftShot && toggleRunButton && gui.Button(862,304,74,90,IMAGE_TYPE.FHC_BTN_INGAME_HUD_RUN_NORMAL, IMAGE_TYPE.FHC_BTN_INGAME_HUD_RUN_ACTIVE))
					{
						BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
						toggleRunButton = false;
					}
				}
				else
				{
					if(!InGamecontroller.SharedInstance.isLaftShot && !toggleRunButton && gui.Button(862,304,74,90,IMAGE_TYPE.FHC_BTN_INGAME_HUD_CANCEL_NORMAL, IMAGE_TYPE.FHC_BTN_INGAME_HUD_CANCEL_ACTIVE))
					{
						BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
						toggleRunButton = true;
					}
					if(!InGamecontroller.SharedInstance.isLaftShot && toggleRunButton && gui.Button(862,304,74,90,IMAGE_TYPE.FHC_BTN_INGAME_HUD_RUN_NORMAL, IMAGE_TYPE.FHC_BTN_INGAME_HUD_RUN_ACTIVE))
					{
						BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
						toggleRunButton = false;
					}

				}
			}
		}
		else if(AIRunDecision && !isPlayerBatting && BatsmanScript.SharedInstance.insideCrease && BatsmanScript.SharedInstance.isBatsmanAtCreaseEndLine && !BallScript.SharedInstance.isBallInFielderHand)
		{
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
		}
	}

	/// <summary>
	/// Passes straight on to ball-cursor placement; in fun mode it also saves and clears effects.
	/// </summary>
	public void setGamePlay()
	{
		setCurrentInGameStateTo(INGAME_STATES.SET_BALL_CURSOR);
		if(GameManager.SharedInstance.isFunMode)
		{
			SaveIngameMatchPrefs();
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
		}
	}

	/// <summary>
	/// The three bowling input states hand over to BallIndicatorScript on every call.
	/// </summary>
	public void setBallCursor()
	{
		BallIndicatorScript.SharedInstance.setBallCursor();
	}

	public void setBowlingSpeed()
	{
		BallIndicatorScript.SharedInstance.setBowlingSpeed();
	}

	public void setSpinDirection()
	{
		BallIndicatorScript.SharedInstance.SetSpinDirection();
	}

	/// <summary>
	/// On every call while sound is on, resumes sound and keeps the crowd loop at half volume.
	/// </summary>
	public void startBowling()
	{
		if(PlayerPrefs.GetInt("soundON") == 1)
		{
			MySound.SharedInstance.ResumeSound();
			MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform,true);
			MySound.setVolume(0.5f);
		}
	}

	public void SetFunMode()
	{
	}

	/// <summary>
	/// Result screen for a fun-mode round. A new best first shows the high-score panel until any
	/// button clears facebookpostflag. Yes then adds the runs to Total_Runs and starts a new round;
	/// No adds them, leaves fun mode and returns to the main menu.
	/// </summary>
	public void resetFunMode()
	{
		GameManager.SharedInstance.setTimeScale(0.0f);
		Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);

		if(!facebookpostflag)
		{
			gui.DrawTexture(74,20,814,525, IMAGE_TYPE.TEXT_HITPLAY_BG);
			gui.DrawTexture(144,225,670,72,IMAGE_TYPE.TEX_HITPLAY_BACKSTRIP);

			gui.Label(92,100,806,50," "+CurrentMatchRuns+(CurrentMatchRuns<=1? " RUN IN " : " RUNS IN ")+no_FunBallsPlayed+(no_FunBallsPlayed<=1? " BALL ":" BALLS "),28,fumModeColor,TextAnchor.MiddleCenter);
			gui.Label(250,225,250,80,string.Empty+no_oldMatchRuns+(no_oldMatchRuns<=1? " RUN ":" RUNS "),28,Color.white,TextAnchor.MiddleCenter);
			gui.Label(440,225,250,80,string.Empty+no_oldFunBallPlayed+(no_oldFunBallPlayed<=1? " BALL ":" BALLS "),28,Color.white,TextAnchor.MiddleCenter);

			gui.Label(240,290,500,100,"You Can Do Much Better",26,Color.white,TextAnchor.MiddleCenter);
			gui.Label(240,340,500,100,"Try Again ?",26,Color.white,TextAnchor.MiddleCenter);

			if(gui.Button(291,405,152,68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE))
			{
				GameManager.SharedInstance.setTimeScale(1.0f);
				GameManager.SharedInstance.Total_Runs += CurrentMatchRuns;
				PlayerPrefs.SetInt("Total_Runs", GameManager.SharedInstance.Total_Runs);
				GameManager.SharedInstance.SetGameLevel();
				no_FunBallsPlayed = 0;
				CurrentMatchRuns = 0;
				PlayerPrefs.SetInt("FunModeCurrentMatchRunsSET",0);
				PlayerPrefs.SetInt("no_FunBallsPlayedSET",0);
				if(PlayerPrefs.GetInt("GroupNormal")==1)
				{
					PlayerPrefs.SetInt(DataPrefix+"isBatsManOutSET",0);
				}
				else
				{
					PlayerPrefs.SetInt("WisBatsManOutSET",0);
				}
				setCurrentInGameStateTo(INGAME_STATES.SET_FUN_MODE);
			}
			if(gui.Button(535,405,151,68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE))
			{
				GameManager.SharedInstance.setTimeScale(1.0f);
				GameManager.SharedInstance.Total_Runs += CurrentMatchRuns;
				PlayerPrefs.SetInt("Total_Runs", GameManager.SharedInstance.Total_Runs);
				GameManager.SharedInstance.SetGameLevel();
				PlayerPrefs.SetInt(DataPrefix+"isShowGameSaveDataPopup",0);
				GameManager.SharedInstance.isFunMode = false;
				GameManager.SharedInstance.IngameFlag = false;
				no_FunBallsPlayed = 0;
				CurrentMatchRuns = 0;
				if(PlayerPrefs.GetInt("GroupNormal")==1)
				{
					PlayerPrefs.SetInt(DataPrefix+"isBatsManOutSET",0);
				}
				else
				{
					PlayerPrefs.SetInt("WisBatsManOutSET",0);
				}
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
				setCurrentInGameStateTo(INGAME_STATES.MATCH_END);
			}
		}
		else
		{
			gui.DrawTexture(0,0,960,640,IMAGE_TYPE.TEXT_HITPLAY_BG);
			gui.DrawTexture(0,0,960,640,IMAGE_TYPE.TEX_FUNGAME_HIGHSCORE);
			gui.DrawTexture(265,65,425,158,IMAGE_TYPE.TEX_FUNGAME_HIGHSCORE1);

			if(PlayerPrefs.GetInt("isLoginAsFacebookUser")==0)
			{
				if(gui.Button(390,480,151,68, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE))
				{
					facebookpostflag = false;
				}
			}
			else
			{
				gui.Label(334,475,600,300,"Post your score on facebook? ",24,Color.white);

				if(gui.Button(307,480,152,68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE))
				{
					facebookpostflag = false;
				}
				if(gui.Button(490,480,151,68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE))
				{
					facebookpostflag = false;
				}
			}
		}
	}

	/// <summary>
	/// Next leaves the entry scene for the bowler select screen, after stopping GameManager's
	/// coroutines.
	/// </summary>
	public void EnteringGroundState()
	{
		gui.isBackKeyPressed = false;

		gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);

		if(gui.Button(860,572,100,65,string.Empty,GUIStyle.none) || gui.Button(905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE))
		{
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			GameManager.SharedInstance.stopAllCoroutine = true;
			GameManager.SharedInstance.StopAllCoroutines();
			GameManager.SharedInstance.selectBowler = true;
			GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
		}
	}

	/// <summary>
	/// Shows the dismissed batsman's card. Next opens batsman selection and, after an over change
	/// or when the innings or chase is over, runs CheckGameStatus.
	/// </summary>
	void ExitGround()
	{
		gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		gui.DrawTexture(105,500,698,91,IMAGE_TYPE.FHC_TEX_INGAME_HUD_EXITGROUND_STRIP);
		gui.DrawTexture(108,500,68,38,(IMAGE_TYPE)((int)IMAGE_TYPE.TEAM_IND + ((isPlayerBatting)? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex)));


		gui.Label(185,500,695,104,BatsmanScript.SharedInstance.BatsmanObject.Name,26,Color.black);
		gui.Label(450,502,695,104,BatsmanScript.SharedInstance.BatsmanObject.outStatus,24,Color.black);
		gui.Label(586,503,200,30,(isPlayerBatting)? CountryNames_Full[GameManager.SharedInstance.playerTeamIndex] : CountryNames_Full[GameManager.SharedInstance.opponentTeamIndex],24,Color.black,TextAnchor.MiddleRight);

		gui.Label(182,562,695,104,string.Empty+BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns,24,Color.white);
		gui.Label(345,562,695,104,string.Empty+BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed,24,Color.white);
		gui.Label(520,562,695,104,string.Empty+BatsmanScript.SharedInstance.BatsmanObject.Fours,24,Color.white);
		gui.Label(690,562,695,104,string.Empty+BatsmanScript.SharedInstance.BatsmanObject.Sixes,24,Color.white);

		if(gui.Button(860,572,100,65,string.Empty,GUIStyle.none) || gui.Button(905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE))
		{
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			GameManager.SharedInstance.selectBatsman = true;
			GameManager.SharedInstance.stopAllCoroutine = true;
			GameManager.SharedInstance.StopAllCoroutines();
			GameStates.SetCurrent_State_TO(GAME_STATE.BATSMAN_SELECT_SCREEN);

			// For a won chase, MatchEnd is cleared first so CheckGameDecision runs again.
			if(GameManager.SharedInstance.OverChange ||  (NoOfOversDone >= TotalOversToPlay) || (WicketCount >= 10) || (inningChange && (CurrentMatchRuns >= TargetRuns)))
			{
				if(inningChange && (CurrentMatchRuns >= TargetRuns))
				{
					MatchEnd = false;
				}
				CheckGameStatus();
			}

			MySound.StopSound(SOUND_CLIP.COMMENTARY_OUT_ONE,BallScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.COMMENTARY_OUT_TWO,BallScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform);

		}
	}

	/// <summary>
	/// Next cancels the coroutines of both this controller and GameManager, then either walks the
	/// out batsman off or ends the ball with BOWLER_RETURN_BACK.
	/// </summary>
	void showCheerGirls()
	{

		gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);

		if(gui.Button(860,572,100,65,string.Empty,GUIStyle.none) || gui.Button(905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE))
		{
			stopCoroutine = true;
			StopAllCoroutines();

			GameManager.SharedInstance.stopAllCoroutine = true;
			GameManager.SharedInstance.StopAllCoroutines();

			if(BatsmanScript.SharedInstance.isBatsManOut)
			{
				// BOWLED_OUT and CATCH_OUT have no case in setCurrentInGameStateTo, so this only
				// records currentState before BATSMAN_EXIT_GROUND takes over.
				SharedInstance.setCurrentInGameStateTo((BatsmanScript.SharedInstance.BatsmanObject.outStatus == "Bowled out") ? INGAME_STATES.BOWLED_OUT : INGAME_STATES.CATCH_OUT);
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
			}
			else
			{
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_RETURN_BACK);
			}
		}	
	}

	/// <summary>
	/// Next clears overlays and moves to the exit-ground state.
	/// </summary>
	void dissapointMent()
	{
		gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		if(gui.Button(860,572,100,65,string.Empty,GUIStyle.none) || gui.Button(905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE))
		{
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
		}


	}

	void bowlerSelectScreen()
	{
		gui.isBackKeyPressed = false;
	}
	void batsmanSelectScreen()
	{
	}

	void inningEnd()
	{
	}

	void matchEnd()
	{
	}



	/// <summary>
	/// Next, the wide invisible button or the back key returns to SHOW_PITCH and consumes the back
	/// key.
	/// </summary>
	void bowlingTutorial()
	{
		gui.DrawTexture(0f,0f,960,640,IMAGE_TYPE.WC_TEX_TUTORIAL_BOWLING);

		gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		if(gui.Button(860,572,100,65,string.Empty,GUIStyle.none) || gui.Button(905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE) || (gui.isBackKeyPressed))
		{
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			gui.isBackKeyPressed = false;
		}
	}

	/// <summary>
	/// Same flow as bowlingTutorial, with the batting image.
	/// </summary>
	void battingTutorial()
	{
		gui.DrawTexture(0f,0f,960,640,IMAGE_TYPE.WC_TEX_TUTORIAL_BATTING);

		gui.DrawTexture(0, 589, 960, 51, IMAGE_TYPE.FHC_MM_FOOTER_BG);
		if(gui.Button(860,572,100,65,string.Empty,GUIStyle.none) || gui.Button(905, 591, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_NORMAL, IMAGE_TYPE.FHC_BTN_COMMON_NEXT_ACTIVE) || (gui.isBackKeyPressed))
		{
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			gui.isBackKeyPressed = false;
		}
	}

	void PopupShowinfoFunMode()
	{
		float xCor = 480-(Images.getTexture(IMAGE_TYPE.FUN_MODE_IMAGE1 + GameManager.SharedInstance.battingScreenCount).width/2);
		float yCor = 320-(Images.getTexture(IMAGE_TYPE.FUN_MODE_IMAGE1 + GameManager.SharedInstance.battingScreenCount).height/2);

		float _width = (Images.getTexture(IMAGE_TYPE.FUN_MODE_IMAGE1 + GameManager.SharedInstance.battingScreenCount).width);
		float _height = (Images.getTexture(IMAGE_TYPE.FUN_MODE_IMAGE1 + GameManager.SharedInstance.battingScreenCount).height);

		gui.DrawTexture(xCor+8, yCor, _width, _height, (IMAGE_TYPE.FUN_MODE_IMAGE1+GameManager.SharedInstance.battingScreenCount));


		if(gui.Button(xCor+_width-295,yCor+_height-88,125,53,IMAGE_TYPE.BTN_BACK_HELP_NORMAL,IMAGE_TYPE.BTN_BACK_HELP_ACTIVE))
		{
			GameManager.SharedInstance.battingScreenCount--;
			if(GameManager.SharedInstance.battingScreenCount <= 1)
			{
				GameManager.SharedInstance.battingScreenCount = 1;
			}
		}

		if(gui.Button(xCor+_width-160,yCor+_height-88,125,53,IMAGE_TYPE.BTN_NEXT_NORMAL,IMAGE_TYPE.BTN_NEXT_ACTIVE))
		{
			GameManager.SharedInstance.battingScreenCount++;
			if(GameManager.SharedInstance.battingScreenCount >= 6)
			{
				GameManager.SharedInstance.setTimeScale(1.0f);
				setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			}
		}

		if(gui.Button(480+(_width/2)-67,yCor+0,67,69,IMAGE_TYPE.BTN_CLOSE_NORMAL,IMAGE_TYPE.BTN_CLOSE_ACTIVE))
		{
			GameManager.SharedInstance.setTimeScale(1.0f);
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
		}
	}

	/// <summary>
	/// OK restores normal speed, which was frozen on entry, and returns to SHOW_PITCH.
	/// </summary>
	public void funModeTutorial()
	{
		gui.DrawTexture(74,48,814,558,IMAGE_TYPE.TEXT_HITPLAY_BG);

		gui.DrawTexture(160,130,670,386,IMAGE_TYPE.TEX_GUIDE_10);
		if(gui.Button(399,486,162,79,IMAGE_TYPE.BTN_OK_NORMAL,IMAGE_TYPE.BTN_OK_ACTIVE))
		{
			GameManager.SharedInstance.setTimeScale(1.0f);
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
		}

	}

	/// <summary>
	/// Writes the resumable match state. It first calls setOverDetails when the needed singletons
	/// and the bowler exist, so a save can also close an over.
	/// </summary>
	public void SaveIngameMatchPrefs()
	{
		string DataPrefix1 = string.Empty;


		if((BowlerScript.SharedInstance != null) && (GameManager.SharedInstance != null) && (BatsmanScript.SharedInstance != null) && (Achievement.SharedInstance != null) && (BowlerScript.SharedInstance.BowlerObject != null))
		{
			setOverDetails();
		}

		// Weekly tournament play uses the prefix "W" and skips the batting side and overs; other
		// play uses the stored DataPrefix.
		if(PlayerPrefs.GetInt("WisPlayingWeekly_TournamentSET") ==1 && PlayerPrefs.GetInt("GroupNormal") ==0 &&  PlayerPrefs.GetInt("isPlayingWeekly_Tournament") ==1)
		{
			DataPrefix1="W";
		}
		else
		{
			DataPrefix1 = PlayerPrefs.GetString("DataPrefix");
			PlayerPrefs.SetInt(DataPrefix1+"isPlayerBattingSET",isPlayerBatting ? 1:0);
			PlayerPrefs.SetInt(DataPrefix1+"TotalOversToPlay", TotalOversToPlay);
			PlayerPrefs.SetInt(DataPrefix1+"TotalOversToPlaySET", TotalOversToPlay);
		}
		// Most values go under both a plain key and a SET key; Start reads the SET copies when
		// resuming.
		PlayerPrefs.SetInt(DataPrefix1+"CurrentMatchRuns", CurrentMatchRuns);
		PlayerPrefs.SetInt(DataPrefix1+"CurrentMatchRunsSET", CurrentMatchRuns);

		PlayerPrefs.SetInt(DataPrefix1+"TargetRuns",TargetRuns);
		PlayerPrefs.SetInt(DataPrefix1+"TargetRunsSET",TargetRuns);

		PlayerPrefs.SetInt(DataPrefix1+"WicketCount",WicketCount);
		PlayerPrefs.SetInt(DataPrefix1+"WicketCountSET",WicketCount);
		PlayerPrefs.SetInt(DataPrefix1+"TotalWicketCountSET",TotalWicketCount);

		PlayerPrefs.SetInt(DataPrefix1+"TotalGameExtras",TotalGameExtras);
		PlayerPrefs.SetInt(DataPrefix1+"NoOfOversDone",NoOfOversDone);
		PlayerPrefs.SetInt(DataPrefix1+"goodBallCnt",goodBallCnt);
		PlayerPrefs.SetInt(DataPrefix1+"NoOfBallsThrown",NoOfBallsThrown);
		PlayerPrefs.SetInt(DataPrefix1+"inningChange",System.Convert.ToInt32(inningChange));
		PlayerPrefs.SetInt(DataPrefix1+"OverExtras",OverExtras);
		PlayerPrefs.SetFloat(DataPrefix1+"RunRate",RunRate);
		PlayerPrefs.SetInt(DataPrefix1+"runsRequireToWin",runsRequireToWin);
		PlayerPrefs.SetInt(DataPrefix1+"ballsRemaining",ballsRemaining);

		// Stored entry by entry, with the count written after. Start reads exactly Count entries,
		// so keys left over from a longer list are ignored.
		for(int i=0;i<BallsTypeList.Count;i++)
		{
			PlayerPrefs.SetInt(DataPrefix1+"BallsTypeList.ToString()"+i, (int)BallsTypeList[i]);
		}
		PlayerPrefs.SetInt(DataPrefix1+"BallsTypeList.Count",BallsTypeList.Count);



		// The SET copies are made by reading back the plain keys just written, so both hold the
		// same values.
		PlayerPrefs.SetInt(DataPrefix1+"TotalGameExtrasSET",PlayerPrefs.GetInt(DataPrefix1+"TotalGameExtras"));
		PlayerPrefs.SetInt(DataPrefix1+"NoOfOversDoneSET",PlayerPrefs.GetInt(DataPrefix1+"NoOfOversDone"));
		PlayerPrefs.SetInt(DataPrefix1+"goodBallCntSET",PlayerPrefs.GetInt(DataPrefix1+"goodBallCnt"));
		PlayerPrefs.SetInt(DataPrefix1+"NoOfBallsThrownSET",PlayerPrefs.GetInt(DataPrefix1+"NoOfBallsThrown"));
		PlayerPrefs.SetInt(DataPrefix1+"OverExtrasSET",PlayerPrefs.GetInt(DataPrefix1+"OverExtras"));
		PlayerPrefs.SetFloat(DataPrefix1+"RunRateSET",PlayerPrefs.GetFloat(DataPrefix1+"RunRate"));
		PlayerPrefs.SetInt(DataPrefix1+"runsRequireToWin",PlayerPrefs.GetInt(DataPrefix1+"runsRequireToWin"));

		PlayerPrefs.SetInt(DataPrefix1+"isBattingOnlySET",isBattingOnly ? 1 : 0);
		PlayerPrefs.SetInt(DataPrefix1+"isBowlingOnlySET",isBowlingOnly ? 1 : 0);
		PlayerPrefs.SetInt(DataPrefix1+"isBattingBowlingSET",isBattingBowling ? 1 : 0);

		// Fun-mode counters are written under unprefixed keys only when the prefix is "H" and both
		// isFunModeSET and GroupNormal are 1.
		if((DataPrefix1.Equals("H")) && (PlayerPrefs.GetInt("isFunModeSET")==1)&& (PlayerPrefs.GetInt("GroupNormal")==1))
		{
			PlayerPrefs.SetInt("FunModeCurrentMatchRunsSET",CurrentMatchRuns);
			PlayerPrefs.SetInt("no_FunBallsPlayedSET",no_FunBallsPlayed);
			PlayerPrefs.SetInt("no_oldFunBallPlayedSET",no_oldFunBallPlayed);
			PlayerPrefs.SetInt("no_oldMatchRunsSET",no_oldMatchRuns);
		}
	}
	/// <summary>
	/// On quit, the match and GameManager data are saved and PlayerPrefs flushed; in a tournament,
	/// a flag for the team select screen is also set.
	/// </summary>
	void OnApplicationQuit()
	{
		SaveIngameMatchPrefs();
		GameManager.SharedInstance.SaveInGameData();
		PlayerPrefs.Save();
		if(GameManager.SharedInstance.isPlayingTournament)
		{
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",1);
		}
		Debug.Log("Application Quit");
	}

	/// <summary>
	/// isOneRun ends true only if every entry of RunsSequenceList is 1; an empty list leaves it
	/// true. setOverDetails calls this at the end of an over, before clearing the list.
	/// </summary>
	public void CheckPerBallRuns()
	{
		isOneRun = true;
		for(int i = 0; i < RunsSequenceList.Count; i++)
		{
			if((int)RunsSequenceList[i] != 1)
			{
				isOneRun = false;
			}
		}
	}
}
