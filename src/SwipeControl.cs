/*
 * Turns a single-finger swipe, a joystick direction or a chosen shot into a BATSMAN_STATES value
 * and into the pose of the "Swipe_Direction_Indicator" transform, whose forward vector
 * getSwipeDirection returns as the hit direction. GetSwipe is polled each frame. A touch's Began
 * phase stores the start point, and its Ended or Canceled phase measures the angle from start to
 * end, which is cut into 25-degree bands. The indicator's yaw comes from the swipe or shot band.
 * Its pitch comes from setLaftAngle, driven by laftPower, the difficulty in PlayerPrefs and the
 * power-up flags on InGamecontroller. BatsmanScript and the indicator object must exist before
 * construction.
 */
using UnityEngine;

public class SwipeControl {
	protected Touch[] touch;
	protected Vector2 touchStartPos;
	protected Vector2 touchEndPos;
	private Transform SwipeIndicator;
	public UMJDemo_Joystick joystick;
	private int shotAngleConstant;
	public LAFT_POWER laftPower;
	/// <summary>
	/// Minimum start-to-end distance, in screen pixels, below which a release counts as no swipe.
	/// </summary>
	private float swipeDeadZone = 10.0f;
	// Use this for initialization
	public SwipeControl () {
		SetMultiTouchSupport(true);
		Initialize();
	}
	/// <summary>
	/// The joystick is stored only outside fun mode, so only an instance built outside fun mode can
	/// use getJoyStickShot.
	/// </summary>
	public SwipeControl(bool multiTouchSupport,UMJDemo_Joystick _joystick) {
		SetMultiTouchSupport(multiTouchSupport);
		Initialize();
		if(!GameManager.SharedInstance.isFunMode){
			joystick = _joystick;
		}
	}

	/// <summary>
	/// Clears both swipe points and fixes the band width at 25 degrees. GameObject.Find returns
	/// null when no active object has that name, and the transform access then throws.
	/// </summary>
	void Initialize() {
		touchStartPos = Vector2.zero;
		touchEndPos = Vector2.zero;
		shotAngleConstant = 25;
		BatsmanScript.SharedInstance.SwipeDistance = shotAngleConstant;
		SwipeIndicator = GameObject.Find("Swipe_Direction_Indicator").transform;
	}

	public void SetMultiTouchSupport(bool b) {
		Input.multiTouchEnabled = b;
	}

	public bool GetMultiTouchSupport() {
		return Input.multiTouchEnabled;
	}

	public Touch[] GetTouches() {
		return touch;
	}

	/// <summary>
	/// Only touch[0] is read. The start point is kept in a field, so the start and end of a swipe
	/// come from separate calls across frames. A release with no earlier Began is measured from the
	/// previous start, or from zero.
	/// </summary>
	public BATSMAN_STATES GetSwipe() {
		touch = Input.touches;
		BatsmanScript.SharedInstance.SwipeDistance = touch.Length;
		if(touch.Length > 0) {
			if(touch [0].phase == TouchPhase.Began) {
				StartSwipe(touch[0]);
			}
			// IsTouchEnded indexes touch[0], so it relies on the length check above.
			if(IsTouchEnded()) {
				return GetSwipeType(touch [0]);
			}
		}
		return BATSMAN_STATES.NONE;
	}

	void StartSwipe(Touch t){
		touchStartPos = t.position;
	}
	void StartSwipe(Vector3 t){
		touchStartPos = t;
	}

	bool IsTouchEnded(){
		if(touch[0].phase == TouchPhase.Ended || touch[0].phase == TouchPhase.Canceled) {
			return true;
		}
		else if(touch[0].phase == TouchPhase.Moved){
			BatsmanScript.SharedInstance.SwipeDistance = 2;
			return false;
		}
		return false;
	}

