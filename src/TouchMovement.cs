/*
 * Tracks one latched finger on this object and classifies its taps. Update runs HandleTouchEvent
 * every frame. A touch latches when it lies in touchZone (touchPad mode) or when its ray hits a
 * collider tagged "Player". Began sets checkTap, and any Moved or Stationary frame clears it, so
 * only a touch that ends with no such frame counts as a tap. That tap schedules SimgleTap after
 * 0.5 s, or DoubleTap after 0.2 s when tapCount is 2 or more.
 */
using UnityEngine;
using System.Collections;

public class TouchMovement : MonoBehaviour
{
	public Transform cam;
	public Vector2 position = Vector2.zero,
					deadZone = Vector2.zero;
	float x;
	float y;
	Vector3 screenPoint;
	Vector3 offset;
	Vector3 curPos;
	RaycastHit hit;
	int curFinger;
	public bool touchPad;
	public Rect touchZone;
	public int tapCount; // Number of taps counted so far
	static float tapTimeDelta = 0.2f; // Interval in seconds from first to second tap
	float tapTimeWindow;
	public bool checkTap;
	
	int lastFingerId = -1;
	int PedalFingerId;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	
	public float xMinLimit = -20f;
	public float xMaxLimit = 80f;
	
	void Awake ()
	{
		cam = Camera.main.transform;
	}
	void Start()
	{
		// Rotation angles are cached from the starting pose, and freezeRotation keeps physics from
		// turning the object.
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		
		// rotation config
		if (GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().freezeRotation = true;
		}
	}
	void Disable()
	{
		gameObject.active = false;
	}
	void ResetJoystick()
	{
		lastFingerId = -1;
		// Releasing clears both the latched finger and the stored position.
		position = Vector2.zero;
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

	// Update is called once per frame
	void Update ()
	{
						HandleTouchEvent ();
	}
	
	public void HandleTouchEvent ()
	{
		int fingerCount = 0;
		
		fingerCount = Input.touchCount;
		
		// With no touches the latch is freed every frame.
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
			}	
			else if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.tag == "Player") {
					latched = true;
					curFinger = touch.fingerId;
				}
						else {
						latched= false;
					}
				}
			
			if (latched) {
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
						// tapCount comes from the platform, so a second quick tap of the same
						// gesture takes the double-tap branch.
						if (touch.tapCount <= 1 && checkTap) {
							StartCoroutine (CheckForSingleTap (0.5f));
						}
							
							else if (touch.tapCount >= 2 && checkTap) {
								StartCoroutine (CheckForDoubleTap (0.2f));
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
		checkTap = true;
	}
	public void OnTouchStationary(){
		checkTap = false;
	}
	
	public void OnTouchMoved(float deltaX, float deltaY){
		checkTap = false;
	}
	
	public void OnTouchReleased(){
		ResetJoystick();
	}
	
	public void SimgleTap() {
	}
	
	
	
	public void DoubleTap() {
	}

	IEnumerator CheckForSingleTap(float sec) 
	{
		yield return new WaitForSeconds(sec);

		SimgleTap ();
	}
	
	IEnumerator CheckForDoubleTap(float sec) 
	{
		yield return new WaitForSeconds(sec);
		DoubleTap ();
		// Stops every coroutine on this behaviour, so a single-tap coroutine still waiting from
		// the first touch is cancelled.
		StopAllCoroutines ();

	}
	
	/// <returns>The angle.</returns>
	/// <param name="angle">Angle.</param>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>
	public float ClampAngle (float angle, float min, float max) {
		// Wraps once, and only when the angle is below -360 or above 360, then clamps.
		if(angle < -360) {
			angle += 360;		
		}						
		if(angle > 360) {		
			angle -= 360;		
		}						
		return Mathf.Clamp(angle, min, max);
	}
	
}
