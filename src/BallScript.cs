/*
 * Drives the cricket ball through one delivery and its aftermath, and turns its contacts into game
 * events. Until something sets useTranslate to 1, the ball stays idle. In mode 1, FixedUpdate
 * slides the ball toward the cursor. The first collision then switches it to 0, and the next step
 * applies a single physics launch before handing over to the rigidbody (-1). Collision and trigger
 * handlers sort contacts such as bat, body, stumps, boundary, keeper and wides into public flags,
 * and FixedUpdate and several coroutines read those flags. Other scripts are reached through their
 * SharedInstance singletons, and resetBallVariables clears the per-ball flags between deliveries.
 */
using System;
using UnityEngine;
using System.Collections;

public class BallScript : MonoBehaviour
{
	public GameObject Batsman_SlowMotionObj;

	[HideInInspector]
	public Transform BallCursor;
	/// <summary>
	/// Reused buffer for the shadow's position, so shadowUpdate builds no new vector each step.
	/// </summary>
	private Vector3 shadowPosition = Vector3.zero;
	/// <summary>
	/// Read from BallIndicatorScript in Start and again at the moment of launch, then used as a
	/// multiplier for both the launch force and the shot force.
	/// </summary>
	public int bowlingSpeed;
	/// <summary>
	/// Movement mode: 1 slides the ball toward target each fixed step, 0 means a launch force is
	/// pending for the next FixedUpdate, and -1 leaves the ball to the rigidbody.
	/// </summary>
	public int useTranslate;
    public static bool isHittedOnSlow = false;

	/// <summary>
	/// These three tables are indexed by (int)BowlerScript.SharedInstance.bowlerType, so that value
	/// must be a valid index into each of them. Start assigns them again with the same values.
	/// </summary>
	private float[] transLateSpeed = {120f, 120f, 120f, 120f, 120f};
	private float[] BounceSpeed = {0.7f, 0.65f, 0.6f, 0.6f, 0.6f};
	private float[] spinOffset = {2f, 2.5f, 3f, 3f, 3f, 3f};

	public Transform target;
	public bool isInAccuracyZone;
	public bool isBallGrounded;
	private int layerMask = 1 << 9;
	/// <summary>
	/// Cache filled lazily by SharedInstance.
	/// </summary>
	private static BallScript _instance;
	public Transform ballShadow;
	public Transform Accuracy_Ball;
	public Transform PitchCollider;
	public bool moveAccuracyBall;
    public Transform ballPartical;
    public Transform ballPartical_object;
	public bool isWideBall;
	public Transform FireBallHitPoint;
	public bool isActivateBowlerAsFielder;
	/// <summary>
	/// Runs credited by showRunsEffect in fun mode. It is 1 after a reset, becomes 2 after leaving
	/// Run_1 and 3 after leaving Run_2, and FunRun can re-roll a 2.
	/// </summary>
	public int runIndex = 1;

	[HideInInspector]
	public Transform [] shotAccuracyTypes;
	[HideInInspector]
	public SHOT_ACCURACY shotAccuracyType;
	[HideInInspector]
	public string shotAccuracyLabel;
	/// <summary>
	/// Copy of the initial speed, so resetBallVariables can undo the change made by
	/// setNearLobTrajectoryVariables.
	/// </summary>
	private float tempSpeed;
	private bool batBodyConflict = false;
	/// <summary>
	/// Multiplied by bowlingSpeed to get the acceleration applied on a bat or vampire hit.
	/// </summary>
	public float shotPowerPercent;

	public Transform WicketKeeperGlovesPosition;
	public bool isBallAtWicketKeeper;
	public bool throwBallOnStump;
	public bool ishitToStump;
	public bool isBallInFielderHand;
	public bool isFielderWaitingForBall;
	/// <summary>
	/// Lob progress per second, so 1 gives a one-second throw. trajectoryHeight is the peak height
	/// of the sine arc above the straight path.
	/// </summary>
	public float speed = 1f;
	public float trajectoryHeight = 10f;
	/// <summary>
	/// Zero means no lob has started. LobTrajectory captures the real start on its first call, and
	/// resetBallVariables zeroes it again.
	/// </summary>
	private Vector3 startPos = Vector3.zero;
	public bool isHitToBat;
	public bool isHitToBody;
	public bool isHitToBoundaryLine;
	public bool isUsedBatPos;
    private int FourCommentryIndex;

    int runProbability;

	void Awake(){
	}

	void Start ()
	{
		transLateSpeed = new float[]{120f, 120f, 120f, 120f, 120f};
		BounceSpeed = new float[]{0.7f, 0.65f, 0.6f, 0.6f, 0.6f};
		spinOffset = new float[]{2f, 2.5f, 3f, 3f, 3f, 3f};
		// Finds the object tagged Ball_Cursor. If no such object exists, reading .transform on the
		// null result throws.
		bowlingSpeed = BallIndicatorScript.SharedInstance.GetBowlingspeed ();
		BallCursor = GameObject.FindGameObjectWithTag ("Ball_Cursor").transform;
		target = BallCursor;
		// -1 keeps the ball still until other code sets translation mode.
		useTranslate = -1;
		tempSpeed = this.speed;
	}



