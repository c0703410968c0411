// Stand-in for the UMJ on-screen joystick (UMJDemo_Joystick): reads the touch itself while it is on.
// While a touch is held, JSK_Direction is the unit vector from where the touch began to where it is now and
// JSK_TouchForce is that distance divided by radius (screen pixels), at most 1. Released or off: both are zero.
using UnityEngine;

public class UMJDemo_Joystick : MonoBehaviour
{
	public Vector2 JSK_Direction;
	public float JSK_TouchForce;
	const float radius = 100f;

	bool isOn;
	bool isHeld;
	Vector2 startPos;

	public void setJoyStick_ON()
	{
		isOn = true;
	}

	public void setJoyStick_OFF()
	{
		isOn = false;
		Release();
	}

	void Update()
	{
		if (!isOn || Input.touchCount == 0)
		{
			Release();
			return;
		}
		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
		{
			Release();
			return;
		}
		if (touch.phase == TouchPhase.Began || !isHeld)
		{
			startPos = touch.position;
			isHeld = true;
		}
		Vector2 delta = touch.position - startPos;
		float distance = Vector2.Distance(touch.position, startPos);
		if (distance > 0f)
		{
			JSK_Direction = new Vector2(delta.x / distance, delta.y / distance);
		}
		else
		{
			JSK_Direction = Vector2.zero;
		}
		JSK_TouchForce = Mathf.Min(distance / radius, 1f);
	}

	void Release()
	{
		isHeld = false;
		JSK_Direction = Vector2.zero;
		JSK_TouchForce = 0f;
	}
}
