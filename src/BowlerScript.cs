/*
 * Drives the bowler through a per-frame state machine: setCurrentStateTo stores a delegate, plays
 * the matching clip, and Update calls that delegate each in-game frame until it moves to the next
 * state. The run goes idle, run-up pose, run cycle, throw, body settlement, and then hands over to
 * the Fielder object while this object switches itself off. SetBowlerDetailsObject picks the
 * bowler at the start of an over and records per-over baselines in InGamecontroller. A ball is
 * created only once both releaseBall and the timed ThrowBall flag are set. StartBowler must run
 * first so the Animation components are bound.
 */
using System.Collections;
using UnityEngine;

public class BowlerScript : MonoBehaviour {
	/// <summary>
	/// Cached singleton, filled lazily by SharedInstance.
	/// </summary>
	private static BowlerScript _instance = null;
	
	// Instance_BowlerScript
	public static BowlerScript SharedInstance {
		get {
			if (_instance == null) {
				// The scene is searched only while the cache is null; if no bowler exists the
				// result stays null and every access repeats the search.
				_instance = FindObjectOfType (typeof(BowlerScript)) as BowlerScript;
			}

			return _instance;
		}
	}

	void OnDestroy()
	{
		// Clearing the cache stops the getter from returning a destroyed object and lets a later
		// scene's bowler be found.
		_instance = null;
	}

	public BOWLER_STATES currentState;
	/// <summary>
	/// Invoked every frame by Update and replaced on each state change.
	/// </summary>
	public BowlerScript.CurrentState _currentState;
	public BOWLER_TYPE bowlerType;
	/// <summary>
	/// Indexed by the BOWLER_STATES value, plus 5 for spin bowlers; indices 11 to 14 hold the
	/// run-up clips played on the parent Animation.
	/// </summary>
	public AnimationClip[] animationClip;
	private Animation animation_Child, animation_Parent;
	public float animationSpeed;
	public float BallThrowAnimationSpeed;
	/// <summary>
	/// Compared in runCycle with the parent clip's normalizedTime, which goes from 0 to 1 over one
	/// play.
	/// </summary>
	public float ballReleaseNormalizedTime; // normalized time to release ball
	public float delayForIdealToRun=0;

	public delegate void CurrentState ();

	//Casting for specific Bowler type
	public Player_Details BowlerObject;
	public Transform BallToThrow;
	public Transform BallReleasePosition;
	public GameObject Fielder;
	public SkinnedMeshRenderer SkinMeshRenderer;
	
	public Transform ReturnBackLeftPosition;
	public Transform ReturnBackRightPosition;

	/// <summary>
	/// Set on entering THROWBALL and cleared by throwBall once the ball exists; together with
	/// ThrowBall it gates CreateBall.
	/// </summary>
	public bool releaseBall = false;
	public int bowlerRunsAtStartOfOver = 0;
	public float IdleAnimSpeed = 1.0f;
	public float idleToRunPoseAnimSpeed = 1.0f;
	public float RunCycleAnimationSpeed = 2.2f;
	
	public void StartBowler ()
	{ // Animation bindings
		// Each component is looked up once, so repeated calls reuse it; the first child must carry
		// an Animation.
		if (animation_Parent == null) {
			animation_Parent = GetComponent<Animation> ();
		}
		if (animation_Child == null) {
			animation_Child = gameObject.transform.GetChild (0).GetComponent<Animation> ();
		}

		//Set Bowler state as Idle
		setCurrentStateTo (BOWLER_STATES.IDLE);
	}

	/// <summary>
	/// Set by waitToThrowBall after a delay, so the ball appears partway through the throw clip
	/// rather than at its start.
	/// </summary>
	public bool ThrowBall;
	public void setBowlerHandType (BOWLER_HAND_TYPE type)
	{
		switch (type) {
		case BOWLER_HAND_TYPE.RH_BOWLER:
			transform.localScale = new Vector3 (1, 1, 1);
			transform.eulerAngles = new Vector3 (0, 0, 0);
			break;
		case BOWLER_HAND_TYPE.LH_BOWLER:
			// A left-hand bowler is a mirror image: z scale of -1 flips the mesh and the 180
			// degree turn about y keeps it facing the pitch.
			transform.localScale = new Vector3 (1, 1, -1);
			transform.eulerAngles = new Vector3 (0, 180, 0);
			break;
		}
	}

