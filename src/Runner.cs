using UnityEngine;

// The non-striker: stands at the bowler's end beside the pitch, backs up as the ball is bowled,
// and runs (or turns back) whenever the striker does, along the other side of the pitch.
public class Runner : MonoBehaviour
{
	private static Runner _instance = null;

	public static Runner SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Runner)) as Runner;
			}
			return _instance;
		}
	}

	private delegate void CurrentState();

	private BATSMAN_STATES currentState;
	private CurrentState _currentState;

	public float runMoveSpeed = 15.0f;
	public float runAnimationspeed = 1.0f;
	public float idleAnimationSpeed = 1.0f;
	public float cancelAnimationSpeed = 1.0f;
	private float animationSpeed;

	// the end he stands at or runs to: an index of InGamecontroller.RunPositons (0, 1 keeper's end; 2, 3 bowler's end)
	private int currentRunIndex;

	private Animation animation_Parent;

	void Awake()
	{
		_instance = null;
	}

	void OnDestroy()
	{
		_instance = null;
	}

	public void StartRunner()
	{
		spawnRunner();
		setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
	}

	// At the bowler's end, on the side of the pitch away from the bowler, facing the striker's end.
	public void spawnRunner()
	{
		currentRunIndex = InGamecontroller.SharedInstance.isLeftSideBowler ? 3 : 2;
		transform.position = InGamecontroller.SharedInstance.RunPositons[currentRunIndex].position;
		lookAtEnd(InGamecontroller.SharedInstance.RunPositons[otherEnd()]);
	}

	// Called by the striker each physics step.
	public void RunnerUpdate()
	{
		if(_currentState != null)
		{
			_currentState();
		}
	}

	public void setCurrentStateTo(BATSMAN_STATES state)
	{
		switch(state)
		{
		case BATSMAN_STATES.RUNNER_STAND:
			// he finishes his run before he stands
			if(_currentState == new CurrentState(running) && !isAtEnd())
			{
				return;
			}
			_currentState = new CurrentState(runnerStand);
			animationSpeed = idleAnimationSpeed;
			break;
		case BATSMAN_STATES.RUNNER_RUNUP:
			spawnRunner();
			_currentState = new CurrentState(runnerRunUp);
			animationSpeed = idleAnimationSpeed;
			break;
		case BATSMAN_STATES.RUN:
			currentRunIndex = otherEnd();
			lookAtEnd(InGamecontroller.SharedInstance.RunPositons[currentRunIndex]);
			_currentState = new CurrentState(running);
			animationSpeed = runAnimationspeed;
			break;
		case BATSMAN_STATES.CANCEL_RUN:
			// he turns back with the striker's next RUN
			_currentState = new CurrentState(cancelRun);
			animationSpeed = cancelAnimationSpeed;
			break;
		case BATSMAN_STATES.CREASE_BAT:
			_currentState = new CurrentState(running);
			animationSpeed = runAnimationspeed;
			break;
		}
		currentState = state;

		if(animation_Parent == null)
		{
			animation_Parent = GetComponent<Animation>();
		}
		AnimationClip clip = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState];
		if(animation_Parent[clip.name] == null)
		{
			animation_Parent.AddClip(clip, clip.name);
		}
		animation_Parent.Stop();
		animation_Parent[clip.name].speed = animationSpeed;
		animation_Parent.CrossFade(clip.name);
	}

	// the other end of his side of the pitch
	int otherEnd()
	{
		return InGamecontroller.SharedInstance.isLeftSideBowler ? 4 - currentRunIndex : 2 - currentRunIndex;
	}

	bool isAtEnd()
	{
		return Vector3.Distance(transform.position, InGamecontroller.SharedInstance.RunPositons[currentRunIndex].position) <= 0.1f;
	}

	void lookAtEnd(Transform end)
	{
		transform.LookAt(end);
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
	}

	void runnerStand()
	{
	}

	// backing up a few steps while the ball is bowled
	void runnerRunUp()
	{
		if(animation_Parent.isPlaying)
		{
			transform.position = Vector3.MoveTowards(transform.position, InGamecontroller.SharedInstance.RunPositons[otherEnd()].position, runMoveSpeed * 0.2f * Time.deltaTime);
		}
		else
		{
			setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
		}
	}

	void running()
	{
		transform.position = Vector3.MoveTowards(transform.position, InGamecontroller.SharedInstance.RunPositons[currentRunIndex].position, runMoveSpeed * Time.deltaTime);
		if(isAtEnd())
		{
			setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
		}
	}

	void cancelRun()
	{
	}
}