	/// <summary>
	/// Finds the first BallScript in the scene on first use and caches it. It returns null if the
	/// scene has none, and searches again if the cached object has been destroyed.
	/// </summary>
	public static BallScript SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(BallScript)) as BallScript;
			}
			return _instance;
		}
	}

	public Transform getBallTransform ()
	{
		return this.transform;
	}

	/// <summary>
	/// Each physics step handles, in order: launch or translation, the vampire-power cut-off,
	/// fun-mode scoring, the throw to the keeper, holding by the keeper, and finally the shadow.
	/// </summary>
	void FixedUpdate ()
	{
		if (useTranslate == 0) {
			bowlingSpeed = BallIndicatorScript.SharedInstance.GetBowlingspeed ();
			isBallGrounded = false;
			isHitToBoundaryLine = false;
			Vector3 bowlingVelocity;
			// Fire ball: aims straight at FireBallHitPoint. VelocityChange ignores mass, and the
			// velocity scales with the distance vector times bowlingSpeed times deltaTime.
			if (InGamecontroller.SharedInstance.use_Power_FireBall) {
				FireBallHitPoint= GameObject.Find("FireBallHitPoint").transform;
				this.transform.LookAt(FireBallHitPoint);
				bowlingVelocity = FireBallHitPoint.position - this.transform.position;
				this.transform.GetComponent<Rigidbody> ().AddForce (bowlingVelocity * bowlingSpeed * Time.deltaTime, ForceMode.VelocityChange);
			} else {
				// Resetting the rotation first makes the z read on the next line zero.
				transform.rotation = Quaternion.Euler (0, 0, 0);
				// The pitch is -19.5 / (5 - length type). Length 0 gives -3.9 degrees and length 3
				// gives -9.75 degrees, and a negative x angle tilts forward upward. The yaw is the
				// spin direction times the bowler's spinOffset, for example ±2 degrees for type 0.
				transform.rotation = Quaternion.Euler (-19.5f / (5 - (int)(BallIndicatorScript.SharedInstance.ballLenghtType)), BallIndicatorScript.SharedInstance.getSpinDirection () * spinOffset [(int)BowlerScript.SharedInstance.bowlerType], transform.rotation.eulerAngles.z);
				bowlingVelocity = transform.forward;
				// One-off velocity change along the tilted forward vector. For example,
				// bowlingSpeed 30 with bowler type 0 gives 30 × 0.7 = 21 units per second.
				this.transform.GetComponent<Rigidbody> ().AddForce (bowlingVelocity * bowlingSpeed * BounceSpeed [(int)BowlerScript.SharedInstance.bowlerType], ForceMode.VelocityChange);
			}
			PitchCollider.GetComponent<Collider> ().enabled = false;
			// Returning to -1 makes the launch force apply only once.
			useTranslate = -1;
		} else if (useTranslate == 1) {
			// The ball moves straight at the target at transLateSpeed units per second, with no
			// gravity. moveAccuracyBall lets shadowUpdate drag the accuracy marker along.
			transform.LookAt (target);
			transform.Translate (transLateSpeed[(int)BowlerScript.SharedInstance.bowlerType] * Vector3.forward * Time.deltaTime);
			moveAccuracyBall = true;
		} 
		// The vampire power ends once the ball's speed falls into the band from above 0.1 to 0.2.
		if (useTranslate == -1 && InGamecontroller.SharedInstance.use_Power_VampireBatsMan) {
			if (GetComponent<Rigidbody>().velocity.magnitude > 0.1f) {
				if (GetComponent<Rigidbody>().velocity.magnitude <= 0.2f) {
					InGamecontroller.SharedInstance.use_Power_VampireBatsMan = false;
				}
			}
		}
		// Fun mode: a ball that touched bat or body, has grounded and slowed to 20 or less, or is
		// held by a fielder, is frozen. A bat touch credits runIndex, and a body touch jumps to
		// SHOW_PITCH. Each flag is cleared so it is resolved once.
		if (GameManager.SharedInstance.isFunMode && useTranslate == -1) {
			if ((this.GetComponent<Rigidbody>().velocity.magnitude <= 20f && isBallGrounded && !isHitToBoundaryLine && !isBallAtWicketKeeper && !BatsmanScript.SharedInstance.isBatsManOut && !isBallThrownAtWeeketKeeper && !ishitToStump && (isHitToBat || isHitToBody)) || isBallInFielderHand) {
				this.transform.GetComponent<Rigidbody>().isKinematic = true;
				if (isHitToBat) {
					showRunsEffect (runIndex);
					isHitToBat = false;
				} else if (isHitToBody) {
					isHitToBody = false;
					InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
				}
			}
		}

		// Each step flies the ball along the lob. Within 0.2 units of the gloves, it is handed to
		// the keeper, once.
		if (isBallThrownAtWeeketKeeper) {
			LobTrajectory (transform, WicketKeeperGlovesPosition);
			if (!isBallAtWicketKeeper && Vector3.Distance (transform.position, WicketKeeperGlovesPosition.position) <= 0.2f) {
				setBallAtWKeeper ();
			}
			setRendererON ();
		} 
		// A ball the keeper holds is pinned to the gloves and hidden every step.
		if (isBallAtWicketKeeper) {
			transform.position = WicketKeeperGlovesPosition.position;
			setRendererOff ();
			Fielder.MoveBowlerTowardBall = false;
		} else if (Fielder.fieldingActivated && !this.isBallThrownAtWeeketKeeper) {
			InGamecontroller.SharedInstance.ActivateNearFielder ();
			Fielder.MoveBowlerTowardBall = false;
		}	

		shadowUpdate ();
	}

	/// <summary>
	/// Hands the ball to the keeper: it stops the pending AI run decision, switches the camera to
	/// steady, and schedules BOWLER_RETURN_BACK 1.3 s later unless the keeper is diving. Once the
	/// ball is held, a repeat call does nothing more unless a throw is in flight.
	/// </summary>
	void setBallAtWKeeper(){ 
		moveAccuracyBall = false;
		// The string form cancels AIRunDelay instances started by name, which is how this class
		// starts them.
		StopCoroutine ("AIRunDelay");
		InGamecontroller.SharedInstance.AIRunDecision = false;
		if (!isBallThrownAtWeeketKeeper && !isBallAtWicketKeeper) {
			isBallAtWicketKeeper = true;
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.STEADY);
			WicketKeeper.SharedInstance.setWicketKeeperState ();
			if (!WicketKeeper.SharedInstance.isPlayingDive)
				SharedInstance.StartCoroutine (SharedInstance.setInGameState (1.3f, INGAME_STATES.BOWLER_RETURN_BACK));
		} else if (isBallThrownAtWeeketKeeper) {
			WicketKeeper.SharedInstance.setWicketKeeperState ();
			isBallAtWicketKeeper = true;
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.STEADY);
			if (!WicketKeeper.SharedInstance.isPlayingDive)
				SharedInstance.StartCoroutine (SharedInstance.setInGameState (1.3f, INGAME_STATES.BOWLER_RETURN_BACK));
		}
	}

	/// <summary>
	/// Picks from 0–99: values up to 20 give 5, up to 50 give 10, up to 90 give 20, and the rest
	/// give 40. The result is then forced to 40 for a lofted shot or in fun mode, and 40 is added.
	/// Its only caller runs in fun mode, so the result there is 40 + 40 = 80.
	/// </summary>
	void setShortPercentFoFunMode(){
		int rand = UnityEngine.Random.Range (0, 100);
		if (rand <= 20) {
			shotPowerPercent = 5f;
		} else if (rand <= 50) {
			shotPowerPercent = 10f;
		} else if (rand <= 90) {
			shotPowerPercent = 20f;
		} else {
			shotPowerPercent = 40f;
		}
		if ((InGamecontroller.SharedInstance.isLaftShot) || (GameManager.SharedInstance.isFunMode)) {
			shotPowerPercent = 40f;
		}
		shotPowerPercent = shotPowerPercent + 40f;
	}

	/// <summary>
	/// The integer Random.Range excludes its maximum, so (40, 60) yields 40–59. A difficulty index
	/// outside 0–2 leaves the previous shotPowerPercent in place.
	/// </summary>
	void setShortPercentForNormalMode(){
		switch (PlayerPrefs.GetInt ("DifficultyIndex")) {
		case 0:
			if (InGamecontroller.SharedInstance.isPlayerBatting) {
				shotPowerPercent = InGamecontroller.SharedInstance.isLaftShot ? UnityEngine.Random.Range (40, 60) : UnityEngine.Random.Range (40, 50);
			} else {
				shotPowerPercent = UnityEngine.Random.Range (30, 40);
			}
			break;
		case 1:
			if (InGamecontroller.SharedInstance.isPlayerBatting) {
				shotPowerPercent = InGamecontroller.SharedInstance.isLaftShot ? UnityEngine.Random.Range (40, 55) : UnityEngine.Random.Range (35, 45);
			} else {
				shotPowerPercent = UnityEngine.Random.Range (35, 45);
			}
			break;
		case 2:
			if (InGamecontroller.SharedInstance.isPlayerBatting) {
				shotPowerPercent = InGamecontroller.SharedInstance.isLaftShot ? UnityEngine.Random.Range (40, 50) : UnityEngine.Random.Range (30, 40);
			} else {
				shotPowerPercent = UnityEngine.Random.Range (40, 50);
			}
			break;
		}
		// A scoop overrides the difficulty value with a smaller range.
		if (BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP) {
			shotPowerPercent = InGamecontroller.SharedInstance.isLaftShot ? UnityEngine.Random.Range (35, 40) : UnityEngine.Random.Range (20, 35);
		}

	}


	/// <summary>
	/// Adds runIndex to the match runs and shows the matching effect for 1, 2, 3, 4 or 6. Any other
	/// value credits nothing. For 4 and 6 it also starts polling for the umpire's signal.
	/// </summary>
	public void showRunsEffect (int runIndex)
	{
		switch (runIndex) {
		case 1:
			InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
			Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_1_RUN);
			break;

		case 2:
			InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
			Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_2_RUNS);
			break;
		case 3:
			InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
			Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_3_RUNS);
			break;
		case 4:
			InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
			Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_4_RUNS);
			this.InvokeRepeating ("waitForBallToGround_Four", 0.4f, 0.1f);
			break;
		case 6:
			InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
			Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_6_RUNS);
			this.InvokeRepeating ("waitForBallToGround_Six", 0.1f, 0.1f);
			break;
		}
	}

	/// <summary>
	/// The shadow follows the ball's x and z but keeps its own height.
	/// </summary>
	void shadowUpdate ()
	{
		shadowPosition.x = this.transform.position.x;
		shadowPosition.y = ballShadow.position.y;
		shadowPosition.z = this.transform.position.z;
		ballShadow.position = shadowPosition;
		if (moveAccuracyBall) {
			// The accuracy marker tracks the shadow's z, clamped to ±29.46. The reset value -29.46
			// sits at one end of that range.
			Accuracy_Ball.position = new Vector3 (
				Accuracy_Ball.position.x, 
				Accuracy_Ball.position.y, 
				Mathf.Clamp (ballShadow.position.z, -29.46f, 29.46f)
			);
		}
	}


	/// <summary>
	/// Picks the non-null marker nearest to Accuracy_Ball and casts its index to SHOT_ACCURACY, so
	/// the array order must match the enum. Ties keep the earlier marker. If there are no usable
	/// markers, index stays -1 and the array read throws.
	/// </summary>
	public void setShotAccuracyType ()
	{
		float smallestDistance = Mathf.Infinity;
		int index = -1;

		for (int i = 0; i < shotAccuracyTypes.Length; i++) {
			if (shotAccuracyTypes [i] != null) {
				float distance = Vector3.Distance (shotAccuracyTypes [i].transform.position, Accuracy_Ball.position);
				if (distance < smallestDistance) {
					smallestDistance = distance;
					index = i;
				} 
			}
		}

		shotAccuracyType = (SHOT_ACCURACY)index;
		shotAccuracyLabel = shotAccuracyTypes [index].transform.name;
	}

	/// <summary>
	/// After 1.2 s, if no fielder has been activated and the ball is still live, the bowler is sent
	/// to chase it and AI running and the vampire power are cancelled. Otherwise it only records
	/// that fielding has begun.
	/// </summary>
	IEnumerator ActivateBowlerAsFielder ()
	{
		yield return new WaitForSeconds (1.2f);
		if (!Fielder.fieldingActivated && !isBallAtWicketKeeper && !BatsmanScript.SharedInstance.isBatsManOut && !isBallThrownAtWeeketKeeper && !ishitToStump) {
			Fielder.MoveBowlerTowardBall = true;
			isActivateBowlerAsFielder = true;
			StopCoroutine ("AIRunDelay");
			InGamecontroller.SharedInstance.AIRunDecision = false;
			InGamecontroller.SharedInstance.use_Power_VampireBatsMan = false;
		} else if (Fielder.fieldingActivated) {
			isActivateBowlerAsFielder = true;
		}
	}

	/// <summary>
	/// Restores the per-delivery flags and puts the hidden, kinematic ball back at the bowler's
	/// release point. It does not touch useTranslate, isHitToBoundaryLine or isInAccuracyZone.
	/// </summary>
	public void resetBallVariables ()
	{

        isActivateBowlerAsFielder = false;
		isFielderWaitingForBall = false;
		isBallInFielderHand = false;
		isBallThrownAtWeeketKeeper = false;
		isBallAtWicketKeeper = false;
		isBallGrounded = false;
		throwBallOnStump = false;
		isWideBall = false;
		ishitToStump = false;
		isHitToBat = false;
		isHitToBody = false;
		startPos = Vector3.zero;
		transform.GetComponent<Rigidbody> ().isKinematic = true;
		// The cursor marker is shown only while the player is bowling.
		BallCursor.GetChild (0).GetComponent<Renderer> ().enabled = (InGamecontroller.SharedInstance.isPlayerBatting ? false : true);
		this.speed = this.tempSpeed;
		Fielder.fieldingActivated = false;
		// Same value as the lower clamp in shadowUpdate.
		Accuracy_Ball.position = new Vector3 (Accuracy_Ball.position.x, Accuracy_Ball.position.y, -29.46f);
		shotAccuracyType = SHOT_ACCURACY.NONE;
		shotAccuracyLabel = string.Empty;
		batBodyConflict = false;
		runIndex = 1;
		// The ball is only repositioned when a bowler exists.
		if (BowlerScript.SharedInstance != null) {
			this.transform.position = BowlerScript.SharedInstance.BallReleasePosition.position;
		}
		setRendererOff ();

	}

	/// <summary>
	/// The ball and its shadow are always shown or hidden together.
	/// </summary>
	public void setRendererOff ()
	{

        this.transform.GetComponent<Renderer> ().enabled = false;
		ballShadow.GetComponent<Renderer> ().enabled = false;

	}

	public void setRendererON ()
	{

        this.transform.GetComponent<Renderer> ().enabled = true;
		ballShadow.GetComponent<Renderer> ().enabled = true;

	}

	void OnCollisionEnter (Collision collision)
    {

        // The first contact during translation means the ball has pitched. Switching to 0 makes
        // the next FixedUpdate apply the launch force, and that ball is counted as played.
        if (useTranslate == 1) {
			useTranslate = 0;
                BallCursor.GetChild(0).GetComponent<Renderer>().enabled = false;
					BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed++;

		}

		switch (collision.transform.tag) {
		case "Fielder_Body":
			break;
		case "Ground":
			isBallGrounded = true;
                ballPartical_object = null;

                if (GameManager.SharedInstance.isFunMode) {
				if (!BatsmanScript.SharedInstance.isBatsManOut && isHitToBody && !isHitToBoundaryLine) {
					InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
				}
			}
			break;
			
		// Only the first stump contact counts, and only if the ball is not with the keeper or on
		// its way there.
		case "Stumps":
			moveAccuracyBall = false;
			if (!isBallThrownAtWeeketKeeper && !ishitToStump && !isBallAtWicketKeeper) {
				throwBallOnStump = false;
				transform.GetComponent<Rigidbody> ().isKinematic = false;
				CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.STEADY);

				// The out flag is stored under the data-prefixed key for the normal group or one
				// named prefix, and otherwise under a fixed key.
				if (PlayerPrefs.GetInt ("GroupNormal") == 1 || InGamecontroller.SharedInstance.DataPrefix.Equals ("IPL")) {
					PlayerPrefs.SetInt (InGamecontroller.SharedInstance.DataPrefix + "isBatsManOutSET", 1);
				} else {
					PlayerPrefs.SetInt ("WisBatsManOutSET", 1);
				}

				// A forced-out umpire power always gives out. Otherwise the batsman is out unless
				// the bat-side power, a stumping, a free hit or a no-ball applies. A free hit
				// shows not out, and any other exception gives a no-ball signal.
				if (InGamecontroller.SharedInstance.use_Power_BallMadUmpire || (!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && WicketKeeper.SharedInstance._currentState != WicketKeeper.SharedInstance.stumping && !InGamecontroller.SharedInstance.isFreeHit && !BallIndicatorScript.SharedInstance.isNoBall)) {
					BatsmanScript.SharedInstance.isBatsManOut = true;
					BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Bowled out";
					BatsmanScript.SharedInstance.BatsmanObject.isOut = true;
					InGamecontroller.SharedInstance.WicketCount++;
					BowlerScript.SharedInstance.BowlerObject.Wickets++;

                    InGamecontroller.SharedInstance.THE_DESOLATOR_overWicketCount++;
                    InGamecontroller.SharedInstance.THE_WRECKING_BALL_overWicketCount++;

					InGamecontroller.SharedInstance.updateTournamentWicketCount ();
					InGamecontroller.SharedInstance.updateTotalWicketCount ();
					// Marks the current ball as a wicket, so WicketSequenceList must already hold
					// an entry for it.
					InGamecontroller.SharedInstance.WicketSequenceList [InGamecontroller.SharedInstance.WicketSequenceList.Count - 1] = 1;
					Umpire.SharedInstance.setUmpireDecisionAfter (UMPIRE_DECISION.OUT, 1.2f);
					// outStatus was just set to "Bowled out", so out commentary plays whenever fun
					// mode is off.
					if (!GameManager.SharedInstance.isFunMode && BatsmanScript.SharedInstance.BatsmanObject.outStatus != "Caught out") {
						MySound.playCommentary (UnityEngine.Random.Range(0, 100) < 50 ? SOUND_CLIP.COMMENTARY_OUT_ONE : SOUND_CLIP.COMMENTARY_OUT_TWO, this.transform);
					} else if (GameManager.SharedInstance.isFunMode) {
						PlayerPrefs.SetInt (InGamecontroller.SharedInstance.DataPrefix + "isBatsManOutSET", BatsmanScript.SharedInstance.isBatsManOut ? 1 : 0);
					}
					WicketKeeper.SharedInstance.setCurrentStateTo (WICKET_KEEPER_STATES.APPEAL);

				} else if (InGamecontroller.SharedInstance.isFreeHit) {
					Effects.SharedInstance.DisplayEffectAfter (EFFECTS.EFFECT_NOT_OUT, 1.2f);
					Umpire.SharedInstance.setUmpireDecisionAfter (UMPIRE_DECISION.NODDING, 1.2f);
				} else {
					Umpire.SharedInstance.setUmpireDecisionAfter (UMPIRE_DECISION.NO_BALL, 1.2f);
				}
				Fielder.fieldingActivated = false;
				ishitToStump = true;
				// A spin delivery picks animation 1 for draws 0–60, which is 61 of 100 values, and
				// animation 2 otherwise.
				if (BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER) {
					Stumps.SharedInstance.play (UnityEngine.Random.Range (0, 100) <= 60 ? STUMPS_ANIMATION.SPIN_BALL_1 : STUMPS_ANIMATION.SPIN_BALL_2);
				} else {
					Stumps.SharedInstance.play (STUMPS_ANIMATION.FAST_BALL_1);
				}
			}
			Fielder.MoveBowlerTowardBall = false;
			break;
			
		case "BatsMan":
			moveAccuracyBall = false;
			// A body contact counts only before any bat contact and outside a throw. It starts the
			// run delay unless a decision is already pending.
			if (!isBallThrownAtWeeketKeeper && !isHitToBat) {
				InGamecontroller.SharedInstance.takeRunDecision = true;
				if (InGamecontroller.SharedInstance.AIRunDecision == false) {
					StartCoroutine ("AIRunDelay");
				}
				// Vampire power: the ball is stopped and pushed back with power 75, or 65 on
				// ground index 0. An idle batsman sends it on a random yaw of 110–249 degrees,
				// read from a throwaway object's forward vector.
				if (InGamecontroller.SharedInstance.use_Power_VampireBatsMan) {
					float ball_velocity = this.GetComponent<Rigidbody> ().velocity.magnitude;
					setBallVelocitToZero ();
					shotPowerPercent = PlayerPrefs.GetInt (InGamecontroller.SharedInstance.DataPrefix + "GroundIndex") >= 1 ? 75 : 65;
					float velocity = (shotPowerPercent * bowlingSpeed);
					if (BatsmanScript.SharedInstance._currentState == BatsmanScript.SharedInstance.idle) {
						GameObject transformObj = new GameObject ();
						transformObj.transform.rotation = Quaternion.Euler (0, UnityEngine.Random.Range (110, 250), 0);
						this.transform.GetComponent<Rigidbody> ().AddForce (velocity * transformObj.transform.forward, ForceMode.Acceleration);
						Destroy (transformObj);
					} else {
						this.transform.GetComponent<Rigidbody> ().AddForce (velocity * BatsmanScript.SharedInstance.shotDirection, ForceMode.Acceleration);
					}

				}

				isHitToBody = true;
				this.transform.GetComponent<Rigidbody> ().isKinematic = false;
				BatsmanScript.SharedInstance.isEnableSwipeHandler = false;
				BatsmanScript.SharedInstance.isShotButtonVisible = false;
				WicketKeeper.SharedInstance.runFlag = true;

                StartCoroutine (ActivateBowlerAsFielder ());
            }

            break;

		}
	}

    /// <summary>
    /// The force magnitude is shotPowerPercent × bowlingSpeed as an acceleration. For example, 80 ×
    /// 30 = 2400, which on a 0.02 s fixed step changes velocity by 48 units per second along
    /// shotDirection.
    /// </summary>
    public void OnBatHit ()
	{
		float velocity = (shotPowerPercent * bowlingSpeed);

		if (isUsedBatPos) {
			transform.position = BatsmanScript.SharedInstance.pos.position;
		}
		this.transform.GetComponent<Rigidbody> ().AddForce (velocity * BatsmanScript.SharedInstance.shotDirection, ForceMode.Acceleration);
		setRendererON ();

		SetBatsmanSlowMotionShot ();
	}


	/// <summary>
	/// Outside fun mode, a lofted shot has a 20% chance (draws 0–19) of a slow-motion replay. It
	/// sets timeScale to 0, which halts physics until other code restores it.
	/// </summary>
	void SetBatsmanSlowMotionShot () {
		if (!GameManager.SharedInstance.isFunMode) {
			if (InGamecontroller.SharedInstance.isLaftShot) {
				int rand = UnityEngine.Random.Range (0, 100);
				if (rand < 20) {
					Batsman_Slow_Animation.batsManSlow.SetActive (true);
					BatsmanScript.SharedInstance.isShowSlowMotionShot = false;
					Time.timeScale = 0.0f;
				}
			}
		}
	}

	void OnTriggerEnter (Collider other)
	{

		// Once the batsman is out, no trigger has any effect.
		if (BatsmanScript.SharedInstance != null) {
			if (BatsmanScript.SharedInstance.isBatsManOut) {
				return;
			}
		}
		switch (other.tag) {
		case "Bat":
			// The bat counts only after the current batting clip's normalized time reaches
			// batOffLength, and only if the ball has not already struck the body.
			if (BatsmanScript.SharedInstance.animation_Child [InGamecontroller.SharedInstance.BatsmanAnimationClips [(int)BatsmanScript.SharedInstance.currentState].name].normalizedTime >= BatsmanScript.SharedInstance.batOffLength
				&& !isHitToBody) {
				moveAccuracyBall = false;
				isBallGrounded = false;
				// The incoming velocity is zeroed before the shot force is added, so the shot does
				// not depend on delivery speed. The first valid contact alone sets the shot.
				if (!isHitToBat && !ishitToStump) {
					setRendererOff ();
					float ball_velocity = this.GetComponent<Rigidbody> ().velocity.magnitude;
					setBallVelocitToZero ();

					if (GameManager.SharedInstance.isFunMode) {
						setShortPercentFoFunMode ();
					} else {
						setShortPercentForNormalMode ();
					}
					OnBatHit ();
					isHitToBat = true;
					isHitToBody = false;
				}

				// These steps run on every qualifying bat contact, not just the first.
				InGamecontroller.SharedInstance.takeRunDecision = true;
				if (InGamecontroller.SharedInstance.isLaftShot) {
					InGamecontroller.SharedInstance.Ball_Trail.SetActive (true);
				}

				CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
				WicketKeeper.SharedInstance.runFlag = true;
				StartCoroutine (ActivateBowlerAsFielder ());
			}
		

                break;
		case "Untagged":
			break;

		case "Ball_Cursor":
			break;

		case "AccuracyZone":
			isInAccuracyZone = true;
			if (!InGamecontroller.SharedInstance.isPlayerBatting) {
				if (useTranslate == 1) {
					BatsmanScript.SharedInstance.setopponentState ();
				}
			}
			break;
		case "Wk_Body":
			if (!isBallThrownAtWeeketKeeper) {
				// Scoops that have been hit pass the keeper's body. Every other ball is taken.
				if (!(isHitToBat && (BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP_RETURN))) {
					setBallAtWKeeper ();
				}
			}
			break;
		case "WK_catchPos":
			setBallAtWKeeper ();
			break;

		case "BackSide":
			if (GameManager.SharedInstance.isFunMode) {
				SharedInstance.StartCoroutine (SharedInstance.setInGameState (1.3f, INGAME_STATES.BOWLER_RETURN_BACK));
			}
			break;
		case "StadiumBoundary":
			InGamecontroller.SharedInstance.AIRunDecision = false;
            InGamecontroller.SharedInstance.stopCrowdSounds();
            if (!isHitToBoundaryLine && !ishitToStump && !BatsmanScript.SharedInstance.isBatsManOut) {

				// A ball that bounced before the rope scores four unless the bat-side umpire power
				// is on. The ball-side power forces a four. Anything else is a six.
				if ((!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && isBallGrounded) || InGamecontroller.SharedInstance.use_Power_BallMadUmpire) {

					Effects.SharedInstance.DisplayEffectAfter (EFFECTS.EFFECT_4_RUNS, 0.4f);

                    MySound.playCommentary (SOUND_CLIP.COMMENTARY_FOUR_ONE, this.transform, false);
                    this.InvokeRepeating ("waitForBallToGround_Four", 0.4f, 0.1f);

				} else {

						Effects.SharedInstance.DisplayEffectAfter (EFFECTS.EFFECT_6_RUNS, 0.2f);

                        MySound.playCommentary (SOUND_CLIP.COMMENTARY_SIX_ONE, this.transform, false);
                        if (InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN) {
						this.InvokeRepeating ("waitForBallToGround_Six", 0.1f, 0.1f);
                        }

				}
				if (GameManager.SharedInstance.isBackview && !GameManager.SharedInstance.isFunMode) {
					CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
				}
			}
			// Set whatever the outcome, so later boundary contacts and fun-mode scoring are
			// blocked.
			isHitToBoundaryLine = true;
			break;
		case "Fielder_DeadZone":
			Fielder.fieldingActivated = false;
			InGamecontroller.SharedInstance.AIRunDecision = false;
			break;
		case "WK_RightSide":
			if (isBallThrownAtWeeketKeeper) {
				WicketKeeper.SharedInstance.stumpRightSide = true;
			}
			break;
		case "WK_LeftSide":
			if (isBallThrownAtWeeketKeeper) {
				WicketKeeper.SharedInstance.stumpRightSide = false;
			}
			break;

		case "NearPointToBall":
			break;
		// For a right-hander, a wide needs x ≥ 1 and x at or beyond the batsman's x. For example,
		// with the batsman at 0.5, a ball at 1.2 is wide and one at 0.8 is not. Left-handers use
		// the mirrored test.
		case "Wide":
			if (BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.RH_BATSMAN) {
				if (transform.position.x >= 1f) {
					if (transform.position.x >= BatsmanScript.SharedInstance.transform.position.x) {
						if (!BallIndicatorScript.SharedInstance.isNoBall && !ishitToStump && !isHitToBat && !isHitToBody && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !isBallThrownAtWeeketKeeper && !isBallAtWicketKeeper) {
							isWideBall = true;
							this.transform.GetComponent<Rigidbody> ().isKinematic = false;
							WicketKeeper.SharedInstance.setWicketKeeperState ();
						}
					}
				}
			} else if (BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LH_BATSMAN) {
				if (transform.position.x <= -1f) {
					if (transform.position.x <= -BatsmanScript.SharedInstance.transform.position.x) {
						if (!BallIndicatorScript.SharedInstance.isNoBall && !ishitToStump && !isHitToBat && !isHitToBody && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !isBallThrownAtWeeketKeeper && !isBallAtWicketKeeper) {
							isWideBall = true;
							this.transform.GetComponent<Rigidbody> ().isKinematic = false;
							WicketKeeper.SharedInstance.setWicketKeeperState ();
						}
					}
				}
			}

			break;

		// Stops and hides the ball. A pending 2 is re-rolled to 2 or 3, because the maximum is
		// excluded.
		case "FunRun":
			setRendererOff ();
			setBallVelocitToZero ();
			if (runIndex == 2) {
				runIndex = UnityEngine.Random.Range (2, 4);
			}
			break;
		}
	}

	/// <summary>
	/// Polled every 0.1 s until the ball lands, then it signals the six (or a no-ball), stops the
	/// ball, respawns fielders and cancels itself.
	/// </summary>
	void waitForBallToGround_Six ()
	{
		if (isBallGrounded) {
			if (BallIndicatorScript.SharedInstance.isNoBall) {
				
				Umpire.SharedInstance.showSixDecision = true;
				Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL);
              
			} else {
				Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.SIX);
			}
			setBallVelocitToZero ();
			InGamecontroller.SharedInstance.spawnFielders ();
			this.CancelInvoke ("waitForBallToGround_Six");
		}
	}

	/// <summary>
	/// Unlike the six, this does not wait for grounding and resolves on its first call.
	/// </summary>
	void waitForBallToGround_Four ()
	{
      
		if (BallIndicatorScript.SharedInstance.isNoBall) {
            Umpire.SharedInstance.showFourDecision = true;
			Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL);
		} else {

			Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.FOUR);


        }
		setBallVelocitToZero ();
		InGamecontroller.SharedInstance.spawnFielders ();
		this.CancelInvoke ("waitForBallToGround_Four");
	}

	/// <summary>
	/// Clears the decision, then grants it 0.7 s later unless the keeper or a fielder has the ball.
	/// Started by name so StopCoroutine("AIRunDelay") can cancel it.
	/// </summary>
	IEnumerator AIRunDelay ()
	{
		InGamecontroller.SharedInstance.AIRunDecision = false;
		yield return new WaitForSeconds (0.7f);
		if (!isBallThrownAtWeeketKeeper && !isBallAtWicketKeeper && !BallScript.SharedInstance.isBallInFielderHand) {
			InGamecontroller.SharedInstance.AIRunDecision = true;
		}
	}

	void OnTriggerExit (Collider other)
	{
		switch (other.tag) {
		case "AccuracyZone":
			isInAccuracyZone = false;
			break;
		case "cameraDeadZone":
			if (isHitToBat) {
				if (!isBallAtWicketKeeper && !isBallThrownAtWeeketKeeper && !isBallInFielderHand) {
					CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
				}
			}
			break;
		case "CameraBoundary":
			if (Fielder.fieldingActivated && !GameManager.SharedInstance.isFunMode && !isBallInFielderHand && !this.isFielderWaitingForBall) {
				if (!isBallGrounded) {
					CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.SWITCH_TO_NEAREST_STADIUM_CAMERA);
				} else {
					CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
				}
			}

			break;
		case "Fielder_DeadZone":
			// Leaving the dead zone during READY_TO_PLAY, before the bowler has been made a
			// fielder, activates fielding. Outside fun mode and away from the keeper, it also
			// starts the camera follow and the run delay.
			if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY && !isActivateBowlerAsFielder) {
				if (!isBallAtWicketKeeper && !isBallThrownAtWeeketKeeper && !GameManager.SharedInstance.isFunMode) {
					if (!isHitToBat) {
						CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
					}
					if (InGamecontroller.SharedInstance.AIRunDecision == false) {
						StartCoroutine ("AIRunDelay");
					}
				}
				Fielder.fieldingActivated = true;
			}
			break;
		// Crossing the run lines raises the fun-mode run count to 2 and then 3.
		case "Run_1":
			runIndex = 2;
			break;
		case "Run_2":
			runIndex = 3;
			break;
		}
	}


	/// <summary>
	/// After the delay, the state changes only if play is still READY_TO_PLAY, the batsman is in
	/// the crease, no stumping is happening and no stump throw is pending. A no-ball shows a free
	/// hit and a no-ball signal instead.
	/// </summary>
	public IEnumerator setInGameState (float sec, INGAME_STATES state)
	{
		yield return new WaitForSeconds (sec);
		if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY 
			&& InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION 
			&& BatsmanScript.SharedInstance.insideCrease 
			&& WicketKeeper.SharedInstance._currentState != WicketKeeper.SharedInstance.stumping 
			&& !throwBallOnStump) {
			if (BallIndicatorScript.SharedInstance.isNoBall) {
				Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_FREE_HITS);
				Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL);
			} else {
				InGamecontroller.SharedInstance.setCurrentInGameStateTo (state);
			}
		}
	}


    public void setBallVelocitToZero ()
	{
		// Velocity is written only on a non-kinematic body.
		if(!this.transform.GetComponent<Rigidbody>().isKinematic)
			this.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
    }


	/// <summary>
	/// Moves along a straight lerp from startPos to the target, lifted by trajectoryHeight ×
	/// sin(π·t). For example, speed 1 lands in one second, and at t = 0.5 the ball sits the full
	/// trajectoryHeight above the midpoint. Because t is clamped, the ball rests on the target
	/// afterwards.
	/// </summary>
	public void LobTrajectory (Transform objectTrans, Transform target)
	{
		if (startPos == Vector3.zero) {
			startPos = objectTrans.position;
			lerpPos = 0f;
		}
		lerpPos = Mathf.Clamp (lerpPos + Time.deltaTime * speed, 0, 1);
		objectTrans.position = Vector3.Lerp (startPos, target.position, lerpPos); // lerp from A to B
		objectTrans.position = new Vector3 (objectTrans.position.x, 
			objectTrans.position.y + trajectoryHeight * Mathf.Sin (lerpPos * Mathf.PI),
			objectTrans.position.z);
	}

	/// <summary>
	/// Progress of the current lob, from 0 to 1.
	/// </summary>
	private float lerpPos = 0f;
	/// <summary>
	/// While this is set, FixedUpdate flies the ball to the keeper's gloves.
	/// </summary>
	public bool isBallThrownAtWeeketKeeper = false;


	public void setNearLobTrajectoryVariables (float Speed, float TrajectoryHeight)
	{
		// Slows the supplied rate by 0.2, so 1.2 gives speed 1.0 and a one-second lob. The next
		// reset restores the original speed.
		speed = Speed - 0.2f;
		trajectoryHeight = TrajectoryHeight;
	}
}
