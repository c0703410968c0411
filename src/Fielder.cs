using System;
using UnityEngine;

public class Fielder : MonoBehaviour
{
    /// <summary>
    /// Signature of the per-state update methods; _currentState holds one of them and Update
    /// invokes it once a frame.
    /// </summary>
    public delegate void CurrentState() ;

    /// <summary>
    /// Enum value of the active state; its integer value also indexes
    /// InGamecontroller.FieldersAnimationClips when the clip is swapped.
    /// </summary>
    public FIELDER_STATES currentState;
    public CurrentState _currentState;
    /// <summary>
    /// Name of the clip currently added to the Animation component; setCurrentStateTo removes it
    /// before adding the next state's clip.
    /// </summary>
    string clipName;

    /// <summary>
    /// Fetched only in StartFielder, so setCurrentStateTo and every per-state method depend on
    /// StartFielder having run.
    /// </summary>
    private Animation animaton;
    /// <summary>
    /// Speed given to the state's clip when setCurrentStateTo starts it; each case sets it before
    /// the clip swap at the end of that method.
    /// </summary>
    public float animationSpeed;
    public float idleAnimationSpeed;
    public float moveAnimationspeed;
    public float throwAnimationSpeed;

    public float walkAnimationSpeed;
    public float walkMovespeed;
    public bool ballIsInView;
    /// <summary>
    /// When assigned, spawnFielder shows the Bowler object and deactivates this one, and idle,
    /// moveTowardsBall and OnTriggerEnter take their bowler branches.
    /// </summary>
    public Transform Bowler;

    /// <summary>
    /// Zero means no position has been recorded yet; StartFielder then records the current
    /// transform position instead of moving the fielder.
    /// </summary>
    public Vector3 IdlePosition = Vector3.zero;
    public CharacterController _characterController;

    /// <summary>
    /// Set once the ball's path lines up with the fielder in idle; it then stays true, so later
    /// frames keep starting the chase even if the angle widens, until a catch, a throw or the
    /// boundary clears it.
    /// </summary>
    public bool activate;
    /// <summary>
    /// Static, so every Fielder shares one value; spawnFielder clears it, a non-bowler only chases
    /// while it is set, and the bowler path only chases while it is clear.
    /// </summary>
    public static bool fieldingActivated = false;
    /// <summary>
    /// Static flag for the bowler path: idle starts a chase when it is set and Bowler is assigned,
    /// and the catch updates and every throw entry clear it.
    /// </summary>
    public static bool MoveBowlerTowardBall = false;

    public Transform Swipe;
    /// <summary>
    /// Intercept marker placed ahead of the ball along its path; spawnFielder detaches it from its
    /// parent so its world position does not move with the fielder.
    /// </summary>
    public Transform NearPointToBall;
    public Transform Ball;
    /// <summary>
    /// Run speed in units per second; entering MOVE_TOWARDS_BALL resets it to 60.
    /// </summary>
    public float RunSpeeed;
    public bool ballIsFront;

    public bool NearHighAccuracy = false;
    private float lerpPos;
    private bool waitforball;

    private bool isRunningBack;
    private bool isLookAtNearPoint = false;

    /// <summary>
    /// Ball model in the fielder's hand; its renderer is shown while the real ball is hidden during
    /// catches and throws, and its position is where the real ball is placed at release.
    /// </summary>
    public Transform DummyballPosition;
    /// <summary>
    /// Ball or shadow position when a catch or throw state began; together with dist, the distance
    /// from there to the hand ball, it gives the travel ratio that drives clip scrubbing.
    /// </summary>
    private Vector3 startPoint;
    private float dist;
    private int runIndex = 0;

    private float speed = 0.2f;
    public float trajectoryHeight = 10f;
    private Vector3 startPos = Vector3.zero;

    /// <summary>
    /// Ball position in the fielder's local space: x is sideways with positive to the right, y is
    /// height above the fielder, z is forward.
    /// </summary>
    public Vector3 relativePosition;
    /// <summary>
    /// Ball speed threshold: above it the fielder runs to an intercept point, at or below it the
    /// fielder runs straight at the ball or leaves the waiting state.
    /// </summary>
    public float ballMagnitude = 20f;

    /// <summary>
    /// True once the fielder holds the ball; it blocks new chases in idle and ends the scrub phase
    /// of catch and throw states.
    /// </summary>
    public bool ballPick = false;

    public bool followBall = false;


    /// <summary>
    /// Resets the fielder for a new ball: chooses the start position, respawns, marks the ball as
    /// not held, enters IDLE and enables the CharacterController.
    /// </summary>
    public void StartFielder()
    {
        if (Bowler != null)
        {
            // With a bowler, the fielder starts where the Bowler stands, overriding any recorded
            // IdlePosition.
            IdlePosition = Bowler.transform.position;
        }

        if (animaton == null)
        {
            animaton = this.gameObject.GetComponent<Animation>();
        }

        // The first call without a bowler records the scene position; later calls move the fielder
        // back to it.
        if (IdlePosition == Vector3.zero)
        {
            IdlePosition = transform.position;
        }

        else
        {
            transform.position = IdlePosition;
        }

        // spawnFielder moves the fielder, clears the shared flags and may deactivate this object;
        // IDLE is entered afterwards.
        spawnFielder();

        BallScript.SharedInstance.isBallInFielderHand = false;

        setCurrentStateTo(FIELDER_STATES.IDLE);
        ballPick = false;
        activate = false;
        ballIsFront = false;

        if (_characterController == null)
        {
            _characterController = transform.GetComponent<CharacterController>();
        }

        if (_characterController != null)
        {
            _characterController.enabled = true;
        }
    }

