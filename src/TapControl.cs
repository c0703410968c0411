/*
 * Watches touches while the ball cursor is placed, and turns a quick single tap into the next
 * in-game state. UpdateTap checks the camera, the in-game state, pause and moveOut, then calls
 * HandleTouchEvent. That method latches one finger whose ray hits a "Ground" collider (in touchPad
 * mode also "Ball_Cursor", or any point in touchZone) and passes only that finger's phases to the
 * handlers. OnTouchBegan opens a 0.3-second window, and a release with tapCount 1 inside it calls
 * SigleTap.
 */
using UnityEngine;
using System.Collections;

public class TapControl : MonoBehaviour
{
	public Transform cam;
	RaycastHit hit;
	int curFinger;
	public bool touchPad;
	public Rect touchZone;
	public int tapCount; // Number of taps counted so far
	static float tapTimeDelta = 0.2f; // Interval in seconds from first to second tap

	static TapControl _instance;
	int PedalFingerId;

	int lastFingerId = -1;
	Rect rect = new Rect(16.35608f, 9.909038f,
	                     11.85751f, 5.259853f);
	Rect rectOne =  new Rect(-18.06813f, 17.96484f,
	                         7.417442f, 5.259853f);
	public static TapControl SharedInstance {

		get
		{
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(TapControl))
					as TapControl;
			}
			return _instance;
		}
	}
	void Awake ()
	{
		cam = Camera.main.transform;
		// The zone covers the whole screen, so in touchPad mode every touch latches.
		touchZone = new Rect(0, 0, Screen.width, Screen.height);
	}
	void Start()
	{
	}
	void ResetJoystick()
	{
		lastFingerId = -1;
	}
	bool IsFingerDown()
	{
		return (lastFingerId != -1);
	}
	public void LatchedFinger(int fingerId)
	{
		if (lastFingerId == fingerId) {
			ResetJoystick ();
		}
	}
	public void UpdateTap()
	{
		if((Camera.main!=null && Camera.main.enabled && 
		    InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR &&
		    GameStates.currentState!= GAME_STATE.PAUSE_MENU && 
		    GameManager.SharedInstance.moveOut==-1)){
			HandleTouchEvent ();
		}
	}

	public void HandleTouchEvent ()
	{
		int fingerCount = 0;
		
		fingerCount = Input.touchCount;
		
		// With no touches the latch is freed, so the next touch can take it.
		if (fingerCount == 0)
			ResetJoystick ();
		
		for (int i = 0; i < fingerCount; i++) {
			Touch touch = Input.GetTouch (i);
			
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
			bool latched = false;
			
			if (touchPad) {
				if (touchZone.Contains (touch.position)) {
					latched = true;
				}
				if (Physics.Raycast (ray, out hit)) {
					if (hit.collider.tag == "Ground" || hit.collider.tag == "Ball_Cursor"){ 
						latched = true;
						curFinger = touch.fingerId;
					}
				}
			} else if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.tag == "Ground"){
					latched = true;
					curFinger = touch.fingerId;
				}
			}
			
			if (latched) {
				// In each pass, the latest matching finger replaces the earlier one.
				if (lastFingerId == -1 || lastFingerId != touch.fingerId) {
					if (touchPad) {
						lastFingerId = touch.fingerId;
					}
					lastFingerId = touch.fingerId;
				}
			}


			if (lastFingerId == touch.fingerId) {

				switch (touch.phase) {
				case TouchPhase.Began:

					OnTouchBegan();
					break;
				case TouchPhase.Moved:
					OnTouchMoved(Input.GetTouch (i).deltaPosition.x, Input.GetTouch (i).deltaPosition.y);

					break;
				case TouchPhase.Stationary:
					OnTouchStationary();

					break;
				case TouchPhase.Ended:
					// Clearing checkTap here makes a touch call SigleTap once. A second tap while
					// the window is still open reaches DoubleTap.
					if (touch.tapCount == 1 && checkTap) {
						checkTap = false;
						SigleTap ();
					}
					else if (touch.tapCount >= 2 && checkTap) {
						DoubleTap ();
					}
					OnTouchReleased();
					break;
				case TouchPhase.Canceled:
					OnTouchReleased();
					break;
				}
			}
		}
	}


	
	public void OnTouchBegan (){
		// StopAllCoroutines restarts the window on each new touch, so an older window cannot clear
		// checkTap early.
		StopAllCoroutines ();
		StartCoroutine (CheckForSingleTap (0.3f));
	}
	public void OnTouchStationary(){
		
	}
	
	public void OnTouchMoved(float deltaX, float deltaY){
		
	}
	
	public void OnTouchReleased(){
		
		ResetJoystick();
	}
	public bool checkTap;
	IEnumerator CheckForSingleTap(float sec) {
		
		checkTap = true;
		yield return new WaitForSeconds(sec);
		checkTap = false;
	}

	public void SigleTap() {
		// Stores the ball length before moving on to bowling speed.
		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR){
			BallIndicatorScript.SharedInstance.ballLenghtType = BallIndicatorScript.SharedInstance.GetBallLengthType();
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_BOWLING_SPEED);
		}
	}
	
	
	public void DoubleTap() {
	}
	
	/// <returns>The angle.</returns>
	/// <param name="angle">Angle.</param>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>
	public float ClampAngle (float angle, float min, float max) {
		// Wraps once, and only when the angle is below -360 or above 360, then clamps. For
		// example, -400 becomes -40 before the clamp.
		if(angle < -360) {
			angle += 360;		
		}						
		if(angle > 360) {		
			angle -= 360;		
		}						
		return Mathf.Clamp(angle, min, max);
	}
	
}
