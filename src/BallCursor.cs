/*
 * Lets the player drag a ball-cursor object across the ground with the mouse. HandleTouchEvent
 * turns the left button into a press, drag and release sequence and passes each step to
 * OnTouchBegan, OnTouchMoved and OnTouchReleased. Those handlers run only while the player is not
 * batting and the game is in SET_BALL_CURSOR. The grab offset and depth stored at press time are
 * what each drag step uses to place the object, with y fixed at 0.
 */
using System.Collections;
using UnityEngine;

public class BallCursor : MonoBehaviour
{
	public Transform cam;

	private Vector3 screenPoint;

	private Vector3 offset;

	private Vector3 curPos;

	private RaycastHit hit;

	/// <summary>
	/// -1 means no finger is latched; IsFingerDown and ResetJoystick rely on this value.
	/// </summary>
	private int lastFingerId = -1;

	private int curFinger;

	public Vector2 position = Vector2.zero;

	public Vector2 deadZone = Vector2.zero;

	public bool touchPad;

	public Rect touchZone;

	public int tapCount;

	private float tapTimeWindow;

	private static float tapTimeDelta = 0.2f;

	private static BallCursor _instance;

	private int PedalFingerId;

	/// <summary>
	/// -1 means no press is in progress and 0 means the button is held, so drag and release are
	/// handled only after a press was seen.
	/// </summary>
	private int mousecount = -1;

	public bool checkTap;

	/// <summary>
	/// The object's position at press time; its z is the base that the pointer's world y is added
	/// to while dragging.
	/// </summary>
	private Vector3 Temp;

	public float xLimit;

	public float yLimit;

	/// <summary>
	/// Finds the first BallCursor in the scene on first use and caches it.
	/// </summary>
	public static BallCursor SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Object.FindObjectOfType(typeof(BallCursor)) as BallCursor;
			}
			return _instance;
		}
	}

	private void Awake()
	{
		cam = Camera.main.transform;
	}

	private void Start()
	{
		if (GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().freezeRotation = true;
		}
	}

	private void Disable()
	{
		base.gameObject.active = false;
	}

	private void ResetJoystick()
	{
		lastFingerId = -1;
		position = Vector2.zero;
	}

	private bool IsFingerDown()
	{
		return lastFingerId != -1;
	}

	public void LatchedFinger(int fingerId)
	{
		if (lastFingerId == fingerId)
		{
			ResetJoystick();
		}
	}

	public void BallCursorUpdate()
	{
		// Returns early because the touch handlers convert coordinates through Camera.main.
		if (Camera.main == null || !Camera.main.enabled)
		{
			return;
		}

		HandleTouchEvent();
	}

	public void HandleTouchEvent()
	{
		int touchCount = Input.touchCount;
		// The press branch is tested first, so the frame that starts a press does not also run a
		// drag step.
		if (mousecount == -1 && Input.GetMouseButtonDown(0))
		{
			mousecount = 0;
			OnMouseDown();
		}
		else if (mousecount == 0 && Input.GetMouseButton(0))
		{
			OnMouseDrag();
		}
		else if (mousecount == 0 && Input.GetMouseButtonUp(0))
		{
			mousecount = -1;
			OnMouseUp();
		}
	}

	public void OnTouchBegan(float deltaX, float deltaY)
	{
		checkTap = true;
		Temp = base.gameObject.transform.position;
		// The object's screen depth is kept so that later ScreenToWorldPoint calls on the pointer
		// land at that same depth.
		screenPoint = Camera.main.WorldToScreenPoint(base.gameObject.transform.position);
		// The offset between object and pointer keeps the object from jumping to the pointer when
		// the drag starts.
		offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(deltaX, deltaY, screenPoint.z));
	}

	public void OnTouchStationary()
	{
		checkTap = false;
	}

	public void OnTouchMoved(float deltaX, float deltaY)
	{
		checkTap = false;
		Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(new Vector3(deltaX, deltaY, screenPoint.z)) + offset;
		// With xLimit 5, a cursor x of 7 gives 5; with Temp.z 10 and cursor y 2, z is 12 and is
		// then held between 3 and yLimit.
		base.transform.position = new Vector3(Mathf.Clamp(cursorPosition.x, 0f - xLimit, xLimit), 0f, Mathf.Clamp(Temp.z + cursorPosition.y, 3f, yLimit));
	}

	public void OnTouchReleased()
	{
		ResetJoystick();
	}

	public void SigleTap()
	{
	}

	public void DoubleTap()
	{
	}

	private IEnumerator CheckForSingleTap(float sec)
	{
		yield return new WaitForSeconds(sec);
		SigleTap();
	}

	private IEnumerator CheckForDoubleTap(float sec)
	{
		yield return new WaitForSeconds(sec);
		DoubleTap();
		// Also stops this behaviour's other running coroutines, such as a pending
		// CheckForSingleTap.
		StopAllCoroutines();
	}

	public float ClampAngle(float angle, float min, float max)
	{
		// Wraps the angle by only one turn before clamping, so -400 becomes -40 and is then
		// clamped to [min, max].
		if (angle < -360f)
		{
			angle += 360f;
		}

		if (angle > 360f)
		{
			angle -= 360f;
		}

		return Mathf.Clamp(angle, min, max);
	}

	private void OnMouseDown()
	{
		if (!InGamecontroller.SharedInstance.isPlayerBatting && InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR)
		{
			OnTouchBegan(Input.mousePosition.x, Input.mousePosition.y);
			Cursor.visible = true;
		}
	}

	private void OnMouseDrag()
	{
		if (!InGamecontroller.SharedInstance.isPlayerBatting && InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR)
		{
			OnTouchMoved(Input.mousePosition.x, Input.mousePosition.y);
		}
	}

	private void OnMouseUp()
	{
		if (!InGamecontroller.SharedInstance.isPlayerBatting && InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR)
		{
			OnTouchReleased();
			Cursor.visible = true;
		}
	}
}