    void Update()
    {
        // States advance only while the game state is INGAME; at other times the fielder stays
        // frozen in its current state.
        if (this._currentState != null && GameStates.currentState == GAME_STATE.INGAME)
        {
            this._currentState();
        }
    }

    /// <summary>
    /// Switches state in three steps: binds the update method, applies per-state setup (speed,
    /// facing, flags on shared singletons, scrub start values), then swaps the animation clip.
    /// Calling it with the current state repeats that state's setup and restarts its clip.
    /// </summary>
    public void setCurrentStateTo(FIELDER_STATES state)
    {
        // Kept so the catch states can tell whether they follow CATCH_JUMP, in which case the hand
        // ball renderer is left as it was.
        FIELDER_STATES previousState = this.currentState;
        this.currentState = state;

        switch (this.currentState)
        {

            case FIELDER_STATES.IDLE:
                this._currentState = new CurrentState(idle);
                this.animationSpeed = this.idleAnimationSpeed;
                DummyballPosition.GetComponent<Renderer>().enabled = false;
                followBall = false;
                break;

            case FIELDER_STATES.MOVE_TOWARDS_BALL:
                transform.LookAt(this.Ball);
                // LookAt can tilt the body toward a ball in the air; zeroing the x rotation keeps
                // the fielder upright and turns it only around the vertical axis.
                this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
                this._currentState = new CurrentState(moveTowardsBall);
                this.animationSpeed = 1.8f;
                ballIsInView = true;
                RunSpeeed = 60;
                isRunningBack = false;
                isLookAtNearPoint = false;
                // Cleared here and set again in WAIT_FOR_BALL_TO_COME_CLOSE, so the flag flips as
                // the fielder alternates between running and waiting.
                BallScript.SharedInstance.isFielderWaitingForBall = false;
                break;

            case FIELDER_STATES.WALK:
                this._currentState = new CurrentState(walk);
                this.animationSpeed = this.walkAnimationSpeed;
                break;

            case FIELDER_STATES.CATCH_MID:
                this._currentState = new CurrentState(catchedMid);
                this.animationSpeed = 0.5f;
                if (previousState != FIELDER_STATES.CATCH_JUMP)
                {
                    DummyballPosition.GetComponent<Renderer>().enabled = true;
                }

                transform.LookAt(BatsmanScript.SharedInstance.transform);
                // A catch ends the chase and AI run decisions, and marks the ball as held so idle
                // and OnTriggerEnter stop starting new reactions to it.
                this.activate = false;
                InGamecontroller.SharedInstance.AIRunDecision = false;
                BallScript.SharedInstance.isBallInFielderHand = true;
                ballPick = true;
                // The caught sound plays only when commentraryCount is 1 with
                // use_Power_BatMadUmpire off, no no-ball and no free hit, or whenever
                // use_Power_BallMadUmpire is set.
                if ((GameManager.SharedInstance.commentraryCount == 1 && !InGamecontroller.SharedInstance.use_Power_BatMadUmpire && !BallIndicatorScript.SharedInstance.isNoBall && !InGamecontroller.SharedInstance.isFreeHit)
                    || InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
                {
                    Instantiate(Resources.Load("Prefabs/caughtsound"));
                }
                // Scrub start: dist is the gap from the ball to the hand ball at this moment, and
                // catchedMid compares the shadow's travel against it.
                startPoint = BallScript.SharedInstance.transform.position;
                dist = Vector3.Distance(this.DummyballPosition.position, startPoint);
                break;

            case FIELDER_STATES.CATCH_BOWLER:
                this._currentState = new CurrentState(catchedBowler);
                this.animationSpeed = 0.5f;

                if (previousState != FIELDER_STATES.CATCH_JUMP)
                {
                    DummyballPosition.GetComponent<Renderer>().enabled = true;
                }

                transform.LookAt(BatsmanScript.SharedInstance.transform);
                this.activate = false;
                InGamecontroller.SharedInstance.AIRunDecision = false;
                BallScript.SharedInstance.isBallInFielderHand = true;
                ballPick = true;

                if ((GameManager.SharedInstance.commentraryCount == 1 && !InGamecontroller.SharedInstance.use_Power_BatMadUmpire && !BallIndicatorScript.SharedInstance.isNoBall
                    && !InGamecontroller.SharedInstance.isFreeHit) || InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
                {
                    Instantiate(Resources.Load("Prefabs/caughtsound"));
                }

                startPoint = BallScript.SharedInstance.transform.position;
                dist = Vector3.Distance(this.DummyballPosition.position, startPoint);
                break;

            case FIELDER_STATES.APPEAL:
                this._currentState = new CurrentState(appeal);
                this.animationSpeed = 1f;
                transform.LookAt(Umpire.SharedInstance.transform);
                // Polls every 0.1 seconds from the start of the appeal, so the effect appears once
                // the clip passes a fixed point; EffectDelayWait cancels itself.
                InvokeRepeating("EffectDelayWait", 0.0f, 0.1f);
                break;

            case FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER:
                this.animationSpeed = 1f;
                this._currentState = new CurrentState(PickAndThrowBallTowardsWicketKeeper);
                // All three throw states register this fielder with the keeper and mark the ball
                // as held; the scrub start is the ball shadow, because the throw methods measure
                // travel from the shadow.
                WicketKeeper.SharedInstance.fielder = this.transform;
                activate = false;
                startPoint = BallScript.SharedInstance.ballShadow.position;
                dist = Vector3.Distance(this.DummyballPosition.position, startPoint);
                BallScript.SharedInstance.isBallInFielderHand = true;
                MoveBowlerTowardBall = false;
                transform.LookAt(WicketKeeper.SharedInstance.transform);
                break;

            case FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR:
                this.animationSpeed = 1f;
                this._currentState = new CurrentState(PickAndThrowBallTowardsWicketKeeperNear);
                WicketKeeper.SharedInstance.fielder = this.transform;
                activate = false;
                startPoint = BallScript.SharedInstance.ballShadow.position;
                dist = Vector3.Distance(this.DummyballPosition.position, startPoint);
                BallScript.SharedInstance.isBallInFielderHand = true;
                MoveBowlerTowardBall = false;
                transform.LookAt(WicketKeeper.SharedInstance.transform);
                break;

            case FIELDER_STATES.UNDER_ARM_THROW:
                this.animationSpeed = 1f;
                this._currentState = new CurrentState(underArmThrow);
                WicketKeeper.SharedInstance.fielder = this.transform;
                activate = false;
                startPoint = BallScript.SharedInstance.ballShadow.position;
                dist = Vector3.Distance(this.DummyballPosition.position, startPoint);
                BallScript.SharedInstance.isBallInFielderHand = true;
                MoveBowlerTowardBall = false;
                transform.LookAt(WicketKeeper.SharedInstance.transform);
                break;

            case FIELDER_STATES.DIVE_LEFT:
            case FIELDER_STATES.DIVE_RIGHT:
                this._currentState = new CurrentState(Dive);
                this.animationSpeed = 1f;
                break;

            case FIELDER_STATES.WAIT_FOR_BALL_TO_COME_CLOSE:
                this._currentState = new CurrentState(waitForBallToComeclose);
                // Set while waiting; entering MOVE_TOWARDS_BALL clears it again.
                BallScript.SharedInstance.isFielderWaitingForBall = true;
                break;
        }

        // During the toss screens the state and speed change without touching the animation.
        if(InGamecontroller.SharedInstance!=null  && 
            (InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN &&
            InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_RESULT))
        {
            // Only one state clip is kept on the component: the previous one is removed before the
            // new one is added.
            if (animaton[clipName] != null)
            {
                animaton.RemoveClip(clipName);
            }

            // The enum's integer value picks the clip, so the array order must match
            // FIELDER_STATES; DIVE_LEFT and DIVE_RIGHT get separate clips even though they share
            // the Dive update.
            clipName = InGamecontroller.SharedInstance.FieldersAnimationClips[(int)currentState].name;

            if (animaton[clipName] == null)
            {
                animaton.AddClip(InGamecontroller.SharedInstance.FieldersAnimationClips[(int)currentState], clipName);
            }
            // Stop halts all clips, then the new clip gets this state's speed and is cross-faded
            // in.
            animaton.Stop();
            animaton[clipName].speed = this.animationSpeed;
            animaton.CrossFade(clipName);
        }
    }

    /// <summary>
    /// Puts the fielder back on IdlePosition and clears the chase, pick and shared static flags for
    /// a fresh ball; with a bowler assigned it hands visibility to the Bowler object. Facing is
    /// flattened toward the batsman.
    /// </summary>
    void spawnFielder()
    {
        transform.position = IdlePosition;

        ballPick = false;
        ballIsInView = false;
        activate = false;
        fieldingActivated = false;

        followBall = false;

        // Detached so the intercept marker moves in world space independently of the fielder.
        NearPointToBall.parent = null;
        NearPointToBall.position = transform.position;
        MoveBowlerTowardBall = false;

        NearHighAccuracy = false;

        if (Bowler != null)
        {
            Bowler.gameObject.SetActive(true);
            // An inactive GameObject gets no Update calls, so this fielder stays still until it is
            // re-enabled.
            transform.gameObject.SetActive(false);
        }

        DummyballPosition.GetComponent<Renderer>().enabled = false;
        transform.LookAt(BatsmanScript.SharedInstance.transform);
        this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
    }

    /// <summary>
    /// Each idle frame keeps the fielder facing the batsman until fielding is activated, and the
    /// ball after that; outside fun mode it also decides whether to start a chase.
    /// </summary>
    private void idle()
    {
        if (GameManager.SharedInstance.isFunMode)
        {
            if (!fieldingActivated)
            {
                transform.LookAt(BatsmanScript.SharedInstance.transform);
                this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
            }
        }

        else
        {
            if (!fieldingActivated)
            {
                transform.LookAt(BatsmanScript.SharedInstance.transform);
                this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
            }

            else
            {
                transform.LookAt(Ball.transform);
                this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
            }


            // Recomputed every idle frame; other states and OnTriggerEnter read the last value
            // left here.
            relativePosition = transform.InverseTransformPoint(Ball.transform.position);

            // A non-bowler chases only while the ball is at most 30 units above it and no one
            // holds it. Example: a ball 40 units up never starts a chase from idle.
            if (fieldingActivated && !ballPick && Bowler == null && relativePosition.y <= 30)
            {
                // Flattened vector from the ball to Swipe, compared with the fielder's forward
                // direction; the chase starts when the angle is under 22 degrees, or at once if
                // activate is already set.
                Vector3 ballToSwipe = new Vector3(Swipe.position.x, 0, Swipe.position.z) - new Vector3(Ball.position.x, 0, Ball.position.z);

                if (!BallScript.SharedInstance.isBallInFielderHand && !BallScript.SharedInstance.isBallThrownAtWeeketKeeper)
                {
                    if (Vector3.Angle(ballToSwipe, transform.forward) < 22 || activate)
                    {
                        activate = true;
                        setFielderDifficultyModeAccuracy();
                        setCurrentStateTo(FIELDER_STATES.MOVE_TOWARDS_BALL);
                    }
                }
            }

            else if (MoveBowlerTowardBall && Bowler != null)
            {
                // Bowler path: the static flag alone starts the chase, with followBall set.
                followBall = true;
                setCurrentStateTo(FIELDER_STATES.MOVE_TOWARDS_BALL);
            }
        }

    }

    /// <summary>
    /// Fixes the chase mode for a non-bowler: NearHighAccuracy on, followBall off.
    /// </summary>
    private void setFielderDifficultyModeAccuracy()
    {
        NearHighAccuracy = true;
        followBall = !NearHighAccuracy;
    }

    /// <summary>
    /// Plays the mid-field catch. While the ball is not yet taken and the clip is at or before
    /// 0.68, the clip time follows the shadow's progress; after that the real ball is frozen and
    /// hidden, and the end of the clip leads to APPEAL.
    /// </summary>
    private void catchedMid()
    {
        MoveBowlerTowardBall = false;

        if (ballPick == false && animaton[clipName].normalizedTime <= 0.680f)
        {
            float ballTravel = Vector3.Distance(BallScript.SharedInstance.ballShadow.position, startPoint);
            // Worked example: dist 10 and shadow travel 5 give ratio 0.5 and target time 0.34; the
            // target reaches 0.68 as travel reaches dist.
            var travelRatio = ballTravel / dist;
            var targetTime = travelRatio * 0.680f;

            // With the current time as the minimum, Clamp returns the larger of the target and the
            // current time, so the clip never moves backward if the ratio dips.
            animaton[clipName].normalizedTime = Mathf.Clamp(targetTime, animaton[clipName].normalizedTime, targetTime);
        }
        else
        {
            // Past the catch point the clip plays at 1.1 and the real ball is made kinematic with
            // zero velocity and its renderer off.
            animaton[clipName].speed = 1.1f;
            ballPick = true;
            BallScript.SharedInstance.setRendererOff();
            BallScript.SharedInstance.setBallVelocitToZero();
            BallScript.SharedInstance.transform.GetComponent<Rigidbody>().isKinematic = true;
        }

        if (!animaton.IsPlaying(clipName))
        {
            setCurrentStateTo(FIELDER_STATES.APPEAL);
        }
    }

    /// <summary>
    /// Same scrubbing as catchedMid with the catch point at 0.145 of the clip; after the catch
    /// point it also places the real ball on the hand ball every frame, so the ball follows the
    /// hand for the rest of the clip.
    /// </summary>
    private void catchedBowler()
    {
        MoveBowlerTowardBall = false;

        if (ballPick == false && animaton[clipName].normalizedTime <= 0.145f)
        {
            float ballTravel = Vector3.Distance(BallScript.SharedInstance.ballShadow.position, startPoint);
            var travelRatio = ballTravel / dist;
            var targetTime = travelRatio * 0.145f;

            animaton[clipName].normalizedTime = Mathf.Clamp(targetTime, animaton[clipName].normalizedTime, targetTime);
        }
        else
        {
            animaton[clipName].speed = 1.1f;
            ballPick = true;
            BallScript.SharedInstance.setRendererOff();
            BallScript.SharedInstance.setBallVelocitToZero();
            BallScript.SharedInstance.transform.GetComponent<Rigidbody>().isKinematic = true;

            Ball.position = DummyballPosition.position;
        }

        if (!animaton.IsPlaying(clipName))
        {
            setCurrentStateTo(FIELDER_STATES.APPEAL);
        }
    }
    /// <summary>
    /// Waits until no clip is playing, returns to IDLE, then has the umpire rule on the catch.
    /// </summary>
    private void appeal()
    {
        if (!animaton.isPlaying)
        {
            setCurrentStateTo(FIELDER_STATES.IDLE);

            // Not out when the ball missed the bat or it is a free hit with
            // use_Power_BallMadUmpire off, or whenever use_Power_BatMadUmpire is set. Otherwise
            // out unless it is a no-ball, with use_Power_BallMadUmpire forcing out; the remaining
            // case is a no-ball.
            if (((!BallScript.SharedInstance.isHitToBat || InGamecontroller.SharedInstance.isFreeHit) && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
                || InGamecontroller.SharedInstance.use_Power_BatMadUmpire)
            {
                Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NODDING);
            }
            else if (!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && !BallIndicatorScript.SharedInstance.isNoBall 
                || InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
            {
                BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Caught out";
                BatsmanScript.SharedInstance.BatsmanObject.isOut = true;
                InGamecontroller.SharedInstance.WicketCount += 1;
                BowlerScript.SharedInstance.BowlerObject.Wickets += 1;

                // Substract running runs as well..
                InGamecontroller.SharedInstance.CurrentMatchRuns -= BatsmanScript.SharedInstance.RunningRuns;
                // Runs completed while running are taken back off the match total, the partnership
                // and the batsman's score.
                InGamecontroller.SharedInstance.MatchPartnerShip -= BatsmanScript.SharedInstance.RunningRuns;
                BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns -= BatsmanScript.SharedInstance.RunningRuns;

                BatsmanScript.SharedInstance.isBatsManOut = true;

                // The out flag goes under a key built from DataPrefix for the normal group or one
                // specific prefix, and under a fixed key otherwise.
                if (PlayerPrefs.GetInt("GroupNormal") == 1 || InGamecontroller.SharedInstance.DataPrefix.Equals("IPL"))
                {
                    PlayerPrefs.SetInt(InGamecontroller.SharedInstance.DataPrefix + "isBatsManOutSET", 1);
                }

                else
                {
                    PlayerPrefs.SetInt("WisBatsManOutSET", 1);
                }

                Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.OUT);
            }
            else
            {
                Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
            }
        }
    }

    /// <summary>
    /// Runs every 0.1 seconds from APPEAL; once the clip passes 0.319 it shows the effect for the
    /// same three-way ruling that appeal later gives, then cancels itself. Its conditions must stay
    /// in step with appeal's so the effect matches the umpire.
    /// </summary>
    private void EffectDelayWait()
    {
        if (animaton[clipName].normalizedTime >= 0.319f)
        {

            if (((!BallScript.SharedInstance.isHitToBat || InGamecontroller.SharedInstance.isFreeHit) && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
                || InGamecontroller.SharedInstance.use_Power_BatMadUmpire)
            {
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_NOT_OUT);
            }
            else if (!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && !BallIndicatorScript.SharedInstance.isNoBall || InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
            {
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_OUT);
            }
            else
            {
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
            }

            CancelInvoke("EffectDelayWait");
        }
    }

    /// <summary>
    /// Walks on the ground plane toward the ball's flattened position at walkMovespeed units per
    /// second, facing it every frame.
    /// </summary>
    private void walk()
    {
        transform.LookAt(this.Ball);
        this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(Ball.position.x, 0, Ball.position.z), walkMovespeed * Time.deltaTime);
    }

    /// <summary>
    /// Runs the chase each frame; once the ball is held or picked, or the chase conditions lapse,
    /// it drops to IDLE.
    /// </summary>
    void moveTowardsBall()
    {
        if (!BallScript.SharedInstance.isBallInFielderHand && !ballPick)
        {
            // Two ways to keep chasing: a non-bowler with activate and fieldingActivated set and
            // the bowler flag off, or the bowler path with MoveBowlerTowardBall set, Bowler
            // assigned and fieldingActivated clear.
            if ((!MoveBowlerTowardBall && Bowler == null && activate && fieldingActivated) || (MoveBowlerTowardBall && Bowler != null && !fieldingActivated))
            {
                // Only a non-bowler facing a ball faster than ballMagnitude runs to an intercept
                // point; the bowler, or any fielder after a slow ball, runs straight at the ball.
                if (Bowler == null && (Ball.GetComponent<Rigidbody>().velocity.magnitude > ballMagnitude))
                {
                    Vector3 ballDirection = new Vector3(Ball.position.x, 0, Ball.position.z) - new Vector3(Swipe.position.x, 0, Swipe.position.z);
                    ballDirection.Normalize();
                    relativePosition = transform.InverseTransformPoint(Ball.transform.position);

                    isRunningBack = false;

                    transform.LookAt(this.Ball);
                    this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
                    // The intercept point lies ahead of the ball along its flattened direction
                    // from Swipe, as far ahead as the fielder is from the ball. Example: Swipe at
                    // the origin, ball at (10,0,0) and fielder at (10,0,5) give direction (1,0,0),
                    // distance 5 and point (15,0,0).
                    NearPointToBall.position = new Vector3(Ball.position.x, 0, Ball.position.z) + ballDirection * Vector3.Distance(new Vector3(Ball.position.x, 0, Ball.position.z) * (isRunningBack ? 2 : 1), transform.position);
                    // Moves along the ground plane at RunSpeeed, which is 60 units per second from
                    // entry.
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(NearPointToBall.position.x, 0, NearPointToBall.position.z), RunSpeeed * Time.deltaTime);

                    // Waiting starts only when the ball is at most 9 units above the fielder and
                    // the fielder is within 0.1 units of the point or of the ball.
                    if (relativePosition.y <= 9)
                    {
                        if (Vector3.Distance(transform.position, NearPointToBall.position) <= 0.1f || Vector3.Distance(transform.position, Ball.transform.position) <= 0.1f)
                        {
                            setCurrentStateTo(FIELDER_STATES.WAIT_FOR_BALL_TO_COME_CLOSE);
                        }
                    }
                }

                else
                {
                    transform.LookAt(this.Ball);
                    this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
                    transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(Ball.position.x, 0, Ball.position.z), RunSpeeed * Time.deltaTime);
                }
            }

            else
            {
                setCurrentStateTo(FIELDER_STATES.IDLE);
            }
        }

