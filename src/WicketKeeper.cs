using UnityEngine;

// The wicket keeper: gets ready for each ball, takes the ball (a delivery or a fielder's throw),
// runs out a batsman who is short of his crease when the throw comes in, and records a wide.
public class WicketKeeper : MonoBehaviour
{
	private static WicketKeeper _instance = null;

	public static WicketKeeper SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(WicketKeeper)) as WicketKeeper;
			}
			return _instance;
		}
	}

	public delegate void CurrentState();

	public CurrentState _currentState;
	private WICKET_KEEPER_STATES currentState;

	// one clip a state, indexed by WICKET_KEEPER_STATES
	public AnimationClip[] animationClip;

	public bool isPlayingDive;
	public bool runFlag;		// the ball has been played: the batsmen may run
	public bool stumpRightSide;	// the throw comes in on the keeper's right
	public Transform fielder;	// the fielder who throws the ball in

	private Animation animation_Parent;
	private Vector3 idlePosition;
	private Quaternion idleRotation;
	private bool isWideRecorded;

	void Awake()
	{
		_instance = null;
		idlePosition = transform.position;
		idleRotation = transform.rotation;
	}

	void OnDestroy()
	{
		_instance = null;
	}

	public void StartWicketKeeper()
	{
		transform.position = idlePosition;
		transform.rotation = idleRotation;
		isPlayingDive = false;
		runFlag = false;
		stumpRightSide = false;
		fielder = null;
		isWideRecorded = false;
		setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
	}

	void Update()
	{
		if(_currentState == null || GameStates.currentState != GAME_STATE.INGAME)
		{
			return;
		}
		_currentState();
	}

	public void setCurrentStateTo(WICKET_KEEPER_STATES state)
	{
		currentState = state;

		switch(currentState)
		{
		case WICKET_KEEPER_STATES.IDLE:
		case WICKET_KEEPER_STATES.GET_READY:
			_currentState = new CurrentState(getReady);
			break;
		case WICKET_KEEPER_STATES.CATCH_RIGHT:
		case WICKET_KEEPER_STATES.CATCH_LEFT:
			_currentState = new CurrentState(catchBall);
			break;
		case WICKET_KEEPER_STATES.DIVE_RIGHT:
		case WICKET_KEEPER_STATES.DIVE_LEFT:
			_currentState = new CurrentState(dive);
			isPlayingDive = true;
			break;
		case WICKET_KEEPER_STATES.STUMP_RIGHT:
		case WICKET_KEEPER_STATES.STUMP_LEFT:
			_currentState = new CurrentState(stumping);
			break;
		case WICKET_KEEPER_STATES.APPEAL:
			_currentState = new CurrentState(appeal);
			break;
		}

		if(animation_Parent == null)
		{
			animation_Parent = GetComponent<Animation>();
		}
		string clipName = animationClip[(int)currentState].name;
		if(animation_Parent[clipName] == null)
		{
			animation_Parent.AddClip(animationClip[(int)currentState], clipName);
		}
		animation_Parent.Stop();
		animation_Parent.CrossFade(clipName);
	}

	// The ball reaches the keeper (a delivery, or a fielder's throw), or a wide goes past the batsman.
	public void setWicketKeeperState()
	{
		if(BatsmanScript.SharedInstance.isBatsManOut)
		{
			return;
		}

		if(BallScript.SharedInstance.isWideBall && !isWideRecorded)
		{
			isWideRecorded = true;
			recordWide();
		}

		if(runFlag && !BatsmanScript.SharedInstance.insideCrease && !BallScript.SharedInstance.isHitToBoundaryLine)
		{
			runOut();
			return;
		}

		Vector3 relativePosition = transform.InverseTransformPoint(BallScript.SharedInstance.transform.position);
		if(Mathf.Abs(relativePosition.x) >= 2f)
		{
			setCurrentStateTo(relativePosition.x > 0 ? WICKET_KEEPER_STATES.DIVE_RIGHT : WICKET_KEEPER_STATES.DIVE_LEFT);
		}
		else
		{
			setCurrentStateTo(relativePosition.x > 0 ? WICKET_KEEPER_STATES.CATCH_RIGHT : WICKET_KEEPER_STATES.CATCH_LEFT);
		}
	}

	// A wide: one run and an extra, and the ball does not count in the over.
	void recordWide()
	{
		InGamecontroller.SharedInstance.BallsTypeList[InGamecontroller.SharedInstance.BallsTypeList.Count - 1] = BALL_TYPE.WIDE_BALL;
		BowlerScript.SharedInstance.BowlerObject.BowlerExtras++;
		InGamecontroller.SharedInstance.TotalGameExtras++;
		InGamecontroller.SharedInstance.CurrentMatchRuns++;
		InGamecontroller.SharedInstance.MatchPartnerShip++;

		Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_WIDE);
		Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.WIDE, 1.2f);
	}

	// The throw has come in and the batsman is short of his crease: the keeper breaks the wicket.
	void runOut()
	{
		setCurrentStateTo(stumpRightSide ? WICKET_KEEPER_STATES.STUMP_RIGHT : WICKET_KEEPER_STATES.STUMP_LEFT);
		if(stumpRightSide)
		{
			Stumps.SharedInstance.play((STUMPS_ANIMATION)Random.Range((int)STUMPS_ANIMATION.STUMPING_RIGHT_1, (int)STUMPS_ANIMATION.STUMPING_RIGHT_3 + 1));
		}
		else
		{
			Stumps.SharedInstance.play((STUMPS_ANIMATION)Random.Range((int)STUMPS_ANIMATION.STUMPING_LEFT_1, (int)STUMPS_ANIMATION.STUMPING_LEFT_3 + 1));
		}
		BatsmanScript.SharedInstance.isBatsManOut = true;
		BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Run out";
		BatsmanScript.SharedInstance.BatsmanObject.isOut = true;
		InGamecontroller.SharedInstance.WicketCount++;

		if(PlayerPrefs.GetInt("GroupNormal") == 1 || InGamecontroller.SharedInstance.DataPrefix.Equals("IPL"))
		{
			PlayerPrefs.SetInt(InGamecontroller.SharedInstance.DataPrefix + "isBatsManOutSET", 1);
		}
		else
		{
			PlayerPrefs.SetInt("WisBatsManOutSET", 1);
		}

		CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.WK_STUMPING_CAMERA);
		Effects.SharedInstance.DisplayEffectAfter(EFFECTS.EFFECT_RUN_OUT, 0.5f);
		MySound.playCommentary(SOUND_CLIP.COMMENTARY_RUN_OUT, transform);
		Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.OUT, 1.2f);
	}

	void getReady()
	{
		// turn to the fielder while his throw comes in
		if(fielder != null && BallScript.SharedInstance.isBallThrownAtWeeketKeeper && !BallScript.SharedInstance.isBallAtWicketKeeper)
		{
			transform.LookAt(fielder);
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		}
	}

	void catchBall()
	{
	}

	void dive()
	{
		if(!animation_Parent.isPlaying)
		{
			isPlayingDive = false;
			setCurrentStateTo(WICKET_KEEPER_STATES.GET_READY);
			// after a wide the umpire ends the ball
			if(!BallScript.SharedInstance.isWideBall)
			{
				BallScript.SharedInstance.StartCoroutine(BallScript.SharedInstance.setInGameState(0.5f, INGAME_STATES.BOWLER_RETURN_BACK));
			}
		}
	}

	public void stumping()
	{
	}

	void appeal()
	{
	}
}
