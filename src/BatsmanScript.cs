/*
 * Drives the batting player in a cricket match as a state machine. setCurrentStateTo turns a
 * BATSMAN_STATES value into a per-step handler, an animation clip and shot settings, and
 * FixedUpdate calls that handler each physics step while the game is in play, then ticks Runner.
 * When the player bats, shots come from swipes (read in idle), the joystick stroke button, or the
 * on-screen shot buttons drawn by BatsManOnGUI. When the computer bats, setopponentState picks a
 * shot from ball length, spin and cursor position. While a shot clip plays, SetShotspeed keeps it
 * in step with the ball's travel toward that shot's collider, and a return clip follows. Running
 * flips currentRunIndex between the two ends, and crease-line triggers score runs that feed
 * StrikeChange.
 */
using System.Collections;
using UnityEngine;

public class BatsmanScript : MonoBehaviour
{
	/// <summary>
	/// Cached instance behind SharedInstance. Awake, OnEnable and OnDestroy set it back to null, so
	/// the next access searches the scene again instead of keeping a stale object.
	/// </summary>
	private static BatsmanScript _instance = null;

	/// <summary>
	/// Signature of the per-step handler that FixedUpdate calls. Each state installs one of the
	/// private methods below as _currentState.
	/// </summary>
	public delegate void CurrentState();

	public Transform batsManIdlePos;
	/// <summary>
	/// The state last set by setCurrentStateTo, after any bounce remapping. Its integer value also
	/// indexes BatsmanAnimationClips and shotColliders.
	/// </summary>
	public BATSMAN_STATES currentState;
	public BATSMAN_TYPE batsManType;
	/// <summary>
	/// Handler run each physics step. It is compared with freshly built delegates such as new
	/// CurrentState(run) to test which state is active. That works because C# delegates to the same
	/// method on the same object compare equal.
	/// </summary>
	public CurrentState _currentState;
	public Animation animation_Child;
	private Animation animation_Parent;
	/// <summary>
	/// Speed written to the state's clip in setCurrentStateTo. Shot states set 0, so the clip
	/// starts frozen and SetShotspeed advances it by hand.
	/// </summary>
	public float animationShotSpeed;
	public float idleAnimationSpeed;
	public SwipeControl objSwipe;
	public Vector3 shotDirection;
	/// <summary>
	/// One slot per BATSMAN_STATES value, 53 in all, filled in loadShotColliders from scene objects
	/// named "Collider - " plus the state name. Slots with no matching object stay null.
	/// </summary>
	public Transform[] shotColliders;
	/// <summary>
	/// -1 before the first run of a ball. Afterwards 0 or 1 means the keeper end and 2 or 3 the
	/// umpire end of RunPositons; which pair is used depends on the bowler side.
	/// </summary>
	public int currentRunIndex;
	public bool isBatsmanAtKeeperEnd;
	public bool isBatsManOut;
	public Player_Details BatsmanObject;
	public Player_Details RunnerObject;
	/// <summary>
	/// Runs completed on the current ball. RUN is refused once this reaches 4, and the IDLE_TAP
	/// branch of idle resets it to 0.
	/// </summary>
	public int RunningRuns;
	public GameObject JoystickControlObj;
	public GameObject Batsman_SlowMotionObj;
	public UMJDemo_Joystick Shotjoystick;
	public float SideMin;
	public float SideMax;
	/// <summary>
	/// Direction index set by each shot button just before its shot starts; this file only writes
	/// it.
	/// </summary>
	public int CurrenShotDirection;
	public bool isShotButtonVisible;
	public bool isJoystickShotPlayed;
	public int Xpos;
	public int Ypos;
	public bool isBattingPos;
	public int TempW;
	public int TempH;
	public float SwipeDistance;
	public string ShotName;
	/// <summary>
	/// True for states that are batting shots. When set, setCurrentStateTo records the ball start
	/// point and collider distance and arms SetShotspeed.
	/// </summary>
	private bool queuesReverseShot;
	public Mesh FlipMesh;
	public Mesh NormalMesh;
	public SkinnedMeshRenderer skinnedMeshRenderer;
	public BATSMAN_STATES TempState;
	public bool isEnableSwipeHandler;
	public float minForceToHit;
	public bool isAIShotColliderEnable;
	public bool isPlayJoyStickShot;
	public bool isShowSlowMotionShot;
	/// <summary>
	/// Set when a run is turned back, so the crease line reached on the way back does not score.
	/// Any crease-line trigger clears it.
	/// </summary>
	private bool runCancel;
	/// <summary>
	/// True from the start of a shot until playReturnAnimationAfter runs. isShotClipPlaying
	/// requires it, so clearing it ends the per-step syncing of the shot.
	/// </summary>
	public bool setShotSpeed;
	/// <summary>
	/// When true and the player bats, SetShotspeed only plays the clip at speed 1.2 instead of
	/// syncing it to the ball.
	/// </summary>
	public bool isPlayWithNormalSpeed;
	/// <summary>
	/// Ball position when the shot began; SetShotspeed measures the ball's travel from here.
	/// </summary>
	private Vector3 startPoint;
	/// <summary>
	/// Normalized clip time at which contact is aimed. SetShotspeed maps ball travel onto the range
	/// 0 to animationLength.
	/// </summary>
	public float animationLength;
	public float batOffLength;
	/// <summary>
	/// Found by the "Ball_Cursor" tag in StartBatsMan; setopponentState reads its x position.
	/// </summary>
	private Transform BallCursor;
	private Transform Ball;
	/// <summary>
	/// Set for BYE_AREA, PULL_BOUNCE and BIG_SHOT, and it makes SetShotspeed slide the batsman
	/// along x toward the ball. Only the idle-tap path resets it.
	/// </summary>
	private bool isAdjustPosition;
	/// <summary>
	/// Distance from startPoint to the shot's collider, used as the denominator of the ball-travel
	/// ratio in SetShotspeed.
	/// </summary>
	private float dist;
	public Transform pos;
	/// <summary>
	/// False from the moment a run starts until a crease-line trigger fires. It guards CANCEL_RUN
	/// and run scoring.
	/// </summary>
	public bool insideCrease;
	public Transform CreaseLineAtWK;
	public Transform CreaseLineAtUmpire;
	/// <summary>
	/// Toggled on each run start, so an odd number of runs leaves it true. The next idle stand or
	/// batter setup then swaps strike.
	/// </summary>
	public bool isStrikeChanged;
	public bool isBatsmanAtCreaseEndLine;
	public bool isLastBallRunComplete;
	/// <summary>
	/// Angle passed with minForceToHit to getJoyStickShot.
	/// </summary>
	public int Tempangle = 90;
	/// <summary>
	/// Distance added or removed on each GUI call while a side-step button is held in BatsManOnGUI.
	/// </summary>
	private float sideStepsspeed = 0.3f;
	/// <summary>
	/// Vertical offset subtracted from the front-view shot button positions, e.g. 185 - 60 = 125
	/// for the top row.
	/// </summary>
	private int tempX = 60;
	private int tempRX = 108;
	private bool isreadyToPlayshot = true;
	/// <summary>
	/// Starts true and is set false when a shot begins. disableShotColliders sets it back when it
	/// starts the return clip, so that coroutine starts only once per shot.
	/// </summary>
	public bool isReturnAnimSet = true;

