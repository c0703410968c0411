using UnityEngine;
using System.Collections;

// The umpire: signals the decision that closes each ball. A boundary adds its runs and counts,
// OUT sends the batsman off, and NODDING, NO_BALL and WIDE lead on to the next ball
// (a no-ball gives the batsman a free hit on the next one).
public class Umpire : MonoBehaviour
{
	private static Umpire _instance = null;

	public static Umpire SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Umpire)) as Umpire;
			}
			return _instance;
		}
	}

	private delegate void CurrentState();

	public UMPIRE_DECISION currentDecision;
	private CurrentState _currentState;

	// one clip a decision, indexed by UMPIRE_DECISION
	public AnimationClip[] animationClip;

	public bool stopCoroutine;
	public bool showFourDecision;	// the no-ball went for four
	public bool showSixDecision;	// the no-ball went for six
	public bool ShoulderNoBall;

	private Animation animation_Parent;

	void Awake()
	{
		_instance = null;
	}

	void OnDestroy()
	{
		_instance = null;
	}

	public void UmpireStart()
	{
		setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
	}

	void Update()
	{
		if(_currentState == null || GameStates.currentState != GAME_STATE.INGAME)
		{
			return;
		}
		_currentState();
	}

	public void setUmpireDecisionAfter(UMPIRE_DECISION decision, float sec)
	{
		stopCoroutine = false;
		StartCoroutine(setUmpireDecisionAfterDelay(decision, sec));
	}

	IEnumerator setUmpireDecisionAfterDelay(UMPIRE_DECISION decision, float sec)
	{
		yield return new WaitForSeconds(sec);
		if(!stopCoroutine)
		{
			setUmpireDecisionTo(decision);
		}
	}

	public void setUmpireDecisionTo(UMPIRE_DECISION decision)
	{
		currentDecision = decision;
		_currentState = null;

		switch(currentDecision)
		{
		case UMPIRE_DECISION.IDLE:
			break;
		case UMPIRE_DECISION.FOUR:
			addBoundaryRuns(4);
			MySound.playSound(SOUND_CLIP.UMPIRE_FOUR, transform, false);
			showDecision();
			break;
		case UMPIRE_DECISION.SIX:
			addBoundaryRuns(6);
			MySound.playSound(SOUND_CLIP.UMPIRE_SIX, transform, false);
			showDecision();
			break;
		case UMPIRE_DECISION.OUT:
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.UMPIRE_DECISION);
			MySound.playCommentary(SOUND_CLIP.COMMENTARY_UMPIRE_OUT, transform);
			_currentState = new CurrentState(outDecision);
			break;
		case UMPIRE_DECISION.NO_BALL:
			// the extra run was counted when the ball was bowled
			InGamecontroller.SharedInstance.isFreeHit = true;
			InGamecontroller.SharedInstance.isResetFreeHitFlag = false;
			BallIndicatorScript.SharedInstance.isNoBall = false;
			if(showFourDecision)
			{
				showFourDecision = false;
				addBoundaryRuns(4);
			}
			if(showSixDecision)
			{
				showSixDecision = false;
				addBoundaryRuns(6);
			}
			showDecision();
			break;
		case UMPIRE_DECISION.NODDING:
		case UMPIRE_DECISION.WIDE:
			showDecision();
			break;
		}

		if(animation_Parent == null)
		{
			animation_Parent = GetComponent<Animation>();
		}
		string clipName = animationClip[(int)currentDecision].name;
		if(animation_Parent[clipName] == null)
		{
			animation_Parent.AddClip(animationClip[(int)currentDecision], clipName);
		}
		animation_Parent.Stop();
		animation_Parent.CrossFade(clipName);
	}

	// The ball is over: the camera turns to the umpire's signal and then to the pitch for the next ball.
	void showDecision()
	{
		InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.UMPIRE_DECISION);
		CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION);
	}

	// A four or a six counts instead of the runs the batsmen ran, and they stay at their ends.
	void addBoundaryRuns(int runs)
	{
		InGamecontroller ingame = InGamecontroller.SharedInstance;
		BatsmanScript batsman = BatsmanScript.SharedInstance;

		int addedRuns = runs - batsman.RunningRuns;
		ingame.CurrentMatchRuns += addedRuns;
		ingame.MatchPartnerShip += addedRuns;
		batsman.BatsmanObject.BatsmanRuns += addedRuns;
		ingame.RunsSequenceList.Add(runs);
		batsman.isStrikeChanged = false;
		batsman.isLastBallRunComplete = false;

		if(runs == 4)
		{
			batsman.BatsmanObject.Fours++;
			ingame.FourSequenceList[ingame.FourSequenceList.Count - 1] = 1;
			ingame.fourHitCount_serialHitter++;
			ingame.fourHitCount_BoundaryBlaster++;
		}
		else
		{
			batsman.BatsmanObject.Sixes++;
			ingame.SixSequenceList[ingame.SixSequenceList.Count - 1] = 1;
			ingame.sixHitCount_POWER_HITTER++;
			ingame.sixHitCount_ThunderBlade++;
		}
	}

	// OUT: once the finger is up, the batsman goes off
	void outDecision()
	{
		if(!animation_Parent.isPlaying)
		{
			_currentState = null;
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_DISSAPOINTMENT_STATE);
		}
	}
}
