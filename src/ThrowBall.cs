using UnityEngine;

public class ThrowBall : MonoBehaviour {
	public GameObject ballToThrow;
	
	public Transform player;
	bool ballCounter = false;
	
	GameObject ball;
	
	public Transform target;
	public float speed = 1.0f;
	public float trajectoryHeight = 10f;
	private float lerpPos = 0f;
	
	private Vector3 startPos = Vector3.zero;
	
	void Update() {
		throwBall ();
	}
	
	void throwBall() {
		LobTrajectory (ballToThrow.transform, target);
	}

	void ballThrow () {
		if(ballCounter == false) {
			
			ball = ballToThrow;
			
			float elevationAngle = ElevationAngle (player);
			/* here you can set the angle the throw angle should differ from the elevation angle
             * a totaly direct throw would be Power = 0f a very high throw -> Power = 95f
             * default 15f
             */
			float Power = 15f;
			float individualThrowAngle = elevationAngle + Power;
			
			// the angle can not be greater than 90 or it will trow in the opposide dircection (backwards)
			individualThrowAngle = Mathf.Clamp(individualThrowAngle,10, 85);
			
			// calculating the ballistic velocity vector
			Vector3 velocityVector = BallisticVel(player,individualThrowAngle);
			
			// applying that velocity vector to the ball
			ball.GetComponent<Rigidbody>().velocity = velocityVector;
			
			// setting ball counter to 1 means that the ball has been thrown
			ballCounter = true;
		}
	}
	
	/// <summary>
	/// Returns a launch velocity that lands on target's position at the given angle in degrees.
	/// </summary>
	Vector3 BallisticVel(Transform target, float angle)
	{
		
		// target position - ball position
		Vector3 dir = target.position- ball.transform.position;
		
		// spit that direction to height (the up direction) and horizontal direction
		float height =  dir.y;
		dir.y = 0f;
		
		// getting the Vector3's magnitude
		float distance = dir.magnitude;
		
		// the angle in radians
		float a = angle * Mathf.Deg2Rad;
		
		// in the direction (Vector3) replace the height with distance * the tangent of the angle in radiant
		dir.y = distance * Mathf.Tan (a);
		
		// add the old height divided by the tangent of the angle in radiant
		distance += height / Mathf.Tan(a);

		
		// return the calculated velocity vector
		float vel = Mathf.Sqrt(distance * Physics.gravity.magnitude / Mathf.Sin(2 *a));
		// Flat-ground range formula v = sqrt(d*g/sin 2a); e.g. d = 10, g = 9.81, a = 45° gives
		// about 9.9.
		return vel * dir.normalized;
	}
	
	
	private float ElevationAngle(Transform target)
	{
		
		// calculate the direction from the ball to the target
		Vector3 dir = target.position - ball.transform.position;
		Vector3 localTargetPos = new Vector3(dir.x,0,dir.z);
		
		// the angle between the direction and the director from the directions Vector2 and the directions height
		float degree = Vector3.Angle(dir, localTargetPos);
		
		// Vector3.Angle is unsigned, so the sign comes from the height difference, giving -90 to
		// 90.
		if(dir.y <0)
		{
			degree = -degree;
		}
		
		return degree;
	}
	
	public void LobTrajectory(Transform objectTrans, Transform target){
		Quaternion rotation = Quaternion.LookRotation  ( objectTrans.position - transform.position);
		// Turns this object gradually toward the ball instead of snapping.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 4);


		// Vector3.zero marks the start point as not yet captured.
		if (startPos == Vector3.zero)
			startPos = objectTrans.position;
		// Clamping stops the ball at the target; with speed 1 the flight takes one second.
		lerpPos = Mathf.Clamp (lerpPos + (Time.deltaTime * speed), 0f, 1f);
		objectTrans.position =  Vector3.Lerp (startPos, target.position, lerpPos);
		// The sine arc is zero at both ends and peaks at trajectoryHeight when lerpPos is 0.5.
		objectTrans.position = new Vector3 (objectTrans.position.x, objectTrans.position.y + trajectoryHeight * Mathf.Sin (lerpPos * Mathf.PI), objectTrans.position.z);
	}
}