	public void SetBowlerDetailsObject ()
	{
		// The bowler comes from the opponent's team when the player bats, otherwise from the
		// player's own team.
		if (InGamecontroller.SharedInstance.isPlayerBatting == true) {
			BowlerObject = GameManager.SharedInstance.OpponentTeam [GameManager.SharedInstance.BowlerIndex];
		} else {
			BowlerObject = GameManager.SharedInstance.PlayerTeam [GameManager.SharedInstance.BowlerIndex];
		}
		SetBowlerType (BowlerObject.BowlerBowlingType);

		// Snapshot used to measure runs scored within this over.
		InGamecontroller.SharedInstance.RunsAtStartOfOver = InGamecontroller.SharedInstance.CurrentMatchRuns;

		if (InGamecontroller.SharedInstance.isPlayerBatting == true) {
			InGamecontroller.SharedInstance.fourHitCount_serialHitter = 0;
			InGamecontroller.SharedInstance.fourHitCount_BoundaryBlaster = 0;
			InGamecontroller.SharedInstance.sixHitCount_POWER_HITTER = 0;
			InGamecontroller.SharedInstance.sixHitCount_ThunderBlade = 0;

			InGamecontroller.SharedInstance.Achievement_RunsAtStartOfOver_20 = InGamecontroller.SharedInstance.CurrentMatchRuns;
			InGamecontroller.SharedInstance.Achievement_RunsAtStartOfOver_30 = InGamecontroller.SharedInstance.CurrentMatchRuns;

			InGamecontroller.SharedInstance.InitialMatchRuns = InGamecontroller.SharedInstance.CurrentMatchRuns;

			InGamecontroller.SharedInstance.WicketsAtStartOfOver = InGamecontroller.SharedInstance.WicketCount;

			InGamecontroller.SharedInstance.Check_BALL_BLASTER = true;
			InGamecontroller.SharedInstance.Check_GOLDEN_OVER_BAT = true;
		} else {
			InGamecontroller.SharedInstance.THE_DESOLATOR_overWicketCount = 0;
			InGamecontroller.SharedInstance.THE_WRECKING_BALL_overWicketCount = 0;
			InGamecontroller.SharedInstance.Check_BATSMEN_DILEMMA = true;
			InGamecontroller.SharedInstance.Check_BATSMEN_NIGHTMARE = true;
		}

		// Baseline for the runs this bowler concedes in the over.
		bowlerRunsAtStartOfOver = BowlerObject.BowlerRuns;

		if (InGamecontroller.SharedInstance.isPlayerBatting == true) {
			// Fun mode always uses fielding layout 0; otherwise the integer Range gives 0 to 9, as
			// its upper bound is excluded.
			InGamecontroller.SharedInstance.FieldingIndex = (GameManager.SharedInstance.isFunMode ? 0 : UnityEngine.Random.Range (0, 10));
			InGamecontroller.SharedInstance.spawnFielders ();
		}
		BowlerObject.goodBallsThrown = 0;
		GameManager.SharedInstance.OverChange = false;
		// Applied after SetBowlerType has moved the bowler, so mirroring is set on the final
		// position.
		setBowlerHandType (BowlerObject.BowlerHandType);
	}
	// Changing state on the Behaviour.
	public void setCurrentStateTo (BOWLER_STATES state)
	{
		// The stored state keeps the plain value even when the local state is offset for spin
		// below.
		currentState = state;
		switch (state) {
		case BOWLER_STATES.IDLE:

			SpawnBowler ();

			_currentState = new CurrentState (idle);
			animationSpeed = IdleAnimSpeed;
			Fielder.gameObject.SetActive (false);

			break;

		case BOWLER_STATES.IDLE_TO_RUN_POSE:
			_currentState = new CurrentState (idleToRunPose);
			animationSpeed = idleToRunPoseAnimSpeed;

			if (bowlerType == BOWLER_TYPE.SPIN_BOWLER)
			{
				// Example: a spin bowler on the right side gets index 12 + 2 = 14, a fast bowler
				// on the left gets 11.
				animation_Parent.clip = animationClip [12 + (InGamecontroller.SharedInstance.isLeftSideBowler?0:2)];
			}
			else
			{
				animation_Parent.clip = animationClip [11 + (InGamecontroller.SharedInstance.isLeftSideBowler?0:2)];
			}
			animation_Parent.Play ();
			SkinMeshRenderer.enabled = true;
			BallReleasePosition.GetComponent<Renderer> ().enabled = true;
			BallScript.SharedInstance.setRendererOff ();
			InGamecontroller.SharedInstance.isSelectPowerUp = true;

			if (InGamecontroller.SharedInstance.isPlayerBatting == true) {
				BatsmanScript.SharedInstance.isBattingPos = true;
			}
			break;

		case BOWLER_STATES.RUNCYCLE:
			_currentState = new CurrentState (runCycle);
			animationSpeed = RunCycleAnimationSpeed;
			if (InGamecontroller.SharedInstance.isPlayerBatting == false || GameManager.SharedInstance.isBackview == false) {
				// The follow camera is used unless the player is batting in back view.
				CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.FOLLOW_BOWLER);
			}
			InGamecontroller.SharedInstance.showLaftButton = true;
			if (InGamecontroller.SharedInstance.isFreeHit == true) {
				InGamecontroller.SharedInstance.isResetFreeHitFlag = true;
			}
			break;

		case BOWLER_STATES.THROWBALL:
			//Set Bowler State as BallThrow and Start the animation.
			_currentState = new CurrentState (throwBall);
			animationSpeed = BallThrowAnimationSpeed;

			InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.READY_TO_PLAY);
			Runner.SharedInstance.setCurrentStateTo (BATSMAN_STATES.RUNNER_RUNUP);
			if (GameManager.SharedInstance.isJoyStickMode == true) {
				InGamecontroller.SharedInstance.showLaftButton = true;
			} else {
				InGamecontroller.SharedInstance.showLaftButton = false;
			}
			