	/// <summary>
	/// Example: start (100,100) and end (100,200) give dir (0,100), length 100 and an Atan2 angle
	/// of 90 degrees. In front view the indicator yaw is 70-90 = -20. Right-handed, 90/25 = 3.6
	/// truncates to shot 3. Left-handed, 90+180 = 270 and 14-10.8-1 = 2.2, clamped to 0..13 and
	/// truncated to 2. A downward swipe gives -90, which ClampAngle wraps to 270.
	/// </summary>
	BATSMAN_STATES GetSwipeType(Touch t){
		touchEndPos = t.position;
		Vector2 dir = (touchEndPos - touchStartPos);
		float l = Vector2.Distance (touchStartPos,touchEndPos);
		if(l < swipeDeadZone)
			return BATSMAN_STATES.NONE;
		float rad = Mathf.Atan2(dir.y, dir.x);
		float deg = rad * Mathf.Rad2Deg;
		deg = ClampAngle(deg,0,360);
		// Yaw is set from the angle before the back-view shift below, so that shift changes only
		// the shot band.
		SwipeIndicator.rotation = GameManager.SharedInstance.isBackview? Quaternion.Euler(0,270-deg,0):Quaternion.Euler(0,70-deg,0);
		// A lofted shot or the spring bat tilts the indicator upward through setLaftPower, except
		// while the vampire power-up is on.
		if(InGamecontroller.SharedInstance.isLaftShot || InGamecontroller.SharedInstance.use_Power_SpringBat) {
			if(!InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
				setLaftPower();
		}
		if(GameManager.SharedInstance.isBackview){
			deg = deg + 180;
			deg = ClampAngle(deg,0,360);
		}
		if(BatsmanScript.SharedInstance.batsManType== BATSMAN_TYPE.RH_BATSMAN){
			return (BATSMAN_STATES)(int)(deg/shotAngleConstant);
		}else{
			deg = ClampAngle(deg+180,0,360);
			return (BATSMAN_STATES)(int)Mathf.Clamp(14-(deg/shotAngleConstant)-1,0,13);
		}
	}
	
	/// <summary>
	/// Follows the Touch overload for a given end point, except that the right-handed band uses
	/// CeilToInt (90 degrees gives 4, not 3) and the left-handed result is not clamped.
	/// </summary>
	BATSMAN_STATES GetSwipeType(Vector3 t){
		touchEndPos = t;
		Vector2 dir = (touchEndPos - touchStartPos);
		float l = Vector2.Distance (touchStartPos,touchEndPos);
		if(l < swipeDeadZone)
			return BATSMAN_STATES.NONE;
		float rad = Mathf.Atan2(dir.y, dir.x);
		float deg = rad * Mathf.Rad2Deg ;
		deg = ClampAngle(deg, 0, 360);
		
		SwipeIndicator.rotation = GameManager.SharedInstance.isBackview? Quaternion.Euler(0,270-deg,0):Quaternion.Euler(0,70-deg,0);
		if(InGamecontroller.SharedInstance.isLaftShot || InGamecontroller.SharedInstance.use_Power_SpringBat)  {
			if(!InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
				setLaftPower();
		}
		if(GameManager.SharedInstance.isBackview){
			deg = deg + 180;
			deg = ClampAngle(deg,0,360);
		}
		
		if(BatsmanScript.SharedInstance.batsManType== BATSMAN_TYPE.RH_BATSMAN){
			int shotNUmber = Mathf.CeilToInt(deg/shotAngleConstant);
			return (BATSMAN_STATES)shotNUmber;
		}else{
			deg = ClampAngle(deg+180,0,360);
			return (BATSMAN_STATES)(int)(14-(deg/shotAngleConstant)-1);
		}
	}
	
	/// <summary>
	/// Sets the indicator's yaw and pitch for the coming hit, then returns its forward vector. A
	/// CPU batsman takes the band of the current shot. Fun mode uses the button direction with a
	/// pitch in 335..345 (a roll below 20) or 355..380. Button mode uses the shot band.
	/// </summary>
	public Vector3 getSwipeDirection() {
		if(!InGamecontroller.SharedInstance.isPlayerBatting){
			setSwipeDirection();
			// Random.Range(0,100) yields 0..99, so "<= 30" passes on 31 of 100 values. Difficulty
			// values outside 0..2 add no lofted pitch here.
			switch(PlayerPrefs.GetInt("DifficultyIndex")){
				case 0:
				if(Random.Range(0,100) <= 30){
					setLaftPower();
				}
				break;
				case 1:
				if(Random.Range(0,100) <= 40){
					setLaftPower();
				}
				break;
				case 2:
				if(Random.Range(0,100) <= 60){
					setLaftPower();
				}
				break;
			}
		}else if(GameManager.SharedInstance.isFunMode || GameManager.SharedInstance.isButtonMode) {
			if(GameManager.SharedInstance.isFunMode) {
				setButtonSwipeDirection();
				if(Random.Range(0,100)<20) {
					setLaftAngle(335,345);
				}else {
					setLaftAngle(355,380);
				}
			}else{
				setSwipeDirection();
				if(InGamecontroller.SharedInstance.isLaftShot) {
					setLaftPower();
				}
			}
		}
		
		// In button mode with a lofted shot, this calls setLaftPower a second time. Each call
		// rerolls the pitch, and the last one stands.
		if(InGamecontroller.SharedInstance.isPlayerBatting && !GameManager.SharedInstance.isFunMode){
			if(InGamecontroller.SharedInstance.isLaftShot || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP) {
				setLaftPower();
			}
		}
		return SwipeIndicator.forward;
	}


	void joystickRotation(float RotateFactor_Y , float RotateFactor_X, float RotateStrength){
		Vector3 vec = new Vector3(RotateFactor_X, 0.0f,RotateFactor_Y);
		Quaternion rotation = Quaternion.LookRotation(vec, Vector3.up);
		SwipeIndicator.rotation = rotation;
	}
	/// <summary>
	/// Yaw comes from the joystick vector (x,0,y) through LookRotation, and deg = 80 - yaw then
	/// follows the swipe banding. Example: a stick pushed straight up gives yaw 0 and deg 80, so
	/// right-handed 80/25 gives shot 3.
	/// </summary>
	public BATSMAN_STATES getJoyStickShot(int angleoffset, float minForceToHit){
		joystickRotation(joystick.JSK_Direction.y , joystick.JSK_Direction.x, joystick.JSK_TouchForce);
		float deg = 80 - SwipeIndicator.eulerAngles.y;
		deg = ClampAngle(deg,0,360);
		
		if(GameManager.SharedInstance.isBackview){
			SwipeIndicator.rotation = Quaternion.Euler(0,180+ SwipeIndicator.eulerAngles.y,0);
		}
		if(InGamecontroller.SharedInstance.isLaftShot || BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP || InGamecontroller.SharedInstance.use_Power_SpringBat)  {
			if(!InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
				setLaftPower();
		}
		if(GameManager.SharedInstance.isBackview){
			deg = deg - 180;
			deg = ClampAngle(deg,0,360);
		}
		BATSMAN_STATES bowStot = BATSMAN_STATES.NONE;
		if(BatsmanScript.SharedInstance.batsManType== BATSMAN_TYPE.RH_BATSMAN){
			bowStot = (BATSMAN_STATES)(int)(deg/shotAngleConstant);
			BatsmanScript.SharedInstance.ShotName = bowStot.ToString();
		}else{
			deg = ClampAngle(deg+180,0,360);
			bowStot = (BATSMAN_STATES)(int)(14-(deg/shotAngleConstant)-1);
			BatsmanScript.SharedInstance.ShotName = bowStot.ToString();
		}
		// Any shot at or beyond PADDLE_SWEEP in enum order becomes PULL, and ShotName is rewritten
		// to match.
		if(bowStot >= BATSMAN_STATES.PADDLE_SWEEP){
			bowStot = BATSMAN_STATES.PULL;
			BatsmanScript.SharedInstance.ShotName = bowStot.ToString();
		}
		// A push no stronger than minForceToHit turns any shot into SKIP_SHOT.
		bowStot = joystick.JSK_TouchForce > minForceToHit ? bowStot : BATSMAN_STATES.SKIP_SHOT;
		return bowStot;
	}
	/// <summary>
	/// Example: CurrenShotDirection 2 picks an angle in 50..75. For an angle of 60, fun-mode yaw is
	/// 270-60 = 210 (held within 140..220); otherwise it is 90-60 = 30.
	/// </summary>
	public void setButtonSwipeDirection () {
		float minAngle = BatsmanScript.SharedInstance.CurrenShotDirection * shotAngleConstant;
		float maxAngle = minAngle + shotAngleConstant;
		float swipeAngle = Random.Range(minAngle,maxAngle);
		if(swipeAngle < 0) {
			swipeAngle = swipeAngle+ 360;
		}
		SwipeIndicator.rotation = Quaternion.Euler(0,GameManager.SharedInstance.isFunMode?ClampAngle(270-swipeAngle,140,220):90-swipeAngle,0);
	}
	/// <summary>
	/// The listed bounce states map to fixed band starts, and every other state uses its enum value
	/// times 25. Right-handed yaw is 70 minus the angle; left-handed yaw is the angle plus 270.
	/// </summary>
	public void setSwipeDirection () {
		float minAngle = 0;
		BatsmanScript.SharedInstance.ShotName = BatsmanScript.SharedInstance.currentState.ToString();
		switch(BatsmanScript.SharedInstance.currentState) {
		case BATSMAN_STATES.LEG_GLANCE_BOUNCE:
		case BATSMAN_STATES.BYE_AREA:
			minAngle = shotAngleConstant;
			break;
		case BATSMAN_STATES.HOOK_BOUNCE:
			minAngle = 0*shotAngleConstant;
			break;
		case BATSMAN_STATES.PULL_BOUNCE:
			minAngle = 13*shotAngleConstant;
			break;
		case BATSMAN_STATES.SQUARE_CUT_BOUNCE:
			minAngle = 5*shotAngleConstant;
			break;
		case BATSMAN_STATES.LATE_CUT_BOUNCE:
		case BATSMAN_STATES.UPPER_CUT:
			minAngle = 4*shotAngleConstant;
			break;
		default:
			minAngle = (int)BatsmanScript.SharedInstance.currentState*shotAngleConstant;
			break;
		}
		float maxAngle = minAngle + shotAngleConstant;
		float swipeAngle = Random.Range(minAngle,maxAngle);
		if(swipeAngle < 0) {
			swipeAngle = swipeAngle+ 360;
		}
		if(BatsmanScript.SharedInstance.batsManType== BATSMAN_TYPE.LH_BATSMAN){
			swipeAngle = swipeAngle + 270;
			SwipeIndicator.rotation = Quaternion.Euler(0,(swipeAngle),0);
		}else{
			SwipeIndicator.rotation = Quaternion.Euler(0,70-swipeAngle,0);
		}
		
	}
	
	/// <summary>
	/// HIGH gives the widest pitch from level (330..335, or 310..320 for SCOOP). MEDIUM and LOW
	/// move closer to 360. Any other value leaves the pitch unchanged.
	/// </summary>
	void setLaftPower(){
		switch(laftPower) {
		case LAFT_POWER.HIGH:
			if(BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP) {
				setLaftAngle(310,320);
			}else {
				setLaftAngle(330,335);
			}
			break;
		case LAFT_POWER.MEDIUM:
			setLaftAngle(338,350);
			break;
		case LAFT_POWER.LOW:
			setLaftAngle(350,355);
			break;
		}
	}

	/// <summary>
	/// Sets only the pitch (x) and keeps the current yaw. For a CPU batsman the given range is
	/// replaced. For difficulty 0, 1 or anything else, a roll of 0..99 at or below 40, 60 or 80
	/// selects 345..360, and otherwise 355..380.
	/// </summary>
	public void setLaftAngle (float Min , float Max) {
		float minAngle = Min;
		float maxAngle = Max;
		//Cpu Shot Laft
		if(!InGamecontroller.SharedInstance.isPlayerBatting){
			int probabilityOfLaftShot;
			switch(PlayerPrefs.GetInt("DifficultyIndex")){
			case 0:
				probabilityOfLaftShot = 40;
				break;
			case 1:
				probabilityOfLaftShot = 60;
				break;
			default:
				probabilityOfLaftShot = 80;
				break;

			}
			if(Random.Range(0,100) <= probabilityOfLaftShot) {
				minAngle = 345;
				maxAngle = 360;
			}else {
				minAngle = 355;
				maxAngle = 380;
			}
		}
		// Power-ups replace the roll: the spring bat fixes 340, and the vampire batsman, checked
		// last, wins with 322.
		float swipeAngle = InGamecontroller.SharedInstance.use_Power_SpringBat ? 340 : Random.Range(minAngle,maxAngle);
		if(InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
			swipeAngle = 322;
		SwipeIndicator.rotation = Quaternion.Euler(swipeAngle,SwipeIndicator.rotation.eulerAngles.y,0);
	}

	/// <summary>
	/// Wraps once by 360 and then clamps, so input is expected within -360..720. For example, -90
	/// becomes 270 and 370 becomes 10.
	/// </summary>
	public float ClampAngle(float angle, float min, float max) {
		if (angle < 0)
			angle += 360;
		if (angle > 360) {		angle -= 360;}
		return Mathf.Clamp (angle, min, max);
	}
}