	/// <summary>
	/// Finds the scene's BatsmanScript on first use and caches it. It returns null when none
	/// exists.
	/// </summary>
	public static BatsmanScript SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(BatsmanScript)) as BatsmanScript;
			}
			return _instance;
		}
	}

	void Awake()
	{
		// Clears any cached instance so SharedInstance finds this object afresh. The batsman
		// starts inside the crease with no strike swap pending.
		_instance = null;
		insideCrease = true;
		isStrikeChanged = false;
	}

	void OnDestroy()
	{
		_instance = null;
	}

	void Start()
	{
		// Looked up by object name; this file only stores the reference.
		JoystickControlObj = GameObject.Find("Controllers_MJ");
	}

	/// <summary>
	/// Prepares the batsman for play: loads the shot colliders, builds the swipe controller, caches
	/// both Animation components and enters the entry or idle state. It must run before any shot
	/// state is set, because setCurrentStateTo uses objSwipe and shotColliders.
	/// </summary>
	public void StartBatsMan()
	{
		loadShotColliders();
		if (objSwipe == null) {
			// Created once and reused. objSwipe supplies swipe and joystick shots and receives the
			// lift power chosen for each shot.
			objSwipe = new SwipeControl(false, Shotjoystick);
		}
		if (animation_Parent == null) {
			animation_Parent = GetComponent<Animation>();
		}
		if (animation_Child == null) {
			// Clips play on the first child's Animation, not on this object's own.
			animation_Child = gameObject.transform.GetChild(0).GetComponent<Animation>();
		}
		Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
		// While the batsman walks in, the entry state is played. Otherwise the batsman goes to
		// idle, unless the match or innings has ended or the batsman select screen is up. Fun mode
		// always goes straight to IDLE_TAP, skipping the stand-to-tap clip.
		if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_ENTERING_GROUND) {
			setCurrentStateTo(BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1);
		} else if (GameManager.SharedInstance.isFunMode ||
			(InGamecontroller.SharedInstance.currentState != INGAME_STATES.MATCH_END &&
			 InGamecontroller.SharedInstance.currentState != INGAME_STATES.INNING_END &&
			 InGamecontroller.SharedInstance.currentState != INGAME_STATES.BATSMAN_ENTERING_GROUND &&
			 InGamecontroller.SharedInstance.currentState != INGAME_STATES.START_BATSMAN_SELECT_SCREEN)) {
			setCurrentStateTo(GameManager.SharedInstance.isFunMode ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.IDLE_STAND_TO_TAP);
		}
		if (BallCursor == null) {
			// Requires an object tagged Ball_Cursor in the scene; FindGameObjectWithTag returns
			// null when there is none.
			BallCursor = GameObject.FindGameObjectWithTag("Ball_Cursor").transform;
		}
		// Reset so that the first RUN picks its starting end from the bowler side.
		currentRunIndex = -1;
	}

	/// <summary>
	/// Resolves which Player_Details is on strike and which is running, using the team arrays and
	/// the GameManager indexes. Both are loaded on the first call; later calls refresh only the
	/// striker and keep the existing runner. It then marks both not out, applies handedness, and
	/// swaps them if a run left strike changed.
	/// </summary>
	public void setBatsManDetailsObject()
	{
		isBatsManOut = false;
		if (BatsmanObject == null) {
			if (InGamecontroller.SharedInstance.isPlayerBatting) {
				BatsmanObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BatsManIndex];
				RunnerObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.RunnerIndex];
			} else {
				BatsmanObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BatsManIndex];
				RunnerObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.RunnerIndex];
			}
		} else if (InGamecontroller.SharedInstance.isPlayerBatting) {
			BatsmanObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BatsManIndex];
		} else {
			BatsmanObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BatsManIndex];
		}
		setOutStatus();
		setBatsManType(BatsmanObject.batsManType);
		if (isStrikeChanged) {
			StrikeChange();
		}
	}

	/// <summary>
	/// Marks both batters "Not out" and unavailable in the batting side's array. Each is indexed by
	/// its PlayerId, so PlayerId must match the array position.
	/// </summary>
	void setOutStatus()
	{
		if (InGamecontroller.SharedInstance.isPlayerBatting) {
			GameManager.SharedInstance.PlayerTeam[BatsmanObject.PlayerId].outStatus = "Not out";
			GameManager.SharedInstance.PlayerTeam[BatsmanObject.PlayerId].isAvailable = false;
			GameManager.SharedInstance.PlayerTeam[RunnerObject.PlayerId].outStatus = "Not out";
			GameManager.SharedInstance.PlayerTeam[RunnerObject.PlayerId].isAvailable = false;
		} else {
			GameManager.SharedInstance.OpponentTeam[BatsmanObject.PlayerId].outStatus = "Not out";
			GameManager.SharedInstance.OpponentTeam[BatsmanObject.PlayerId].isAvailable = false;
			GameManager.SharedInstance.OpponentTeam[RunnerObject.PlayerId].outStatus = "Not out";
			GameManager.SharedInstance.OpponentTeam[RunnerObject.PlayerId].isAvailable = false;
		}
	}

	void OnEnable()
	{
		_instance = null;
	}

	/// <summary>
	/// Runs the current handler each physics step, but only in the INGAME game state, then ticks
	/// Runner. Runner's per-step logic therefore runs only while this object is active.
	/// </summary>
	void FixedUpdate()
	{
		if (_currentState == null || GameStates.currentState != GAME_STATE.INGAME) {
			return;
		}
		_currentState();
		if (Runner.SharedInstance != null) {
			Runner.SharedInstance.RunnerUpdate();
		}
	}

	/// <summary>
	/// Immediate-mode GUI pass, called each GUI frame by its caller. It toggles the joystick, draws
	/// side-step buttons while isBattingPos, and handles the joystick stroke button. Only for the
	/// batting player in fun or button mode does it draw six shot buttons, whose layout and shots
	/// depend on handedness and view.
	/// </summary>
	public void BatsManOnGUI()
	{
		if (!GameManager.SharedInstance.isFunMode && objSwipe != null) {
			if (GameManager.SharedInstance.isJoyStickMode && InGamecontroller.SharedInstance.isPlayerBatting) {
				objSwipe.joystick.setJoyStick_ON();
			} else {
				objSwipe.joystick.setJoyStick_OFF();
			}
		}

		// Side steps: in back view the left button increases x and the right decreases it; in
		// front view it is the reverse. The test stops moves past about 5 either way: from x = 4.9
		// one step gives 5.2, and then the button stops acting.
		if (isBattingPos) {
			if (GameManager.SharedInstance.isBackview) {
				if (gui.RepeatButton(130f, 290f, 26f, 36f, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_LEFT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_LEFT_ACTIVE, string.Empty)) {
					if (transform.position.x * -1f > -5f) {
						transform.position = new Vector3(transform.position.x + sideStepsspeed, transform.position.y, transform.position.z);
					}
				}
				if (gui.RepeatButton(772f, 290f, 26f, 36f, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_RIGHT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_RIGHT_ACTIVE, string.Empty)) {
					if (transform.position.x * -1f < 5f) {
						transform.position = new Vector3(transform.position.x - sideStepsspeed, transform.position.y, transform.position.z);
					}
				}
			} else {
				if (gui.RepeatButton(130f, 290f, 26f, 36f, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_LEFT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_LEFT_ACTIVE, string.Empty)) {
					// Front view: the left button lowers x while x is above -5, e.g. -4.8 becomes
					// -5.1, and then it stops.
					if (transform.position.x > -5f) {
						transform.position = new Vector3(transform.position.x - sideStepsspeed, transform.position.y, transform.position.z);
					}
				}
				if (gui.RepeatButton(772f, 290f, 26f, 36f, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_RIGHT_NORMAL, IMAGE_TYPE.FHC_BTN_SETTINGS_OPTION_1_RIGHT_ACTIVE, string.Empty)) {
					if (transform.position.x < 5f) {
						transform.position = new Vector3(transform.position.x + sideStepsspeed, transform.position.y, transform.position.z);
					}
				}
			}
		}

		// The stroke button fires a joystick shot only in READY_TO_PLAY. isJoystickShotPlayed
		// blocks further presses until it is cleared.
		if (GameManager.SharedInstance.isJoyStickMode && InGamecontroller.SharedInstance.isPlayerBatting && InGamecontroller.SharedInstance.showStrokeButton &&
			gui.Button(775f, 570f, 82f, 37f, IMAGE_TYPE.FHC_BTN_INGAME_HUD_STROKE_NORMAL, IMAGE_TYPE.FHC_BTN_INGAME_HUD_STROKE_ACTIVE, false, null, string.Empty) &&
			!isJoystickShotPlayed && InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY) {
			joystickHandler();
			isJoystickShotPlayed = true;
			isPlayJoyStickShot = true;
		}

		// Re-evaluates joystick visibility with stricter rules, requiring the HUD to be shown and
		// no umpire decision. This overrides the first toggle above on every call.
		if (!GameManager.SharedInstance.isFunMode) {
			if (GameManager.SharedInstance.isJoyStickMode && InGamecontroller.SharedInstance.isPlayerBatting &&
				InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION && InGamecontroller.SharedInstance.isDisplayHud) {
				objSwipe.joystick.setJoyStick_ON();
			} else {
				objSwipe.joystick.setJoyStick_OFF();
			}
		}

		// Shot buttons need the player batting in fun or button mode. None appear during an umpire
		// decision or the pitch view, or once the ball has hit the bat.
		if (!InGamecontroller.SharedInstance.isPlayerBatting) {
			return;
		}
		if (!GameManager.SharedInstance.isFunMode && !GameManager.SharedInstance.isButtonMode) {
			return;
		}
		if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.UMPIRE_DECISION ||
			InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH ||
			BallScript.SharedInstance.isHitToBat) {
			return;
		}

		switch (batsManType) {
		case BATSMAN_TYPE.RH_BATSMAN:
			if (GameManager.SharedInstance.isBackview) {
				if (isShotButtonVisible) {
					// Each shot has a large invisible hit area and a small icon button, and either
					// one triggers it. Every branch sets a direction index and then starts the
					// shot through ArcadeModeControls.
					if (gui.Button(600f, 140f, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(630f, 170f, 42f, 42f, IMAGE_TYPE.FHC_BTN_RH_TOP_NORMAL, IMAGE_TYPE.FHC_BTN_RH_TOP_ACTIVE, true, null, string.Empty)) {
						CurrenShotDirection = GameManager.SharedInstance.isFunMode ? 0 : 6;
						ArcadeModeControls(BATSMAN_STATES.COVER_DRIVE);
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(650f, 280f, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(679f, 300f, 42f, 42f, IMAGE_TYPE.FHC_BTN_RH_MID_NORMAL, IMAGE_TYPE.FHC_BTN_RH_MID_ACTIVE, true, null, string.Empty)) {
						CurrenShotDirection = GameManager.SharedInstance.isFunMode ? 1 : 5;
						ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
					}
				}
				if (isShotButtonVisible && !GameManager.SharedInstance.isFunMode) {
					if (gui.Button(580f, 415f, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(620f, 430f, 42f, 42f, IMAGE_TYPE.FHC_BTN_RH_BTM_NORMAL, IMAGE_TYPE.FHC_BTN_RH_BTM_ACTIVE, true, null, string.Empty)) {
						// Random.Range(0, 10) gives 0 to 9, so values 0 to 3 choose the scoop: a
						// 40% chance, otherwise a late cut.
						if (Random.Range(0, 10) < 4) {
							CurrenShotDirection = 12;
							ArcadeModeControls(BATSMAN_STATES.SCOOP);
						} else {
							CurrenShotDirection = GameManager.SharedInstance.isFunMode ? 6 : 4;
							ArcadeModeControls(BATSMAN_STATES.LATE_CUT);
						}
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(215f, 140f, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(239f, 170f, 42f, 42f, IMAGE_TYPE.FHC_BTN_LFT_TOP_NORMAL, IMAGE_TYPE.FHC_BTN_LFT_TOP_ACTIVE, true, null, string.Empty)) {
						CurrenShotDirection = GameManager.SharedInstance.isFunMode ? 8 : 8;
						ArcadeModeControls(BATSMAN_STATES.BIG_SHOT);
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(170f, 280f, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(190f, 300f, 42f, 42f, IMAGE_TYPE.FHC_BTN_LFT_MID_NORMAL, IMAGE_TYPE.FHC_BTN_LFT_MID_ACTIVE, true, null, string.Empty)) {
						CurrenShotDirection = GameManager.SharedInstance.isFunMode ? 8 : 9;
						ArcadeModeControls(BATSMAN_STATES.PULL);
					}
				}
				if (isShotButtonVisible && !GameManager.SharedInstance.isFunMode) {
					if (gui.Button(230f, 415f, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(249f, 430f, 42f, 42f, IMAGE_TYPE.FHC_BTN_LFT_BTM_NORMAL, IMAGE_TYPE.FHC_BTN_LFT_BTM_ACTIVE, true, null, string.Empty)) {
						if (Random.Range(0, 10) < 4) {
							CurrenShotDirection = 0;
							ArcadeModeControls(BATSMAN_STATES.SCOOP);
						} else {
							CurrenShotDirection = GameManager.SharedInstance.isFunMode ? 9 : 10;
							ArcadeModeControls(BATSMAN_STATES.LEG_GLANCE);
						}
					}
				}
			} else {
				if (isShotButtonVisible) {
					// In front view the rows are shifted up by tempX. The top button plays an
					// upper cut on a bouncer and a late cut otherwise.
					if (gui.Button(225f, 185 - tempX, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(239f, 215 - tempX, 42f, 42f, IMAGE_TYPE.FHC_BTN_LFT_TOP_NORMAL, IMAGE_TYPE.FHC_BTN_LFT_TOP_ACTIVE, true, null, string.Empty)) {
						if (BallIndicatorScript.SharedInstance.ballLenghtType == BALL_LENGTH_TYPES.BOUNCER) {
							CurrenShotDirection = 5;
							ArcadeModeControls(BATSMAN_STATES.UPPER_CUT);
						} else {
							CurrenShotDirection = 4;
							ArcadeModeControls(BATSMAN_STATES.LATE_CUT);
						}
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(160f, 312 - tempX, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(190f, 338 - tempX, 42f, 42f, IMAGE_TYPE.FHC_BTN_LFT_MID_NORMAL, IMAGE_TYPE.FHC_BTN_LFT_MID_ACTIVE, true, null, string.Empty)) {
						CurrenShotDirection = 5;
						ArcadeModeControls(BATSMAN_STATES.FRONTFOOT_COVER_DRIVE);
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(230f, 440 - tempX, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(249f, 460 - tempX, 42f, 42f, IMAGE_TYPE.FHC_BTN_LFT_BTM_NORMAL, IMAGE_TYPE.FHC_BTN_LFT_BTM_ACTIVE, true, null, string.Empty)) {
						if (Random.Range(0, 10) < 4) {
							CurrenShotDirection = 7;
							ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
						} else {
							CurrenShotDirection = 6;
							ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
						}
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(600f, 185 - tempX, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(630f, 215 - tempX, 42f, 42f, IMAGE_TYPE.FHC_BTN_RH_TOP_NORMAL, IMAGE_TYPE.FHC_BTN_RH_TOP_ACTIVE, true, null, string.Empty)) {
						if (Random.Range(0, 10) < 4) {
							CurrenShotDirection = 0;
							ArcadeModeControls(BATSMAN_STATES.SCOOP);
						} else {
							CurrenShotDirection = 10;
							ArcadeModeControls(BATSMAN_STATES.LEG_GLANCE);
						}
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(650f, 312 - tempX, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(679f, 338 - tempX, 42f, 42f, IMAGE_TYPE.FHC_BTN_RH_MID_NORMAL, IMAGE_TYPE.FHC_BTN_RH_MID_ACTIVE, true, null, string.Empty)) {
						CurrenShotDirection = 9;
						ArcadeModeControls(BATSMAN_STATES.PULL);
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(580f, 440 - tempX, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(620f, 460 - tempX, 42f, 42f, IMAGE_TYPE.FHC_BTN_RH_BTM_NORMAL, IMAGE_TYPE.FHC_BTN_RH_BTM_ACTIVE, true, null, string.Empty)) {
						if (Random.Range(0, 10) < 4) {
							CurrenShotDirection = 7;
							ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
						} else {
							CurrenShotDirection = 8;
							ArcadeModeControls(BATSMAN_STATES.BIG_SHOT);
						}
					}
				}
			}
			break;
		case BATSMAN_TYPE.LH_BATSMAN:
			// The left-hander layout reuses the right-hander's button positions, with its own
			// shots and direction indices.
			if (GameManager.SharedInstance.isBackview) {
				if (isShotButtonVisible) {
					if (gui.Button(225f, 140f, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(239f, 170f, 42f, 42f, IMAGE_TYPE.FHC_BTN_LFT_TOP_NORMAL, IMAGE_TYPE.FHC_BTN_LFT_TOP_ACTIVE, true, null, string.Empty)) {
						CurrenShotDirection = 8;
						ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(160f, 270f, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(190f, 300f, 42f, 42f, IMAGE_TYPE.FHC_BTN_LFT_MID_NORMAL, IMAGE_TYPE.FHC_BTN_LFT_MID_ACTIVE, true, null, string.Empty)) {
						CurrenShotDirection = 9;
						ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(230f, 400f, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(249f, 430f, 42f, 42f, IMAGE_TYPE.FHC_BTN_LFT_BTM_NORMAL, IMAGE_TYPE.FHC_BTN_LFT_BTM_ACTIVE, true, null, string.Empty)) {
						if (Random.Range(0, 10) < 4) {
							CurrenShotDirection = 12;
							ArcadeModeControls(BATSMAN_STATES.SCOOP);
						} else {
							CurrenShotDirection = 10;
							ArcadeModeControls(BATSMAN_STATES.LATE_CUT);
						}
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(600f, 140f, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(630f, 170f, 42f, 42f, IMAGE_TYPE.FHC_BTN_RH_TOP_NORMAL, IMAGE_TYPE.FHC_BTN_RH_TOP_ACTIVE, true, null, string.Empty)) {
						CurrenShotDirection = 6;
						ArcadeModeControls(BATSMAN_STATES.BIG_SHOT);
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(650f, 280f, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(679f, 300f, 42f, 42f, IMAGE_TYPE.FHC_BTN_RH_MID_NORMAL, IMAGE_TYPE.FHC_BTN_RH_MID_ACTIVE, true, null, string.Empty)) {
						CurrenShotDirection = 5;
						ArcadeModeControls(BATSMAN_STATES.PULL);
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(580f, 415f, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(620f, 430f, 42f, 42f, IMAGE_TYPE.FHC_BTN_RH_BTM_NORMAL, IMAGE_TYPE.FHC_BTN_RH_BTM_ACTIVE, true, null, string.Empty)) {
						if (Random.Range(0, 10) < 4) {
							CurrenShotDirection = 8;
							ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
						} else {
							CurrenShotDirection = 4;
							ArcadeModeControls(BATSMAN_STATES.LEG_GLANCE);
						}
					}
				}
			} else {
				if (isShotButtonVisible) {
					if (gui.Button(600f, 185 - tempX, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(630f, 215 - tempX, 42f, 42f, IMAGE_TYPE.FHC_BTN_RH_TOP_NORMAL, IMAGE_TYPE.FHC_BTN_RH_TOP_ACTIVE, true, null, string.Empty)) {
						if (BallIndicatorScript.SharedInstance.ballLenghtType == BALL_LENGTH_TYPES.BOUNCER) {
							CurrenShotDirection = 9;
							ArcadeModeControls(BATSMAN_STATES.UPPER_CUT);
						} else {
							CurrenShotDirection = 8;
							ArcadeModeControls(BATSMAN_STATES.LATE_CUT);
						}
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(650f, 312 - tempX, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(679f, 338 - tempX, 42f, 42f, IMAGE_TYPE.FHC_BTN_RH_MID_NORMAL, IMAGE_TYPE.FHC_BTN_RH_MID_ACTIVE, true, null, string.Empty)) {
						CurrenShotDirection = 9;
						ArcadeModeControls(BATSMAN_STATES.FRONTFOOT_COVER_DRIVE);
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(580f, 440 - tempX, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(620f, 460 - tempX, 42f, 42f, IMAGE_TYPE.FHC_BTN_RH_BTM_NORMAL, IMAGE_TYPE.FHC_BTN_RH_BTM_ACTIVE, true, null, string.Empty)) {
						if (Random.Range(0, 10) < 4) {
							CurrenShotDirection = 7;
							ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
						} else {
							CurrenShotDirection = 10;
							ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
						}
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(225f, 185 - tempX, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(239f, 215 - tempX, 42f, 42f, IMAGE_TYPE.FHC_BTN_LFT_TOP_NORMAL, IMAGE_TYPE.FHC_BTN_LFT_TOP_ACTIVE, true, null, string.Empty)) {
						CurrenShotDirection = 6;
						ArcadeModeControls(BATSMAN_STATES.LEG_GLANCE);
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(160f, 312 - tempX, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(190f, 338 - tempX, 42f, 42f, IMAGE_TYPE.FHC_BTN_LFT_MID_NORMAL, IMAGE_TYPE.FHC_BTN_LFT_MID_ACTIVE, true, null, string.Empty)) {
						CurrenShotDirection = 5;
						ArcadeModeControls(BATSMAN_STATES.PULL);
					}
				}
				if (isShotButtonVisible) {
					if (gui.Button(230f, 440 - tempX, 120f, 110f, string.Empty, GUIStyle.none) || gui.Button(249f, 460 - tempX, 42f, 42f, IMAGE_TYPE.FHC_BTN_LFT_BTM_NORMAL, IMAGE_TYPE.FHC_BTN_LFT_BTM_ACTIVE, true, null, string.Empty)) {
						if (Random.Range(0, 10) < 4) {
							CurrenShotDirection = 7;
							ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
						} else {
							CurrenShotDirection = 4;
							ArcadeModeControls(BATSMAN_STATES.BIG_SHOT);
						}
					}
				}
			}
			break;
		}
	}

	/// <summary>
	/// Stops the accuracy ball before starting a shot chosen from the buttons.
	/// </summary>
	public void ArcadeModeControls(BATSMAN_STATES state)
	{
		BallScript.SharedInstance.moveAccuracyBall = false;
		setCurrentStateTo(state);
	}

	/// <summary>
	/// Meant for Invoke: while a shot is armed, it restarts TempState and cancels any pending
	/// invokes of itself.
	/// </summary>
	public void setCurrentStateAfter()
	{
		if (setShotSpeed) {
			setCurrentStateTo(TempState);
			CancelInvoke("setCurrentStateAfter");
		}
	}

	/// <summary>
	/// Coroutine form: waits the given number of seconds, then sets the state.
	/// </summary>
	IEnumerator setCurrentStateAfter(BATSMAN_STATES state, float sec)
	{
		yield return new WaitForSeconds(sec);
		setCurrentStateTo(state);
	}

	/// <summary>
	/// Marks the batsman as out of the crease.
	/// </summary>
	void creaseDeley()
	{
		insideCrease = false;
	}

	/// <summary>
	/// Central state switch. It resets the shot flags, swaps shot choices for bounce variants when
	/// the player bats, installs the handler and clip speed, and crossfades the clip at
	/// BatsmanAnimationClips[(int)state]. For shots it also records where the ball started and may
	/// arm the shot collider. RUN and CANCEL_RUN can return early, leaving the clip and shot setup
	/// untouched.
	/// </summary>
	public void setCurrentStateTo(BATSMAN_STATES state)
	{
		currentState = state;
		queuesReverseShot = false;
		isShotButtonVisible = false;
		// Set true for every state. setopponentState clears it right after some shots, so those
		// writes must come after this call.
		BallScript.SharedInstance.isUsedBatPos = true;
		setShotSpeed = false;

		// Ball length types are compared with >=, so these remaps rely on the enum order. For
		// example, a PULL against a short-pitched ball, or any type ordered after it, becomes
		// PULL_BOUNCE. The computer picks bounce variants itself in setopponentState.
		if (InGamecontroller.SharedInstance.isPlayerBatting) {
			switch (currentState) {
			case BATSMAN_STATES.HOOK:
				currentState = BallIndicatorScript.SharedInstance.GetBallLengthType() >= BALL_LENGTH_TYPES.BOUNCER ? BATSMAN_STATES.HOOK_BOUNCE : BATSMAN_STATES.HOOK;
				break;
			case BATSMAN_STATES.PULL:
				currentState = BallIndicatorScript.SharedInstance.GetBallLengthType() >= BALL_LENGTH_TYPES.SHORT_PITCHED ? BATSMAN_STATES.PULL_BOUNCE : BATSMAN_STATES.PULL;
				break;
			case BATSMAN_STATES.LEG_GLANCE:
				currentState = BallIndicatorScript.SharedInstance.GetBallLengthType() >= BALL_LENGTH_TYPES.BOUNCER ? BATSMAN_STATES.LEG_GLANCE_BOUNCE : BATSMAN_STATES.LEG_GLANCE;
				break;
			case BATSMAN_STATES.SQUARE_CUT:
				currentState = BallIndicatorScript.SharedInstance.GetBallLengthType() >= BALL_LENGTH_TYPES.SHORT_PITCHED ? BATSMAN_STATES.SQUARE_CUT_BOUNCE : BATSMAN_STATES.SQUARE_CUT;
				break;
			case BATSMAN_STATES.LATE_CUT:
				currentState = BallIndicatorScript.SharedInstance.GetBallLengthType() >= BALL_LENGTH_TYPES.SHORT_PITCHED ? BATSMAN_STATES.LATE_CUT_BOUNCE : BATSMAN_STATES.LATE_CUT;
				break;
			}
		}

		switch (currentState) {
		// Stand idle: finishes any pending strike swap unless out, and reapplies handedness, which
		// moves the batsman to the idle spot. It then faces 270 degrees and turns all colliders
		// off.
		case BATSMAN_STATES.IDLE_STAND:
			_currentState = idle;
			animationShotSpeed = idleAnimationSpeed;
			if (isStrikeChanged && !isBatsManOut) {
				StrikeChange();
			}
			if (BatsmanObject != null) {
				setBatsManType(BatsmanObject.batsManType);
			}
			transform.eulerAngles = new Vector3(0f, 270f, 0f);
			disableShotCollidersOnIdle();
			break;
		case BATSMAN_STATES.IDLE_TAP:
		// Both tap states reset run bookkeeping for a fresh ball: back inside the crease, run
		// index -1, runner standing and shot buttons showing.
		case BATSMAN_STATES.IDLE_STAND_TO_TAP:
			_currentState = idle;
			animationShotSpeed = idleAnimationSpeed;
			currentRunIndex = -1;
			isBatsmanAtCreaseEndLine = true;
			insideCrease = true;
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
			isEnableSwipeHandler = false;
			isShotButtonVisible = true;
			isAdjustPosition = false;
			disableShotCollidersOnIdle();
			break;
		case BATSMAN_STATES.BYE_AREA:
			// Shot states share a pattern. Each queues the shot, stores the contact point and a
			// batOffLength 0.15 before it (0.678 - 0.15 = 0.528 here), and freezes the clip at
			// speed 0 for SetShotspeed to drive. It also sets the lift power given to objSwipe.
			_currentState = byeArea;
			queuesReverseShot = true;
			animationLength = 0.678f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			isAdjustPosition = true;
			objSwipe.laftPower = LAFT_POWER.LOW;
			break;
		case BATSMAN_STATES.LEG_GLANCE:
			_currentState = legGlance;
			queuesReverseShot = true;
			animationLength = 0.642f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.LOW;
			break;
		case BATSMAN_STATES.LEG_GLANCE_BOUNCE:
			_currentState = legGlanceBounce;
			queuesReverseShot = true;
			animationLength = 0.547f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.HIGH;
			break;
		case BATSMAN_STATES.HOOK:
			_currentState = hook;
			queuesReverseShot = true;
			animationLength = 0.81f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.HIGH;
			break;
		case BATSMAN_STATES.HOOK_BOUNCE:
			_currentState = hookBounce;
			queuesReverseShot = true;
			animationLength = 0.484f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.HIGH;
			break;
		case BATSMAN_STATES.PULL:
			_currentState = pull;
			queuesReverseShot = true;
			animationLength = 0.81f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.HIGH;
			break;
		case BATSMAN_STATES.PULL_BOUNCE:
			_currentState = pullBounce;
			queuesReverseShot = true;
			animationLength = 0.502f;
			// Here batOffLength is a fixed value rather than derived; SetShotspeed overwrites it
			// with animationLength - 0.1 on its first call.
			batOffLength = 0.471f;
			animationShotSpeed = 0f;
			isAdjustPosition = true;
			objSwipe.laftPower = LAFT_POWER.HIGH;
			break;
		case BATSMAN_STATES.BIG_SHOT:
			_currentState = bigShot;
			queuesReverseShot = true;
			animationLength = 0.663f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			isAdjustPosition = true;
			objSwipe.laftPower = LAFT_POWER.HIGH;
			break;
		case BATSMAN_STATES.ON_DRIVE:
			_currentState = onDrive;
			queuesReverseShot = true;
			animationLength = 0.509f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.MEDIUM;
			break;
		case BATSMAN_STATES.STRAIGHT_DRIVE:
			_currentState = straightDrive;
			queuesReverseShot = true;
			animationLength = 0.575f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.HIGH;
			break;
		case BATSMAN_STATES.OFF_DRIVE:
			_currentState = offDrive;
			queuesReverseShot = true;
			animationLength = 0.435f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.LOW;
			break;
		case BATSMAN_STATES.COVER_DRIVE:
			_currentState = coverDrive;
			queuesReverseShot = true;
			animationLength = 0.525f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.MEDIUM;
			break;
		case BATSMAN_STATES.FRONTFOOT_COVER_DRIVE:
			_currentState = frontFootCoverDrive;
			queuesReverseShot = true;
			animationLength = 0.704f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.HIGH;
			break;
		case BATSMAN_STATES.FRONTFOOT_OFF_DRIVE:
			_currentState = frontFootOffDrive;
			queuesReverseShot = true;
			animationLength = 0.689f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.HIGH;
			break;
		case BATSMAN_STATES.SCOOP:
			_currentState = scoop;
			queuesReverseShot = true;
			animationLength = 0.536f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.HIGH;
			break;
		case BATSMAN_STATES.SQUARE_CUT:
			_currentState = squareCut;
			queuesReverseShot = true;
			animationLength = 0.718f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.LOW;
			break;
		case BATSMAN_STATES.SQUARE_CUT_BOUNCE:
			_currentState = squareCutBounce;
			queuesReverseShot = true;
			animationLength = 0.565f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.HIGH;
			break;
		case BATSMAN_STATES.UPPER_CUT:
			_currentState = upperCut;
			queuesReverseShot = true;
			animationLength = 0.549f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.HIGH;
			break;
		case BATSMAN_STATES.LATE_CUT:
			_currentState = lateCut;
			queuesReverseShot = true;
			animationLength = 0.809f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.LOW;
			break;
		case BATSMAN_STATES.LATE_CUT_BOUNCE:
			_currentState = lateCutBounce;
			queuesReverseShot = true;
			animationLength = 0.561f;
			batOffLength = animationLength - 0.15f;
			animationShotSpeed = 0f;
			objSwipe.laftPower = LAFT_POWER.HIGH;
			break;
		case BATSMAN_STATES.RUN:
			// RUN is ignored while already running, after four runs on the ball, or once out.
			// Coming from cancelRun or creaseBatAction passes this test, which is how a cancelled
			// run turns back and a new run starts at the crease.
			if ((_currentState == new CurrentState(run) && _currentState != new CurrentState(creaseBatAction)) || RunningRuns >= 4 || isBatsManOut) {
				return;
			}
			isBatsmanAtCreaseEndLine = false;
			// Scale is reset to 1, so a left-hander's mirror is dropped while running.
			transform.localScale = new Vector3(1f, 1f, 1f);
			_currentState = run;
			animationShotSpeed = Runner.SharedInstance.runAnimationspeed;
			// The first run starts at the end picked by bowler side: index 0 for a left-side
			// bowler, otherwise 1.
			if (currentRunIndex == -1) {
				currentRunIndex = InGamecontroller.SharedInstance.isLeftSideBowler ? 0 : 1;
				transform.position = InGamecontroller.SharedInstance.RunPositons[currentRunIndex].position;
			}
			// Flips to the other end. The left side toggles 0 and 2 (2 - 0 = 2, 2 - 2 = 0), and
			// the right side toggles 1 and 3 (4 - 1 = 3, 4 - 3 = 1). Indices 0 and 1 are the
			// keeper end.
			if (InGamecontroller.SharedInstance.isLeftSideBowler) {
				currentRunIndex = 2 - currentRunIndex;
			} else {
				currentRunIndex = 4 - currentRunIndex;
			}
			transform.LookAt(InGamecontroller.SharedInstance.RunPositons[currentRunIndex]);
			insideCrease = false;
			// Only the crease line at the destination end is active, so reaching it fires that
			// line's trigger and scores the run.
			CreaseLineAtWK.gameObject.SetActive(currentRunIndex == 0 || currentRunIndex == 1);
			CreaseLineAtUmpire.gameObject.SetActive(currentRunIndex == 2 || currentRunIndex == 3);
			isBatsmanAtKeeperEnd = currentRunIndex == 0 || currentRunIndex == 1;
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
			CameraManager.SharedInstance.BatsManRunningCamera.enabled = true;
			// The bowler starts moving toward the ball only when fielding has not started yet.
			if (!Fielder.fieldingActivated && !Fielder.MoveBowlerTowardBall) {
				Fielder.MoveBowlerTowardBall = true;
			}
			// One toggle per run, so two runs leave strike unchanged.
			isStrikeChanged = !isStrikeChanged;
			break;
		case BATSMAN_STATES.RUNNER_STAND:
			_currentState = runnerStand;
			animationShotSpeed = Runner.SharedInstance.idleAnimationSpeed;
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
			animation_Child.Stop();
			break;
		case BATSMAN_STATES.CANCEL_RUN:
			// A cancel needs an active run outside the crease. The cancelRun handler then calls
			// RUN on the next step, sending the batsman back, and runCancel keeps that return from
			// scoring.
			if (_currentState != new CurrentState(run) || insideCrease) {
				return;
			}
			_currentState = cancelRun;
			animationShotSpeed = Runner.SharedInstance.cancelAnimationSpeed;
			runCancel = true;
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
			break;
		case BATSMAN_STATES.SKIP_SHOT:
			animationShotSpeed = 1f;
			_currentState = skipShot;
			break;
		case BATSMAN_STATES.CREASE_BAT:
			_currentState = creaseBatAction;
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CREASE_BAT);
			break;
		case BATSMAN_STATES.DISSAPOINTMENT:
			_currentState = dissapointMent;
			animationShotSpeed = 1f;
			// BatsmanObject must be set here, because setBatsManType reads its handedness.
			setBatsManType(BatsmanObject.batsManType);
			Runner.SharedInstance.StartRunner();
			break;
		case BATSMAN_STATES.EXIT_GROUND:
			_currentState = ExitGround;
			animationShotSpeed = 1f;
			skinnedMeshRenderer.sharedMesh = NormalMesh;
			transform.localScale = new Vector3(1f, 1f, 1f);
			// Placed at the exit transform and walked off by the ExitGround handler. selectBatsman
			// is raised for the next batter.
			transform.position = InGamecontroller.SharedInstance.ExitPosition.position;
			transform.rotation = InGamecontroller.SharedInstance.ExitPosition.rotation;
			Runner.SharedInstance.StartRunner();
			GameManager.SharedInstance.selectBatsman = true;
			break;
		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1:
		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2:
			// Entry resolves the batters first, then moves to the entry point and walks in with
			// the normal mesh and the joystick off.
			setBatsManDetailsObject();
			transform.position = InGamecontroller.SharedInstance.BatsManEnterPosition.position;
			transform.eulerAngles = InGamecontroller.SharedInstance.BatsManEnterPosition.eulerAngles;
			_currentState = EnterGround;
			animationShotSpeed = 1f;
			skinnedMeshRenderer.sharedMesh = NormalMesh;
			transform.localScale = new Vector3(1f, 1f, 1f);
			objSwipe.joystick.setJoyStick_OFF();
			break;
		}

		// The clip index is the state's enum value, so BatsmanAnimationClips must hold a clip at
		// every used state's index. A clip is added to the child Animation under its own name the
		// first time it is needed.
		string clipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name;
		if (animation_Child[clipName] == null) {
			animation_Child.AddClip(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState], clipName);
		}
		animation_Child.Stop();
		animation_Child[clipName].speed = animationShotSpeed;
		animation_Child.CrossFade(clipName);
		// The swipe direction is read for every state, not only for shots.
		shotDirection = objSwipe.getSwipeDirection();

		// For shots, this recomputes accuracy and, when the computer bats, rolls the AI collider
		// chance. It stores the ball's current position as the start and measures the distance to
		// this shot's collider, which SetShotspeed divides by. shotColliders must hold a transform
		// at this index.
		if (queuesReverseShot) {
			BallScript.SharedInstance.setShotAccuracyType();
			if (!InGamecontroller.SharedInstance.isPlayerBatting) {
				setAIAccuracyMode();
			}
			isEnableSwipeHandler = false;
			startPoint = BallScript.SharedInstance.transform.position;
			setShotSpeed = true;
			isReturnAnimSet = false;
			dist = Vector3.Distance(shotColliders[(int)currentState].position, startPoint);
		}

		// The collider is enabled only after a winning AI roll, or for a player inside the
		// accuracy zone. In the player case, normal speed is switched off so the clip is synced to
		// the ball.
		isPlayWithNormalSpeed = true;
		if (_currentState != new CurrentState(idle)) {
			if ((!InGamecontroller.SharedInstance.isPlayerBatting && isAIShotColliderEnable) ||
				(InGamecontroller.SharedInstance.isPlayerBatting && BallScript.SharedInstance.isInAccuracyZone)) {
				if (InGamecontroller.SharedInstance.isPlayerBatting) {
					isPlayWithNormalSpeed = false;
				}
				enableShotCollider(currentState);
			}
		}
	}

	/// <summary>
	/// Fun mode forces a right-hander. Left-handers are mirrored by a -1 z scale and the flipped
	/// mesh. Both are then placed at their tagged idle spot and fielders are respawned, so any call
	/// moves the batsman and the field.
	/// </summary>
	public void setBatsManType(BATSMAN_TYPE type)
	{
		batsManType = GameManager.SharedInstance.isFunMode ? BATSMAN_TYPE.RH_BATSMAN : type;
		switch (batsManType) {
		case BATSMAN_TYPE.RH_BATSMAN:
			transform.localScale = new Vector3(1f, 1f, 1f);
			batsManIdlePos = GameObject.FindGameObjectWithTag("RH_BatsMan_idle_Pos").transform;
			skinnedMeshRenderer.sharedMesh = NormalMesh;
			break;
		case BATSMAN_TYPE.LH_BATSMAN:
			transform.localScale = new Vector3(1f, 1f, -1f);
			batsManIdlePos = GameObject.FindGameObjectWithTag("LH_BatsMan_idle_Pos").transform;
			skinnedMeshRenderer.sharedMesh = FlipMesh;
			break;
		}
		transform.position = batsManIdlePos.position;
		InGamecontroller.SharedInstance.spawnFielders();
	}

	/// <summary>
	/// Polls the swipe controller; any result other than NONE becomes the shot.
	/// </summary>
	void SwipeHandler()
	{
		BATSMAN_STATES swipeShot = objSwipe.GetSwipe();
		if (swipeShot != BATSMAN_STATES.NONE) {
			BallScript.SharedInstance.moveAccuracyBall = false;
			setCurrentStateTo(swipeShot);
		}
	}

	/// <summary>
	/// Works like SwipeHandler but reads the joystick using Tempangle and minForceToHit.
	/// </summary>
	void joystickHandler()
	{
		BATSMAN_STATES joystickShot = objSwipe.getJoyStickShot(Tempangle, minForceToHit);
		if (joystickShot != BATSMAN_STATES.NONE) {
			BallScript.SharedInstance.moveAccuracyBall = false;
			setCurrentStateTo(joystickShot);
		}
	}

	/// <summary>
	/// Rolls whether the computer's shot gets its collider, based on the stored difficulty.
	/// Random.Range(0, 100) yields 0 to 99, so index 0 succeeds for 96 of 100 values and index 1
	/// for 99. Index 2 always succeeds, and any other index never does.
	/// </summary>
	void setAIAccuracyMode()
	{
		isAIShotColliderEnable = false;
		switch (PlayerPrefs.GetInt("DifficultyIndex")) {
		case 0:
			if (Random.Range(0, 100) <= 95) {
				isAIShotColliderEnable = true;
			}
			break;
		case 1:
			if (Random.Range(0, 100) <= 98) {
				isAIShotColliderEnable = true;
			}
			break;
		case 2:
			if (Random.Range(0, 100) <= 100) {
				isAIShotColliderEnable = true;
			}
			break;
		}
	}

	/// <summary>
	/// Idle handler. It moves from the stand-to-tap clip to tapping when that clip ends and starts
	/// fun-mode play when its conditions hold. While tapping it clears per-ball run state, and in
	/// swipe mode it reads swipes.
	/// </summary>
	public void idle()
	{
		switch (currentState) {
		case BATSMAN_STATES.IDLE_STAND:
			break;
		case BATSMAN_STATES.IDLE_STAND_TO_TAP:
			if (!animation_Child.isPlaying) {
				setCurrentStateTo(BATSMAN_STATES.IDLE_TAP);
			}
			break;
		case BATSMAN_STATES.IDLE_TAP:
			// Fun mode starts the next delivery from tap idle only while showing the pitch, not
			// out, and with moveOut below zero.
			if (GameManager.SharedInstance.isFunMode && !isBatsManOut &&
				InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH &&
				InGamecontroller.SharedInstance.isStartPlayingFunMode && GameManager.SharedInstance.moveOut < 0) {
				setBatsManType(batsManType);
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_GAMEPLAY);
			}
			InGamecontroller.SharedInstance.AIRunDecision = false;
			RunningRuns = 0;
			break;
		}

		// Swipes count only in swipe mode (neither button nor joystick mode), when ready to play
		// with the player batting, and while gui.Contains is false for all five screen rectangles.
		if (!GameManager.SharedInstance.isButtonMode && !GameManager.SharedInstance.isJoyStickMode &&
			InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY &&
			InGamecontroller.SharedInstance.isPlayerBatting && BallScript.SharedInstance != null &&
			!gui.Contains(0f, 0f, 150f, 150f) && !gui.Contains(893f, 533f, 150f, 150f) &&
			!gui.Contains(10f, 228f, 83f, 66f) && !gui.Contains(496f, 155f, 317f, 57f) &&
			!gui.Contains(175f, 561f, 83f, 66f)) {
			SwipeHandler();
		}
	}

	/// <summary>
	/// Plays the shot's follow-through. The return clip is one index after the bounce shots and the
	/// upper cut, and 22 indices after the other shots. Clearing setShotSpeed stops the sync; after
	/// sec the return clip crossfades in. In fun or button mode, a ball that missed bat and body
	/// returns to IDLE_TAP once the clip length plus 0.2 s has passed.
	/// </summary>
	IEnumerator playReturnAnimationAfter(float sec)
	{
		int clipOffset;
		switch (currentState) {
		case BATSMAN_STATES.HOOK_BOUNCE:
		case BATSMAN_STATES.PULL_BOUNCE:
		case BATSMAN_STATES.LEG_GLANCE_BOUNCE:
		case BATSMAN_STATES.SQUARE_CUT_BOUNCE:
		case BATSMAN_STATES.LATE_CUT_BOUNCE:
		case BATSMAN_STATES.UPPER_CUT:
			clipOffset = 1;
			break;
		default:
			clipOffset = 22;
			break;
		}
		// The index is read from currentState before the wait, so a state change during the wait
		// does not change which clip is used.
		AnimationClip returnClip = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState + clipOffset];
		string clipName = returnClip.name;
		if (animation_Child[clipName] == null) {
			animation_Child.AddClip(returnClip, clipName);
		}
		setShotSpeed = false;
		yield return new WaitForSeconds(sec);
		animation_Child[clipName].speed = 1f;
		animation_Child.CrossFade(clipName);
		animation_Child.Sample();
		if (GameManager.SharedInstance.isFunMode || GameManager.SharedInstance.isButtonMode) {
			if (InGamecontroller.SharedInstance.isPlayerBatting && !BallScript.SharedInstance.isHitToBat && !BallScript.SharedInstance.isHitToBody) {
				yield return new WaitForSeconds(animation_Child[clipName].length + 0.2f);
				setCurrentStateTo(BATSMAN_STATES.IDLE_TAP);
			}
		}
	}

	/// <summary>
	/// A shot is in progress while it is armed and its own clip is still playing.
	/// </summary>
	bool isShotClipPlaying()
	{
		return setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name);
	}

	/// <summary>
	/// Shot handler pattern: while the clip plays, it is synced to the ball. Once it stops, the
	/// colliders are disabled, which also starts the return clip once.
	/// </summary>
	void straightDrive()
	{
		if (isShotClipPlaying()) {
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void onDrive()
	{
		if (isShotClipPlaying()) {
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	/// <summary>
	/// Also flags the shot for slow motion on every step the clip plays; this file only ever sets
	/// that flag to true.
	/// </summary>
	void bigShot()
	{
		if (isShotClipPlaying()) {
			isShowSlowMotionShot = true;
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void pull()
	{
		if (isShotClipPlaying()) {
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void hook()
	{
		if (isShotClipPlaying()) {
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void hookBounce()
	{
		if (isShotClipPlaying()) {
			isShowSlowMotionShot = true;
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void pullBounce()
	{
		if (isShotClipPlaying()) {
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void legGlance()
	{
		if (isShotClipPlaying()) {
			isShowSlowMotionShot = true;
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void legGlanceBounce()
	{
		if (isShotClipPlaying()) {
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void byeArea()
	{
		if (isShotClipPlaying()) {
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void lateCut()
	{
		if (isShotClipPlaying()) {
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void upperCut()
	{
		if (isShotClipPlaying()) {
			isShowSlowMotionShot = true;
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void lateCutBounce()
	{
		if (isShotClipPlaying()) {
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void scoop()
	{
		if (isShotClipPlaying()) {
			isShowSlowMotionShot = true;
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void squareCut()
	{
		if (isShotClipPlaying()) {
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void squareCutBounce()
	{
		if (isShotClipPlaying()) {
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void coverDrive()
	{
		if (isShotClipPlaying()) {
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void frontFootCoverDrive()
	{
		if (isShotClipPlaying()) {
			isShowSlowMotionShot = true;
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void frontFootOffDrive()
	{
		if (isShotClipPlaying()) {
			isShowSlowMotionShot = true;
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	void offDrive()
	{
		if (isShotClipPlaying()) {
			SetShotspeed();
		} else {
			disableShotColliders();
		}
	}

	/// <summary>
	/// Turns the colliders off each step. A return clip starts only if an earlier shot left
	/// isReturnAnimSet false.
	/// </summary>
	void skipShot()
	{
		disableShotColliders();
	}

	/// <summary>
	/// Moves along the facing set by LookAt toward the target end, at the runner's speed scaled by
	/// frame time.
	/// </summary>
	void run()
	{
		transform.Translate(Runner.SharedInstance.runMoveSpeed * Vector3.forward * Time.deltaTime);
	}

	/// <summary>
	/// Runs for one step after a cancel. Re-entering RUN flips the target end, turning the batsman
	/// back.
	/// </summary>
	void cancelRun()
	{
		setCurrentStateTo(BATSMAN_STATES.RUN);
	}

	/// <summary>
	/// Same motion as run. While this state is active a new RUN is accepted, which is how a further
	/// run begins at the crease.
	/// </summary>
	void creaseBatAction()
	{
		transform.Translate(Runner.SharedInstance.runMoveSpeed * Vector3.forward * Time.deltaTime);
	}

	/// <summary>
	/// Holds still until another state is set.
	/// </summary>
	void runnerStand()
	{
	}

	/// <summary>
	/// After the dismissal clip ends, asks the game to move to the batsman exit.
	/// </summary>
	void dissapointMent()
	{
		if (!animation_Child.isPlaying) {
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
		}
	}

	void ExitGround()
	{
		transform.Translate(8f * Vector3.forward * Time.deltaTime);
	}

	/// <summary>
	/// Walks in at 7 units per second unless the bowler select screen is already up. When the entry
	/// clip ends, it switches both the game and the in-game state to bowler selection.
	/// </summary>
	void EnterGround()
	{
		if (GameStates.currentState != GAME_STATE.BOWLER_SELECT_SCREEN) {
			transform.Translate(7f * Vector3.forward * Time.deltaTime);
		}
		if (!animation_Child.isPlaying) {
			GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_SELECT_SCREEN);
		}
	}

	/// <summary>
	/// Rebuilds the 53-slot table by scene name. (BATSMAN_STATES)i prints the member name, or the
	/// number when no member has that value. Colliders that are found start disabled.
	/// </summary>
	void loadShotColliders()
	{
		shotColliders = new Transform[53];
		for (int i = 0; i < shotColliders.Length; i++) {
			GameObject colliderObject = GameObject.Find("Collider - " + (BATSMAN_STATES)i);
			if (colliderObject) {
				shotColliders[i] = colliderObject.transform;
				shotColliders[i].GetComponent<Collider>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Enables one state's collider, except while idle.
	/// </summary>
	void enableShotCollider(BATSMAN_STATES state)
	{
		if (_currentState == new CurrentState(idle)) {
			return;
		}
		if (shotColliders[(int)state]) {
			shotColliders[(int)state].GetComponent<Collider>().enabled = true;
		}
	}

	/// <summary>
	/// Ends a shot. The first call after a shot starts the return clip 0.2 s later, and every call
	/// disables all colliders.
	/// </summary>
	void disableShotColliders()
	{
		if (!isReturnAnimSet && _currentState != new CurrentState(idle)) {
			isReturnAnimSet = true;
			StartCoroutine(playReturnAnimationAfter(0.2f));
		}
		for (int i = 0; i < shotColliders.Length; i++) {
			if (shotColliders[i]) {
				shotColliders[i].GetComponent<Collider>().enabled = false;
			}
		}
	}

	/// <summary>
	/// The same collider sweep, without the return clip, for the idle states.
	/// </summary>
	void disableShotCollidersOnIdle()
	{
		for (int i = 0; i < shotColliders.Length; i++) {
			if (shotColliders[i]) {
				shotColliders[i].GetComponent<Collider>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Keeps the shot clip in step with the ball. The ratio is ball travel / dist, and the clip
	/// time becomes ratio × animationLength: with dist 10, travel 4 and animationLength 0.642, the
	/// time is 0.2568. Once the ball passes the collider distance, hits bat or body, or the clip
	/// reaches the contact point, or when the player bats at normal speed, the clip just plays at
	/// 1.2.
	/// </summary>
	void SetShotspeed()
	{
		// Reset on every call, so the shot cases' 0.15 offset lasts only until the first sync.
		batOffLength = animationLength - 0.1f;
		float ballTravel = Vector3.Distance(BallScript.SharedInstance.transform.position, startPoint);
		float travelRatio = ballTravel / dist;
		string clipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name;
		if (ballTravel > dist || BallScript.SharedInstance.isHitToBat || BallScript.SharedInstance.isHitToBody ||
			animation_Child[clipName].normalizedTime >= animationLength ||
			(InGamecontroller.SharedInstance.isPlayerBatting && isPlayWithNormalSpeed)) {
			animation_Child[clipName].speed = 1.2f;
			return;
		}
		float targetTime = travelRatio * animationLength;
		// The lower bound is the current time, so the result is the larger of the two and the clip
		// never moves backwards.
		animation_Child[clipName].normalizedTime = Mathf.Clamp(targetTime, animation_Child[clipName].normalizedTime, targetTime);
		// Sample applies the new time to the pose immediately, rather than at the next animation
		// update.
		animation_Child.Sample();
		if (isAdjustPosition) {
			// Lerping by Time.deltaTime closes a small part of the gap each step, so the batsman
			// drifts toward the ball's x without snapping.
			transform.position = Vector3.Lerp(transform.position, new Vector3(BallScript.SharedInstance.transform.position.x, transform.position.y, transform.position.z), Time.deltaTime * 1f);
		}
	}

	/// <summary>
	/// Picks the computer batsman's shot from ball length, spin direction and the cursor's x. For
	/// left-handers both spin and x are negated, so the same bands apply mirrored. Bands are tested
	/// from the largest x down and the first match wins; x below the last band gives SKIP_SHOT or a
	/// fallback shot.
	/// </summary>
	public void setopponentState()
	{
		int spinDirection = BallIndicatorScript.SharedInstance.getSpinDirection();
		float cursorX = BallCursor.transform.position.x;
		if (batsManType == BATSMAN_TYPE.LH_BATSMAN) {
			spinDirection *= -1;
			cursorX *= -1f;
		}

		switch (BallIndicatorScript.SharedInstance.ballLenghtType) {
		case BALL_LENGTH_TYPES.BOUNCER:
			// Against bouncers most bands add a skip chance. Random.Range(0, 100) <= 20 holds for
			// 21 of 100 values, so the shot is played 79% of the time.
			switch (spinDirection) {
			case -2:
				if (cursorX >= 3.5f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.LEG_GLANCE_BOUNCE);
				} else if (cursorX >= 2.5f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.HOOK_BOUNCE);
				} else if (cursorX >= 1.7f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.PULL_BOUNCE);
				} else if (cursorX >= -0.3f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.UPPER_CUT);
				} else if (cursorX >= -4f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.SQUARE_CUT_BOUNCE);
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			case -1:
				if (cursorX >= 3.4f) {
					// On the far leg-side band the odds reverse: the glance is played only for 31
					// of 100 values and skipped otherwise.
					setCurrentStateTo(Random.Range(0, 100) <= 30 ? BATSMAN_STATES.LEG_GLANCE_BOUNCE : BATSMAN_STATES.SKIP_SHOT);
				} else if (cursorX >= 2.2f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.HOOK_BOUNCE);
				} else if (cursorX >= 1.2f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.PULL_BOUNCE);
				} else if (cursorX >= -0.5f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.UPPER_CUT);
				} else if (cursorX >= -4f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.SQUARE_CUT_BOUNCE);
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			case 0:
				if (cursorX >= 3.2f) {
					setCurrentStateTo(Random.Range(0, 100) <= 30 ? BATSMAN_STATES.LEG_GLANCE_BOUNCE : BATSMAN_STATES.SKIP_SHOT);
				} else if (cursorX >= 2f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.HOOK_BOUNCE);
				} else if (cursorX >= -0.6f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.PULL_BOUNCE);
				} else if (cursorX >= -1.5f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.UPPER_CUT);
				} else if (cursorX >= -4f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.SQUARE_CUT_BOUNCE);
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			case 1:
				if (cursorX >= 3.2f) {
					setCurrentStateTo(Random.Range(0, 100) <= 30 ? BATSMAN_STATES.LEG_GLANCE_BOUNCE : BATSMAN_STATES.SKIP_SHOT);
				} else if (cursorX >= 2.3f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.HOOK_BOUNCE);
				} else if (cursorX >= -1.8f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.PULL_BOUNCE);
				} else if (cursorX >= -3.2f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.UPPER_CUT);
				} else if (cursorX >= -4f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.SQUARE_CUT_BOUNCE);
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			case 2:
				if (cursorX >= 3f) {
					setCurrentStateTo(Random.Range(0, 100) <= 30 ? BATSMAN_STATES.LEG_GLANCE_BOUNCE : BATSMAN_STATES.SKIP_SHOT);
				} else if (cursorX >= 0.4f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.HOOK_BOUNCE);
				} else if (cursorX >= -2.1f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.PULL_BOUNCE);
				} else if (cursorX >= -3.8f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.UPPER_CUT);
				} else if (cursorX >= -4f) {
					setCurrentStateTo(Random.Range(0, 100) <= 20 ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.SQUARE_CUT_BOUNCE);
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			}
			break;

		// Short-pitched balls get fixed shots with no random skip, except beyond the last band.
		case BALL_LENGTH_TYPES.SHORT_PITCHED:
			switch (spinDirection) {
			case -2:
				if (cursorX >= 3.5f) {
					setCurrentStateTo(BATSMAN_STATES.BYE_AREA);
				} else if (cursorX >= 1.8f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
				} else if (cursorX >= 1.4f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
				} else if (cursorX >= 0.2f) {
					setCurrentStateTo(BATSMAN_STATES.LATE_CUT_BOUNCE);
				} else if (cursorX >= -3.8f) {
					setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT_BOUNCE);
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			case -1:
				if (cursorX > 2.2f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
				} else if (cursorX >= 1.8f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
				} else if (cursorX >= 1.4f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
				} else if (cursorX >= 0.2f) {
					setCurrentStateTo(BATSMAN_STATES.LATE_CUT_BOUNCE);
				} else if (cursorX >= -3.8f) {
					setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT_BOUNCE);
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			case 0:
				if (cursorX > 3f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
				} else if (cursorX >= 1.8f) {
					setCurrentStateTo(BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 1.4f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
				} else if (cursorX >= 0.2f) {
					setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
				} else if (cursorX >= -1.2f) {
					setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
				} else if (cursorX >= -3.8f) {
					setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT_BOUNCE);
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			case 1:
				if (cursorX > 3f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
				} else if (cursorX >= 1.8f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
				} else if (cursorX >= 1.4f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
				} else if (cursorX >= 1f) {
					setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
				} else if (cursorX >= 0.2f) {
					setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
				} else if (cursorX >= -3f) {
					setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
				} else if (cursorX >= -3.5f) {
					setCurrentStateTo(BATSMAN_STATES.LATE_CUT_BOUNCE);
				} else if (cursorX >= -4f) {
					setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT_BOUNCE);
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			case 2:
				if (cursorX > 2f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					// Cleared after setCurrentStateTo, which sets it true for every state; the two
					// lines cannot be swapped.
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -2f) {
					setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -3f) {
					setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -3.5f) {
					setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
				} else if (cursorX >= -4f) {
					setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT_BOUNCE);
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			}
			break;

		// Good length, full and yorker balls use similar bands per spin. The far leg-side band
		// splits between BYE_AREA and LEG_GLANCE by chance; for example, <= 30 means 31%.
		case BALL_LENGTH_TYPES.GOOD_LENGTH:
			switch (spinDirection) {
			case -2:
				if (cursorX >= 3.5f) {
					setCurrentStateTo(Random.Range(0, 100) <= 30 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.8f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1.5f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.4f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -2.5f) {
					setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -4f) {
					setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			case -1:
				if (cursorX >= 3f) {
					setCurrentStateTo(Random.Range(0, 100) <= 50 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.2f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.1f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -2.1f) {
					setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -4f) {
					setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			case 0:
				if (cursorX >= 3f) {
					setCurrentStateTo(Random.Range(0, 100) <= 40 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.4f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1.5f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.6f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.1f) {
					setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.6f) {
					// For STRAIGHT_DRIVE the bat-position flag keeps the true value set by
					// setCurrentStateTo.
					setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
				} else if (cursorX >= -1.5f) {
					setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -2.4f) {
					setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -3f) {
					setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else {
					setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				}
				break;
			case 1:
				if (cursorX >= 3.2f) {
					setCurrentStateTo(Random.Range(0, 100) <= 40 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.6f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1.7f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.8f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.3f) {
					setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.8f) {
					setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
				} else if (cursorX >= -1.8f) {
					setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -2.7f) {
					setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -3f) {
					setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
				} else {
					setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
				}
				break;
			case 2:
				if (cursorX >= 3.2f) {
					setCurrentStateTo(Random.Range(0, 100) <= 30 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.6f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1.7f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.4f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.1f) {
					setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -1.2f) {
					setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
				} else if (cursorX >= -1.8f) {
					setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -3.2f) {
					setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -4f) {
					setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
				} else {
					setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
				}
				break;
			}
			break;

		case BALL_LENGTH_TYPES.FULL_PITCHED:
			switch (spinDirection) {
			case -2:
				if (cursorX >= 3.5f) {
					setCurrentStateTo(Random.Range(0, 100) <= 30 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.8f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1.5f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.4f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -2.5f) {
					setCurrentStateTo(Random.Range(0, 100) <= 30 ? BATSMAN_STATES.FRONTFOOT_OFF_DRIVE : BATSMAN_STATES.LATE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -4f) {
					setCurrentStateTo(Random.Range(0, 100) <= 30 ? BATSMAN_STATES.FRONTFOOT_COVER_DRIVE : BATSMAN_STATES.SQUARE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			case -1:
				if (cursorX >= 3f) {
					setCurrentStateTo(Random.Range(0, 100) <= 30 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.2f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.1f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -2.1f) {
					setCurrentStateTo(Random.Range(0, 100) <= 30 ? BATSMAN_STATES.FRONTFOOT_OFF_DRIVE : BATSMAN_STATES.LATE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -4f) {
					setCurrentStateTo(Random.Range(0, 100) <= 30 ? BATSMAN_STATES.FRONTFOOT_COVER_DRIVE : BATSMAN_STATES.SQUARE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			case 0:
				if (cursorX >= 3f) {
					setCurrentStateTo(Random.Range(0, 100) <= 50 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.4f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1.5f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.6f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.1f) {
					setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.6f) {
					setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
				} else if (cursorX >= -1.5f) {
					setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -2.4f) {
					setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -3f) {
					setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else {
					setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				}
				break;
			case 1:
				if (cursorX >= 3.2f) {
					setCurrentStateTo(Random.Range(0, 100) <= 50 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.6f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1.7f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.8f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.3f) {
					setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.8f) {
					setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
				} else if (cursorX >= -1.8f) {
					setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -2.7f) {
					setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -3f) {
					setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
				} else {
					setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
				}
				break;
			case 2:
				if (cursorX >= 3.2f) {
					setCurrentStateTo(Random.Range(0, 100) <= 30 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.6f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1.7f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.4f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.1f) {
					setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -1.2f) {
					setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
				} else if (cursorX >= -1.8f) {
					setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -3.2f) {
					setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -4f) {
					setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
				} else {
					setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
				}
				break;
			}
			break;

		// Yorkers follow the full-ball bands, but with different odds for the front-foot drives.
		case BALL_LENGTH_TYPES.YORKER:
			switch (spinDirection) {
			case -2:
				if (cursorX >= 3.5f) {
					setCurrentStateTo(Random.Range(0, 100) <= 30 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.8f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1.5f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.4f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -2.5f) {
					setCurrentStateTo(Random.Range(0, 100) <= 50 ? BATSMAN_STATES.FRONTFOOT_OFF_DRIVE : BATSMAN_STATES.LATE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -4f) {
					setCurrentStateTo(Random.Range(0, 100) <= 50 ? BATSMAN_STATES.FRONTFOOT_COVER_DRIVE : BATSMAN_STATES.SQUARE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			case -1:
				if (cursorX >= 3f) {
					setCurrentStateTo(Random.Range(0, 100) <= 50 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.2f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.1f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -2.1f) {
					setCurrentStateTo(Random.Range(0, 100) <= 35 ? BATSMAN_STATES.FRONTFOOT_OFF_DRIVE : BATSMAN_STATES.LATE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -4f) {
					setCurrentStateTo(Random.Range(0, 100) <= 35 ? BATSMAN_STATES.FRONTFOOT_COVER_DRIVE : BATSMAN_STATES.SQUARE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else {
					setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
				}
				break;
			case 0:
				if (cursorX >= 3f) {
					setCurrentStateTo(Random.Range(0, 100) <= 50 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.4f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1.5f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.6f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.1f) {
					setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.6f) {
					setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
				} else if (cursorX >= -1.5f) {
					setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -2.4f) {
					setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -3f) {
					setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else {
					setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
					BallScript.SharedInstance.isUsedBatPos = false;
				}
				break;
			case 1:
				if (cursorX >= 3.2f) {
					setCurrentStateTo(Random.Range(0, 100) <= 35 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.6f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1.7f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.8f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.3f) {
					setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.8f) {
					setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
				} else if (cursorX >= -1.8f) {
					setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -2.7f) {
					setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -3f) {
					setCurrentStateTo(Random.Range(0, 100) <= 25 ? BATSMAN_STATES.FRONTFOOT_OFF_DRIVE : BATSMAN_STATES.LATE_CUT);
				} else {
					setCurrentStateTo(Random.Range(0, 100) <= 25 ? BATSMAN_STATES.FRONTFOOT_COVER_DRIVE : BATSMAN_STATES.SQUARE_CUT);
				}
				break;
			case 2:
				if (cursorX >= 3.2f) {
					setCurrentStateTo(Random.Range(0, 100) <= 25 ? BATSMAN_STATES.BYE_AREA : BATSMAN_STATES.LEG_GLANCE);
				} else if (cursorX >= 2.6f) {
					setCurrentStateTo(BATSMAN_STATES.HOOK);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 1.7f) {
					setCurrentStateTo(BATSMAN_STATES.PULL);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= 0.4f) {
					setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -0.1f) {
					setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -1.2f) {
					setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
				} else if (cursorX >= -1.8f) {
					setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -3.2f) {
					setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
					BallScript.SharedInstance.isUsedBatPos = false;
				} else if (cursorX >= -4f) {
					setCurrentStateTo(Random.Range(0, 100) <= 40 ? BATSMAN_STATES.FRONTFOOT_OFF_DRIVE : BATSMAN_STATES.LATE_CUT);
				} else {
					setCurrentStateTo(Random.Range(0, 100) <= 40 ? BATSMAN_STATES.FRONTFOOT_COVER_DRIVE : BATSMAN_STATES.SQUARE_CUT);
				}
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Trigger handling drives running. Reaching CreasePoint mid-run switches to CREASE_BAT, a
	/// crease line ends a run and may score it, and CreaseEnd stops the batsman.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		switch (other.tag) {
		case "CreasePoint":
			if (_currentState == new CurrentState(run)) {
				setCurrentStateTo(BATSMAN_STATES.CREASE_BAT);
			}
			break;
		case "CreaseLine_WK":
			// A run scores only when it was not cancelled, the batsman was not already inside the
			// crease, is not out, and the ball has not reached the boundary.
			if (!runCancel && !insideCrease && !isBatsManOut && !BallScript.SharedInstance.isHitToBoundaryLine) {
				RunComplete();
			}
			// Reaching either line puts the batsman back in the crease and records which end that
			// is, whether or not a run scored.
			insideCrease = true;
			isBatsmanAtKeeperEnd = true;
			InGamecontroller.SharedInstance.toggleRunButton = true;
			runCancel = false;
			break;
		case "CreaseLine_Umpire":
			if (!runCancel && !insideCrease && !isBatsManOut && !BallScript.SharedInstance.isHitToBoundaryLine) {
				RunComplete();
			}
			insideCrease = true;
			isBatsmanAtKeeperEnd = false;
			InGamecontroller.SharedInstance.toggleRunButton = true;
			runCancel = false;
			break;
		case "CreaseEnd":
			isBatsmanAtCreaseEndLine = true;
			setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
			break;
		}
	}

	/// <summary>
	/// Records one run in every tally: this ball's count (which caps RUN at 4), match runs, the run
	/// sequence list, the batter's runs and the partnership.
	/// </summary>
	void RunComplete()
	{
		RunningRuns++;
		InGamecontroller.SharedInstance.CurrentMatchRuns++;
		InGamecontroller.SharedInstance.RunsSequenceList.Add(RunningRuns);
		BatsmanObject.BatsmanRuns++;
		InGamecontroller.SharedInstance.MatchPartnerShip++;
		isLastBallRunComplete = true;
	}

	void removeRuns()
	{
	}

	/// <summary>
	/// Swaps striker and runner, both the objects and the GameManager indexes, and clears the
	/// pending flag so the swap happens once.
	/// </summary>
	public void StrikeChange()
	{
		isStrikeChanged = false;
		isLastBallRunComplete = false;
		Player_Details previousBatsman = BatsmanObject;
		BatsmanObject = RunnerObject;
		RunnerObject = previousBatsman;
		int previousBatsmanIndex = GameManager.SharedInstance.BatsManIndex;
		GameManager.SharedInstance.BatsManIndex = GameManager.SharedInstance.RunnerIndex;
		GameManager.SharedInstance.RunnerIndex = previousBatsmanIndex;
	}
}