			releaseBall = true;
			BatsmanScript.SharedInstance.isJoystickShotPlayed = false;
			// Spin bowlers release slightly sooner, 0.72 seconds against 0.79.
			if (bowlerType == BOWLER_TYPE.SPIN_BOWLER)
				StartCoroutine(waitToThrowBall(0.72f));
			else
				StartCoroutine(waitToThrowBall(0.79f));
			if ((InGamecontroller.SharedInstance.use_Power_SpeedBall == true) || (InGamecontroller.SharedInstance.use_Power_BallMadUmpire == true))
			{
				BallIndicatorScript.SharedInstance.isNoBall = false;
			}

			InGamecontroller.SharedInstance.isSelectPowerUp = false;
			BatsmanScript.SharedInstance.isBattingPos = false;
			// Hides the shot button 1.5 seconds after the throw begins.
			StartCoroutine (DelayForButtonDisappear (1.5f));
			break;

		case BOWLER_STATES.BODY_SETTLEMENT_1:
			_currentState = new CurrentState (bodySettlement);
			break;

		case BOWLER_STATES.WALKCYCLE:
			_currentState = new CurrentState (walkCycle);
			animationSpeed = 1.2f;
			transform.localEulerAngles = (InGamecontroller.SharedInstance.isLeftSideBowler ? ReturnBackLeftPosition.localEulerAngles : ReturnBackRightPosition.localEulerAngles);
			break;
		case BOWLER_STATES.FIELDER:
			_currentState = new CurrentState (fielder);
			Fielder.transform.position = transform.position;
			Fielder.transform.rotation = transform.rotation;
			Fielder.SetActive (true);
			SetBowlerType (bowlerType);
			transform.gameObject.SetActive (false);
			// Returns early because the object has just been deactivated, so no clip is set up for
			// this state.
			return;
		case BOWLER_STATES.BOWLER_RETURN_BACK:
			_currentState = new CurrentState (bowlerReturnBack);
			SkinMeshRenderer.enabled = true;
			animationSpeed = 1.8f;
			transform.position = (InGamecontroller.SharedInstance.isLeftSideBowler ? ReturnBackLeftPosition.position : ReturnBackRightPosition.position);
			break;
		}

		// Spin clips sit five slots after the matching fast clips; for example THROWBALL for a
		// spinner reads index THROWBALL + 5. BOWLER_RETURN_BACK uses one clip for every type.
		if (bowlerType == BOWLER_TYPE.SPIN_BOWLER && currentState != BOWLER_STATES.BOWLER_RETURN_BACK)
			state = (BOWLER_STATES)((int)state + 5);

		// The clip is added to the child Animation under its own name if missing, so the lookups
		// and CrossFade below find it.
		if (animation_Child[animationClip [(int)state].name] == null) {
			animation_Child.AddClip (animationClip [(int)state], animationClip [(int)state].name);
		}
		// Stopping first and then setting the speed makes the crossfade start the new clip at the
		// chosen speed.
		animation_Child.Stop ();
		animation_Child [animationClip [(int)state].name].speed = animationSpeed;
		animation_Child.clip = animationClip [(int)state];
		animation_Child.CrossFade (animationClip [(int)state].name);
	}

	public Transform ball;

	IEnumerator DelayForButtonDisappear (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		BatsmanScript.SharedInstance.isShotButtonVisible = false;
	}

	void Update ()
	{
		// Nothing runs before a state is set or while the game is not in the INGAME state.
		if (_currentState == null || GameStates.currentState != GAME_STATE.INGAME)
			return;
		_currentState ();
	}

	public void idle ()
	{
	}

	public void idleToRunPose ()
	{
		// The pose lasts one frame; the next Update moves straight to the run cycle.
		setCurrentStateTo (BOWLER_STATES.RUNCYCLE);
	}

	public void runCycle ()
	{
		// Switches to the throw when the run-up clip has stopped or has passed the release point.
		if (animation_Parent.isPlaying == false || animation_Parent [animation_Parent.clip.name].normalizedTime >= ballReleaseNormalizedTime)
			setCurrentStateTo (BOWLER_STATES.THROWBALL);
	}

	IEnumerator waitToThrowBall (float sec)
	{
		yield return new WaitForSeconds(sec);
		ThrowBall = true;
	}
	public void throwBall ()
	{
		// Both flags are cleared so exactly one ball is made per throw.
		if (releaseBall == true && ThrowBall == true) {
			CreateBall ();
			releaseBall = false;
			ThrowBall = false;
		}
		// Settlement waits until the throw clip ends and the ball has been released.
		if ((animation_Child.isPlaying == false) && (releaseBall == false)) {
			setCurrentStateTo (BOWLER_STATES.BODY_SETTLEMENT_1);
		}
	}

	public void bodySettlement ()
	{
		// In fun mode the bowler stays in settlement and never becomes the fielder.
		if ((GetComponent<Animation> ().isPlaying == false) && GameManager.SharedInstance.isFunMode == false) {
			setCurrentStateTo (BOWLER_STATES.FIELDER);
		}

	}

	void fielder ()
	{
		SkinMeshRenderer.enabled = false;
	}

	private void CreateBall ()
	{
		if ((GameManager.SharedInstance.isFunMode == false && GameManager.SharedInstance.isButtonMode == false)) {
			BatsmanScript.SharedInstance.isEnableSwipeHandler = true;
		}
		BallReleasePosition.GetComponent<Renderer> ().enabled = false;
		BallScript.SharedInstance.PitchCollider.GetComponent<Collider> ().enabled = true;
		BallScript.SharedInstance.isInAccuracyZone = true;
		// The first throw instantiates the ball; later throws reactivate the same instance and
		// reset its position, physics and aim.
		if (ball == null) {
			ball = (Transform)Instantiate (BallToThrow, BallReleasePosition.position, Quaternion.identity);
		} else {
			ball.gameObject.SetActive (true);
			ball.transform.position = BallReleasePosition.position;
			ball.transform.GetComponent<Rigidbody> ().isKinematic = false;
			BallScript.SharedInstance.useTranslate = 1;
			BallScript.SharedInstance.transform.LookAt (BallScript.SharedInstance.target);
			BallScript.SharedInstance.setRendererON ();
		}
		InGamecontroller.SharedInstance.NoOfBallsThrown++;
		// A no-ball, unless the umpire has flagged ShoulderNoBall, adds one extra run to the
		// bowler, match total and partnership, then saves match progress.
		if ((BallIndicatorScript.SharedInstance.isNoBall == true) && (Umpire.SharedInstance.ShoulderNoBall == false)) {
			InGamecontroller.SharedInstance.BallsTypeList.Add (BALL_TYPE.NO_BALL);

			SharedInstance.BowlerObject.BowlerExtras++;
			InGamecontroller.SharedInstance.TotalGameExtras++;
			InGamecontroller.SharedInstance.CurrentMatchRuns++;
			
			InGamecontroller.SharedInstance.MatchPartnerShip++;
			InGamecontroller.SharedInstance.SaveIngameMatchPrefs ();
		} else {
			InGamecontroller.SharedInstance.BallsTypeList.Add (BALL_TYPE.GOOD_BALL);
		}
		
		if (GameManager.SharedInstance.isFunMode == true) {
			InGamecontroller.SharedInstance.no_FunBallsPlayed++;
		}
	}

	public void SetBowlerType (BOWLER_TYPE Type)
	{
		// Fun mode always uses a medium fast bowler whatever type is passed.
		bowlerType = (GameManager.SharedInstance.isFunMode ? BOWLER_TYPE.MEDIUM_FAST_BOWLER : Type);
		switch (bowlerType) {
		case BOWLER_TYPE.FAST_BOWLER:
		case BOWLER_TYPE.MEDIUM_FAST_BOWLER:
			transform.position = FastBowlerPos.position;
			break;

		case BOWLER_TYPE.SPIN_BOWLER:
			transform.position = SpinBowlerPos.position;
			break;
		}
	}

	public Transform FastBowlerPos;
	public Transform SpinBowlerPos;

	public void SpawnBowler()
	{
		// Re-applies the start position for the current type.
		SetBowlerType (bowlerType);
	}

	void bowlerReturnBack ()
	{
	}

	void walkCycle ()
	{
		// Moves forward at 9 units per second along the bowler's own facing, since Translate uses
		// local space by default.
		gameObject.transform.Translate (9 * Vector3.forward * Time.deltaTime);
	}
}