        else
        {
            setCurrentStateTo(FIELDER_STATES.IDLE);
        }
    }

    /// <summary>
    /// Holds position on the ball's line and decides what happens as the ball arrives: back to the
    /// chase, a throw for a grounded ball, or a catch for one in the air.
    /// </summary>
    void waitForBallToComeclose()
    {
        // Position check..

        Vector3 ballDirection = new Vector3(Ball.position.x, 0, Ball.position.z) - new Vector3(Swipe.position.x, 0, Swipe.position.z);
        ballDirection.Normalize();

        relativePosition = transform.InverseTransformPoint(Ball.transform.position);

        // Same intercept formula as moveTowardsBall, recomputed each frame so drift can be
        // measured.
        NearPointToBall.position = new Vector3(Ball.position.x, 0, Ball.position.z) + ballDirection * Vector3.Distance(new Vector3(Ball.position.x, 0, Ball.position.z), transform.position);

        // Returns to the chase if the point has drifted 3.5 units or more, the ball has slowed to
        // ballMagnitude or below, or it hit the body.
        if (Vector3.Distance(transform.position, NearPointToBall.position) >= 3.5f || (Ball.GetComponent<Rigidbody>().velocity.magnitude <= ballMagnitude) || BallScript.SharedInstance.isHitToBody) 
        {
            setCurrentStateTo(FIELDER_STATES.MOVE_TOWARDS_BALL);
        }

        else if (BallScript.SharedInstance.isBallGrounded && !isRunningBack && Vector3.Distance(transform.position, Ball.transform.position) <= 30f)
        {
            // The throw type follows distance to the keeper: 170 or more gives UNDER_ARM_THROW,
            // 160 up to 170 the far pick-and-throw, under 160 the near one. Example: 165 units
            // sets lob values 1.3 and 15.
            if (Vector3.Distance(transform.position, WicketKeeper.SharedInstance.transform.position) >= 170)
            {
                setCurrentStateTo(FIELDER_STATES.UNDER_ARM_THROW);
            }

            else if (Vector3.Distance(transform.position, WicketKeeper.SharedInstance.transform.position) >= 160)
            {
                BallScript.SharedInstance.setNearLobTrajectoryVariables(1.3f, 15f);
                setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER);
            }

            else
            {
                BallScript.SharedInstance.setNearLobTrajectoryVariables(1.8f, 3);
                setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR);
            }
        }

        else if (Vector3.Distance(transform.position, Ball.transform.position) <= 10.5f)
        {
            // An airborne ball within 10.5 units leads to CATCH_BOWLER whatever its height.
            if(relativePosition.y >=5 && relativePosition.y <=10)
            {
                setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
            }
            else
            {
                setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
            }
        }
    }

    /// <summary>
    /// Pick-up and throw to the keeper: scrubs the clip up to 0.375 by shadow travel while shifting
    /// the fielder, shows the hand ball from 0.376 to 0.613, releases the real ball once at 0.613
    /// and returns to IDLE when the clip ends.
    /// </summary>
    private void PickAndThrowBallTowardsWicketKeeper()
    {
        if (ballPick == false && animaton[clipName].normalizedTime <= 0.375f)
        {
            float ballTravel = Vector3.Distance(BallScript.SharedInstance.ballShadow.position, startPoint);
            var travelRatio = ballTravel / dist;
            var targetTime = travelRatio * 0.376f;

            animaton[clipName].normalizedTime = Mathf.Clamp(targetTime, animaton[clipName].normalizedTime, targetTime);

            relativePosition = transform.InverseTransformPoint(BallScript.SharedInstance.transform.position);

            // Shifts localPosition along z by the ball's local x offset, easing a fraction of
            // twice the frame time toward it each frame.
            transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z -relativePosition.x), Time.deltaTime * 2.0f);

        }

        else
        {
            // After the pick point the clip runs at normal speed, and ballPick stops any further
            // scrubbing.
            animaton[clipName].speed = 1f;
            ballPick = true;
        }

        // isBallThrownAtWeeketKeeper makes the release happen only once: the real ball appears at
        // the hand ball, gets lob values 1.0 and 11, set again after the values chosen before
        // entry, and the camera follows it.
        if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && animaton[clipName].normalizedTime >= 0.613f)
        {
            DummyballPosition.GetComponent<Renderer>().enabled = false;
            Ball.position = DummyballPosition.position;
            BallScript.SharedInstance.isBallThrownAtWeeketKeeper = true;
            WicketKeeper.SharedInstance.fielder = this.transform;
            BallScript.SharedInstance.setRendererON();

            BallScript.SharedInstance.setNearLobTrajectoryVariables(1.0f, 11);
            CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
        }
        else if (animaton[clipName].normalizedTime >= 0.376f && animaton[clipName].normalizedTime <= 0.613f)
        {
            // Between pick and release the ball exists only as the hand ball; the real one is kept
            // stopped and hidden.
            DummyballPosition.GetComponent<Renderer>().enabled = true;
            BallScript.SharedInstance.setBallVelocitToZero();
            BallScript.SharedInstance.setRendererOff();
        }
        else
        {
            DummyballPosition.GetComponent<Renderer>().enabled = false;
        }

        if (!animaton.IsPlaying(clipName))
        {
            setCurrentStateTo(FIELDER_STATES.IDLE);
        }

    }

    /// <summary>
    /// Near-keeper version of the same sequence: pick at 0.425, release at 0.644 with lob values
    /// 1.4 and 5, and playback at 0.8 after the pick.
    /// </summary>
    private void PickAndThrowBallTowardsWicketKeeperNear()
    {
        if (ballPick == false && animaton[clipName].normalizedTime <= 0.425f)
        {
            float ballTravel = Vector3.Distance(BallScript.SharedInstance.ballShadow.position, startPoint);
            var travelRatio = ballTravel / dist;
            var targetTime = travelRatio * 0.426f;

            animaton[clipName].normalizedTime = Mathf.Clamp(targetTime, animaton[clipName].normalizedTime, targetTime);

            // Sample applies the scrubbed time to the pose in this frame instead of waiting for
            // the next animation update.
            animaton.Sample();

            relativePosition = transform.InverseTransformPoint(BallScript.SharedInstance.transform.position);

            transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - relativePosition.x), Time.deltaTime * 2.0f);
        }

        else
        {
            animaton[clipName].speed = 0.8f;
            ballPick = true;
        }

        if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && animaton[clipName].normalizedTime >= 0.644f)
        {
            DummyballPosition.GetComponent<Renderer>().enabled = false;
            Ball.position = DummyballPosition.position;
            BallScript.SharedInstance.isBallThrownAtWeeketKeeper = true;
            WicketKeeper.SharedInstance.fielder = this.transform;
            BallScript.SharedInstance.setRendererON();

            BallScript.SharedInstance.setNearLobTrajectoryVariables(1.4f, 5);
            CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
        }
        else if (animaton[clipName].normalizedTime >= 0.426f && animaton[clipName].normalizedTime <= 0.644f)
        {
            DummyballPosition.GetComponent<Renderer>().enabled = true;
            BallScript.SharedInstance.setBallVelocitToZero();
            BallScript.SharedInstance.setRendererOff();
        }
        else
        {
            DummyballPosition.GetComponent<Renderer>().enabled = false;
        }

        if (!animaton.IsPlaying(clipName))
        {
            setCurrentStateTo(FIELDER_STATES.IDLE);
        }

    }

    /// <summary>
    /// Under-arm version, chosen at 170 units or more from the keeper: pick at 0.344, release at
    /// 0.554 with lob values 1 and 15, normal speed after the pick.
    /// </summary>
    private void underArmThrow()
    {
        if (ballPick == false && animaton[clipName].normalizedTime <= 0.344f)
        {
            float ballTravel = Vector3.Distance(BallScript.SharedInstance.ballShadow.position, startPoint);
            var travelRatio = ballTravel / dist;
            var targetTime = travelRatio * 0.345f;

            animaton[clipName].normalizedTime = Mathf.Clamp(targetTime, animaton[clipName].normalizedTime, targetTime);
            animaton.Sample();
            relativePosition = transform.InverseTransformPoint(BallScript.SharedInstance.transform.position);

            transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - relativePosition.x), Time.deltaTime * 2.0f);
        }

        else
        {
            animaton[clipName].speed = 1.0f;
            ballPick = true;
        }

        if (!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && animaton[clipName].normalizedTime >= 0.554f)
        {
            DummyballPosition.GetComponent<Renderer>().enabled = false;
            Ball.position = DummyballPosition.position;
            BallScript.SharedInstance.isBallThrownAtWeeketKeeper = true;
            WicketKeeper.SharedInstance.fielder = this.transform;
            BallScript.SharedInstance.setRendererON();

            BallScript.SharedInstance.setNearLobTrajectoryVariables(1f, 15f);

            CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
        }
        else if (animaton[clipName].normalizedTime >= 0.345f && animaton[clipName].normalizedTime <= 0.554)
        {
            DummyballPosition.GetComponent<Renderer>().enabled = true;
            BallScript.SharedInstance.setBallVelocitToZero();
            BallScript.SharedInstance.setRendererOff();
        }
        else
        {
            DummyballPosition.GetComponent<Renderer>().enabled = false;
        }


        if (!animaton.IsPlaying(clipName))
        {
            setCurrentStateTo(FIELDER_STATES.IDLE);
        }
    }

    /// <summary>
    /// Holds the dive until no clip is playing, then returns to IDLE.
    /// </summary>
    private void Dive()
    {
        if (!animaton.isPlaying)
        {
            setCurrentStateTo(FIELDER_STATES.IDLE) ;
        }
    }

    /// <summary>
    /// Reacts to touching the ball or the stadium boundary. Nothing happens once the batsman is
    /// out, the ball has been thrown to the keeper, or use_Power_VampireBatsMan is set.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if(BatsmanScript.SharedInstance!=null && BatsmanScript.SharedInstance.isBatsManOut || 
            BallScript.SharedInstance != null && BallScript.SharedInstance.isBallThrownAtWeeketKeeper || InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
        {
            return;
        }

        // Fun mode: any ball contact is a take, and the ball's position relative to the fielder
        // chooses a dive, a catch or a pickup with a runs effect.
        if (GameManager.SharedInstance.isFunMode)
        {
            if (other.tag == "Ball" && !BallScript.SharedInstance.isHitToBoundaryLine)
            {
                InGamecontroller.SharedInstance.AIRunDecision = false;
                BallScript.SharedInstance.setRendererOff();
                BallScript.SharedInstance.setBallVelocitToZero();
                BallScript.SharedInstance.transform.GetComponent<Rigidbody>().isKinematic = true;
                CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);
                ballPick = true;
                BallScript.SharedInstance.isBallInFielderHand = true;

                relativePosition = transform.InverseTransformPoint(Ball.transform.position);

                // Dive when the ball is 2 or more units to the side and under 2 units high, diving
                // right for positive x. Example: x of -3 and y of 1 give DIVE_LEFT.
                if (Mathf.Abs(relativePosition.x) >= 2f && relativePosition.y < 2f)
                {
                    setCurrentStateTo(relativePosition.x > 0 ? FIELDER_STATES.DIVE_RIGHT : FIELDER_STATES.DIVE_LEFT);
                }

                else if (relativePosition.y >= 5f && Mathf.Abs(relativePosition.x) < 1f)
                {
                    // A ball 5 or more units up and within 1 unit sideways is caught; heights from
                    // 2 to 5, or high balls off to the side, fall through to the pickup branches
                    // below.
                    if(relativePosition.y <=10)
                    {
                        setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
                    }
                    else
                    {
                        setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
                    }
                }
                else if (BallScript.SharedInstance.isBallGrounded)
                {
                    // Mid Field..

                    if (BallScript.SharedInstance != null)
                    {
                        // Both remaining cases show the runs effect for BallScript's runIndex and
                        // return to IDLE.
                        BallScript.SharedInstance.showRunsEffect(BallScript.SharedInstance.runIndex);
                    }

                    setCurrentStateTo(FIELDER_STATES.IDLE);
                }

                else
                {
                    if(BallScript.SharedInstance!=null)
                    {
                        BallScript.SharedInstance.showRunsEffect(BallScript.SharedInstance.runIndex);
                    }

                    setCurrentStateTo(FIELDER_STATES.IDLE);
                }
            }

            else if(other.tag == "StadiumBoundary")
            {
                // Reaching the boundary ends the chase.
                setCurrentStateTo(FIELDER_STATES.IDLE);
                activate = false;
            }
        }

        else
        {
            if (other.tag == "Ball" && !BallScript.SharedInstance.isHitToBoundaryLine)
            {
                // Normal mode: the camera steadies and the ball is stopped at once on contact.
                CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);
                BallScript.SharedInstance.setBallVelocitToZero();

                // Bowler path: always takes the ball, throws it if it is under 3 units high or
                // grounded, using the near throw within 170 units of the keeper, and catches it
                // otherwise.
                if (Bowler != null)
                {
                    ballPick = true;
                    InGamecontroller.SharedInstance.AIRunDecision = false;
                    BallScript.SharedInstance.setRendererOff();
                    BallScript.SharedInstance.setBallVelocitToZero();
                    BallScript.SharedInstance.transform.GetComponent<Rigidbody>().isKinematic = true;
                    relativePosition = transform.InverseTransformPoint(Ball.transform.position);

                    if (relativePosition.y < 3f || BallScript.SharedInstance.isBallGrounded)
                    {
                        if (Vector3.Distance(transform.position, WicketKeeper.SharedInstance.transform.position) <= 170)
                        {
                            BallScript.SharedInstance.setNearLobTrajectoryVariables(1.8f, 3);
                            setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR);
                        }

                        else
                        {
                            BallScript.SharedInstance.setNearLobTrajectoryVariables(1f, 15f);
                            setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER);
                        }
                    }

                    else if (relativePosition.y >= 5 && relativePosition.y <= 10)
                    {
                        setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
                    }
                    else
                    {
                        setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
                    }
                }

                else if (!BallScript.SharedInstance.isBallInFielderHand && !BallScript.SharedInstance.isBallThrownAtWeeketKeeper)
                {
                    // Non-bowler path, only while the ball is free; relativePosition here is the
                    // value last set by idle, moveTowardsBall or waitForBallToComeclose, not
                    // recomputed for this contact.
                    BallScript.SharedInstance.setRendererOff();
                    BallScript.SharedInstance.isFielderWaitingForBall = true;

                    // Same distance rule as waitForBallToComeclose, but the grounded ball must be
                    // within 20 units instead of 30; a grounded ball farther away leaves the state
                    // unchanged.
                    if (BallScript.SharedInstance.isBallGrounded && !isRunningBack && Vector3.Distance(transform.position, Ball.transform.position) <= 20f)
                    {
                        if (Vector3.Distance(transform.position, WicketKeeper.SharedInstance.transform.position) >= 170)
                        {
                            setCurrentStateTo(FIELDER_STATES.UNDER_ARM_THROW);
                        }

                        else if (Vector3.Distance(transform.position, WicketKeeper.SharedInstance.transform.position) >= 160)
                        {
                            BallScript.SharedInstance.setNearLobTrajectoryVariables(1.3f, 15f);
                            setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER);
                        }

                        else
                        {
                            BallScript.SharedInstance.setNearLobTrajectoryVariables(1.8f, 3);
                            setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR);
                        }
                    }

                    else if (!BallScript.SharedInstance.isBallGrounded)
                    {
                        // An airborne ball always leads to CATCH_BOWLER whatever its height.
                        if (relativePosition.y >= 5 && relativePosition.y <= 10)
                        {
                            setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
                        }
                        else
                        {
                            setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
                        }
                    }
                }
            }

            else if (other.tag == "StadiumBoundary")
            {
                setCurrentStateTo(FIELDER_STATES.IDLE);
                activate = false;
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // Non-trigger contact with the boundary ends the chase the same way as the trigger case.
        if (collision.transform.tag == "StadiumBoundary")
        {
            setCurrentStateTo(FIELDER_STATES.IDLE);
            activate = false;
        }
    }
}
