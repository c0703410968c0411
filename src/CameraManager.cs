/*
 * Drives the main camera and a set of auxiliary cameras through a per-frame callback chosen by
 * camera type. A caller picks a mode with setCurrentCameraTypeTo, either directly or after a
 * delay. That method enables and positions the cameras the mode needs, often starts an animation,
 * and stores a method in _currentState. LateUpdate then calls that method every frame until
 * another mode replaces it or the method clears itself. Ball-tracking modes find the ball by tag
 * once and cache it, and the nearest-camera modes pick among tagged stadium cameras by their
 * distance to the ball.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraManager : MonoBehaviour {

	public delegate void CurrentState ();	
	/// <summary>
	/// The callback LateUpdate calls each frame; when it is null the camera keeps whatever pose the
	/// last mode gave it.
	/// </summary>
	public CurrentState _currentState;
	/// <summary>
	/// Holds the last type passed to setCurrentCameraTypeTo, even when that call returns early.
	/// </summary>
	public CAMERA_TYPES cameraType;

	public  float damping = 6.0f;
	public float distance = 6.0f;
	/// <summary>
	/// Fixed world Y at which SmoothFollowBall and nearestStadiumCamera place the camera, whatever
	/// the ball's own height.
	/// </summary>
	private float height = 55.0f;
	public float heightDamping = 5.0f;
	public float distanceDamping = 1.5f;
	/// <summary>
	/// Filled by SharedInstance on first access.
	/// </summary>
	private static CameraManager _instance = null;
	
	/// <summary>
	/// Filled in Start from objects tagged StadiumCamera and searched by GetNearestStadiumCamera.
	/// </summary>
	public   GameObject[] Cameras;
	/// <summary>
	/// Filled in Start from objects tagged sideCamera and searched by GetSideStadiumCamera.
	/// </summary>
	public GameObject[] SideCameras;

	#region Pitch Camera Position & Angles
	public Vector3 PitchCameraPosition;
	public Vector3 PitchCameraAngles;

	#endregion

	#region Batsman Exit Camera Position & Angles
	/// <summary>
	/// Captured in Start from ExitCamera's starting world pose, so every exit sequence can restore
	/// it before re-parenting the camera.
	/// </summary>
	public Vector3 ExitCameraPosition;
	public Vector3 ExitCameraAngles;

	#endregion

	#region Cameras
	public Camera EntireGroundViewCamera;
	public Camera UmpireDecisionCamera;
	public Camera WK_RH_StumpingCamera;
	public Camera WK_LH_StumpingCamera;
	public Camera DissapointCamera;
	public Camera ExitCamera;
	public Camera BatsmanEnteringCamera;
	public Camera CheerGirlsCamera;

	public Camera TossCamera;
	public Camera FieldViewCamera;
	public Camera BatsManRunningCamera;
	public Camera BowlerReturnBackCamera;
	public Camera ShotAccuracyCamera;
	public Camera EndCamera;

	#endregion

	/// <summary>
	/// FOLLOW_BOWLER plays this clip for non-spin bowlers and spinnerClip for spin bowlers.
	/// </summary>
	public UnityEngine.AnimationClip fasterClip;
	public UnityEngine.AnimationClip spinnerClip;
	public UnityEngine.AnimationClip backViewClip;	//back view

	public Camera NewEffectsParticleCamera;

	/// <summary>
	/// What the look-at and follow modes aim at: the ball, or the batsman in the entering mode.
	/// </summary>
	public Transform target;
	public float rotationDamping;
	/// <summary>
	/// oldDistance and currentDistance are both reset to distance when SMOOTH_FOLLOW_BALL starts.
	/// </summary>
	private float oldDistance;
	public float currentDistance;
	/// <summary>
	/// Position of the stadium camera chosen when the nearest-camera mode starts; the camera keeps
	/// its X and Z every frame.
	/// </summary>
	private Vector3 nearestTargetPos;
	private Transform Ball;

	/// <summary>
	/// Finds the scene's CameraManager on first use and caches it. Unity's null check on a
	/// destroyed object makes it search again.
	/// </summary>
	public static CameraManager SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(CameraManager)) as CameraManager;
			}
			return _instance;
		}
	}


	void Start () 
	{
		// Only objects that are active and tagged when Start runs are collected here for the later
		// distance searches.
		Cameras = GameObject.FindGameObjectsWithTag("StadiumCamera");
		SideCameras=GameObject.FindGameObjectsWithTag("sideCamera");
		// Must run before any EXIT_GROUND_CAMERA switch, because that case moves ExitCamera back
		// to this saved pose.
		ExitCameraPosition=ExitCamera.transform.position;
		ExitCameraAngles	=ExitCamera.transform.eulerAngles;
     
	}

	/// <summary>
	/// LateUpdate runs after every Update, so the callbacks see the ball and players already moved
	/// for this frame.
	/// </summary>
	void LateUpdate () 
	{
		if(_currentState != null)
		{
			_currentState();
		}
	}

	/// <summary>
	/// Switches mode after sec seconds of scaled time; pending calls are not cancelled, so each one
	/// applies when its wait ends.
	/// </summary>
	public void setCurrentCameraTypeAfter(float sec, CAMERA_TYPES type)
	{
		StartCoroutine(wait(sec, type));
	}

	IEnumerator wait(float sec, CAMERA_TYPES type)
	{
		yield return new WaitForSeconds(sec);
		setCurrentCameraTypeTo(type);
	}

	/// <summary>
	/// Most cases call DisabledAllCameras first, which turns the main camera on and the listed
	/// auxiliary cameras off, and then enable the camera they need. Cases that skip it keep
	/// whichever auxiliary cameras were already on. A type with no case changes only cameraType.
	/// </summary>
	public void setCurrentCameraTypeTo(CAMERA_TYPES type)
	{
		cameraType = type;

		switch(cameraType)
		{
			case CAMERA_TYPES.SHOW_ENTIRE_GROUND_VIEW:
				_currentState = this.showEntireGroundView;
			    DisabledAllCameras();
			    EntireGroundViewCamera.enabled = true;
			    // The clip name is the GROUND entry at the saved ground index plus "_GroundView".
			    // For example, a stored index of 0 plays GROUND[0] + "_GroundView", so that clip
			    // must exist on this camera's Animation.
			    EntireGroundViewCamera.GetComponent<Animation>().Play(EntireGroundViewCamera.GetComponent<Animation>()[GameManager.SharedInstance.GROUND[PlayerPrefs.GetInt(InGamecontroller.SharedInstance.DataPrefix + "GroundIndex")]+"_GroundView"].name);
				BatsManRunningCamera.enabled=false;
			 break;

			case CAMERA_TYPES.TOSS_CAMERA:

				_currentState=null;
				DisabledAllCameras();
				// Turns the main camera off again after DisabledAllCameras switched it on, so only
				// the toss camera renders.
				transform.GetComponent<Camera>().enabled=false;
				TossCamera.enabled=true;
			 break;
			case CAMERA_TYPES.BOWLER_RETURN_BACK:
				_currentState = this.bowlerReturnBack;
				DisabledAllCameras();
				BowlerReturnBackCamera.enabled=true;
				BowlerReturnBackCamera.GetComponent<Animation>().Play(); 
				break;

			case CAMERA_TYPES.SHOW_PITCH:
				_currentState = this.showPitch;
			// In back view, the pose depends on who bats. When the player bats, the camera uses
			// the Inspector pitch pose and FOV 65, and the field view camera is turned to yaw 180.
			if(GameManager.SharedInstance.isBackview){
				transform.position= InGamecontroller.SharedInstance.isPlayerBatting? PitchCameraPosition:new Vector3(-2.357762E-05f,42.53251f,-126.2274f);
				transform.eulerAngles= InGamecontroller.SharedInstance.isPlayerBatting? PitchCameraAngles: new Vector3(18.09499f,0,0);
				DisabledAllCameras();
				transform.GetComponent<Camera>().enabled=true;
				Camera.main.fieldOfView=InGamecontroller.SharedInstance.isPlayerBatting ? 65 : 18;
				FieldViewCamera.transform.eulerAngles = InGamecontroller.SharedInstance.isPlayerBatting ? new Vector3 (90, 180, 0) : new Vector3(90,0,0);
				BatsManRunningCamera.transform.eulerAngles=new Vector3(90,180,0);
				// Exact float comparison on the rotation's y component; only when it matches is
				// the field view camera moved to the -1600 X side.
				if(FieldViewCamera.transform.localRotation.y == 0.7071068f){
					FieldViewCamera.transform.localPosition = new Vector3(-1600, FieldViewCamera.transform.localPosition.y, 680);
				}
				// Fun mode hides the field view camera.
				FieldViewCamera.enabled = GameManager.SharedInstance.isFunMode ? false : true;
				BatsManRunningCamera.enabled = false;
				if(InGamecontroller.SharedInstance.isPlayerBatting){
					GetComponent<Animation>().clip = backViewClip;
					if (GameManager.SharedInstance.isFunMode) {
						// In fun mode the back-view clip plays only on the first pitch view, and
						// later views jump straight to a fixed pose; nothing in this class sets
						// the flag back to true.
						if (isBackView_Anim_playOnce) {
							isBackView_Anim_playOnce = false;
							GetComponent<Animation> ().Play ();
						} else {
							transform.position = new Vector3(-0.02f,14.5f,51.5f);
							transform.eulerAngles = new Vector3 (11.53f, 180, 0);
						}
					} else {
						GetComponent<Animation> ().Play ();
					}
			     }
			}else{
				
				// Front view stops any playing clip so it cannot override the fixed pose set
				// below.
				GetComponent<Animation>().Stop();
				transform.position=new Vector3(-2.357762E-05f,42.53251f,-160f);
				transform.eulerAngles=new Vector3(16.9f,0,0);
				BatsManRunningCamera.transform.eulerAngles=new Vector3(90,0,0);
				FieldViewCamera.transform.eulerAngles = InGamecontroller.SharedInstance.isPlayerBatting ? new Vector3 (90, 0, 0) : new Vector3(90,0,0);
				FieldViewCamera.transform.localPosition = new Vector3(1600, FieldViewCamera.transform.localPosition.y, -680);
				DisabledAllCameras();
				transform.GetComponent<Camera>().enabled=true;
				Camera.main.fieldOfView=18;
				FieldViewCamera.enabled=true;
				BatsManRunningCamera.enabled=false;

			}
		// Applies the gui-scaled field view rectangle in both views.
		FieldViewCamera.rect = gui.ScaleRect(new Rect(-2.52f,-0.14f,9.06f,6.74f));
			break;
			case CAMERA_TYPES.FOLLOW_BOWLER:
				_currentState = this.followBowler;
				GetComponent<Animation>().clip = BowlerScript.SharedInstance.bowlerType ==
				                                           BOWLER_TYPE.SPIN_BOWLER ? spinnerClip : fasterClip;
				GetComponent<Animation>().Play();
			break;
			case CAMERA_TYPES.SMOOTH_LOOK_AT_BALL:
				transform.GetComponent<Camera>().enabled = true;
				Camera.main.fieldOfView=40;
				_currentState = this.smoothLookAtBall;
				// The ball is looked up once and cached; later switches reuse the cached
				// transform.
				target = getBallTransform();
				break;

			case CAMERA_TYPES.JUST_LOOK_AT_BALL:
				_currentState = this.justLookAtBall;
				target = getBallTransform();
				transform.GetComponent<Camera>().enabled = true;
				// Jumps to the side camera nearest the ball at the moment of switching; the
				// position is not updated afterwards.
				transform.position=GetSideStadiumCamera().position;
				break;

			case CAMERA_TYPES.SMOOTH_FOLLOW_BALL:
				_currentState = this.SmoothFollowBall;
				target = getBallTransform();
				// With both distances equal, the Lerp in SmoothFollowBall returns that value: for
				// example, 6 and 6 give 6. The follow distance stays fixed unless currentDistance
				// changes.
				currentDistance = distance;
				oldDistance = distance;
				transform.GetComponent<Camera>().enabled = true;
				Camera.main.fieldOfView=40;
				break;

			case CAMERA_TYPES.SWITCH_TO_NEAREST_STADIUM_CAMERA:
				// While STEADY is active, requests for the nearest camera are ignored, although
				// cameraType already holds the new type.
				if(_currentState == steady)
					return;
				
				_currentState = this.nearestStadiumCamera;
				target = getBallTransform();
				transform.GetComponent<Camera>().enabled = true;
				Camera.main.fieldOfView=60;
				// The nearest camera is chosen once here; nearestStadiumCamera keeps its X and Z
				// while turning toward the ball.
				nearestTargetPos = GetNearestStadiumCamera().position;
				break;

			case CAMERA_TYPES.SHOW_UMPIRE_DECISION:
				_currentState =null;
				transform.GetComponent<Camera>().enabled = true;
				FieldViewCamera.enabled=false;
				BatsManRunningCamera.enabled=false;
				// Clears the callback and has the in-game controller return to the pitch state 1.5
				// seconds later.
				InGamecontroller.SharedInstance.setCurrentInGameStateAfter(INGAME_STATES.SHOW_PITCH, 1.5f);
			break;

			case CAMERA_TYPES.STEADY:
				_currentState = this.steady;
				transform.GetComponent<Camera>().enabled = true;
			break;

			case CAMERA_TYPES.WK_STUMPING_CAMERA:
				_currentState = this.stumpingCamera;
				DisabledAllCameras();
				// stumpRightSide chooses which of the two stumping cameras renders.
				if(WicketKeeper.SharedInstance.stumpRightSide == true)
				WK_RH_StumpingCamera.enabled = true;
			    else
			     WK_LH_StumpingCamera.enabled = true;

			break;

			case CAMERA_TYPES.DISSAPOINTMENT_Camera:
				_currentState = this.dissappointment;
				transform.GetComponent<Camera>().enabled = false;
				DissapointCamera.enabled = true;
				FieldViewCamera.enabled=false;
				BatsManRunningCamera.enabled=false;
			break;

			case CAMERA_TYPES.EXIT_GROUND_CAMERA:
				_currentState = this.exitGroundCamera;
				DisabledAllCameras();

			    transform.GetComponent<Camera>().enabled = false;
				// Unparenting first lets the saved world pose apply without the batsman's
				// transform. Re-parenting afterwards keeps that offset, so the camera moves with
				// the batsman.
				ExitCamera.transform.parent=null;
				ExitCamera.transform.position=ExitCameraPosition;
				ExitCamera.transform.eulerAngles=ExitCameraAngles;
				ExitCamera.transform.parent=BatsmanScript.SharedInstance.transform;
				ExitCamera.enabled = true;
				FieldViewCamera.enabled=false;
				BatsManRunningCamera.enabled = false;                      
			break;

			case CAMERA_TYPES.BATSMAN_ENTRING_GROUND_CAMERA:
				_currentState = this.enterGroundCamera;
				target = BatsmanScript.SharedInstance.transform;
				DisabledAllCameras();
				BatsmanEnteringCamera.enabled=true;
				BatsmanEnteringCamera.GetComponent<Animation>().Play();
			break;

			case CAMERA_TYPES.SHOW_CHEERS_GIRLS:
				_currentState = this.cheerGirls;
				DisabledAllCameras();
				CheerGirlsCamera.enabled = true;
				CheerGirlsCamera.GetComponent<Animation>().Play();
			break;
		}
	}

	/// <summary>
	/// Resets to the base layout: the main camera is on, each listed auxiliary camera is off, and
	/// the ground-view, bowler and cheer animations are stopped. It also hides the fireworks
	/// effect. FieldViewCamera and BatsManRunningCamera are not touched here, so each caller sets
	/// them.
	/// </summary>
	public void DisabledAllCameras()
	{
		transform.GetComponent<Camera>().enabled = true;
        EntireGroundViewCamera.enabled = false;
        EntireGroundViewCamera.GetComponent<Animation>().Stop();

		UmpireDecisionCamera.enabled = false;

		WK_RH_StumpingCamera.enabled = false;
		WK_LH_StumpingCamera.enabled = false;
		DissapointCamera.enabled =false;
		ExitCamera.enabled = false;
		BatsmanEnteringCamera.enabled = false;
		TossCamera.enabled=false;
		BowlerReturnBackCamera.enabled=false;
		BowlerReturnBackCamera.GetComponent<Animation>().Stop();;
		CheerGirlsCamera.enabled = false;
		CheerGirlsCamera.GetComponent<Animation>().Stop();
		ShotAccuracyCamera.enabled = false;
		NewEffectsParticleCamera.enabled = false;
		InGamecontroller.SharedInstance._newFireWorksEffect.SetActive (false);

	}

	/// <summary>
	/// Polled every frame in ground-view mode. When the fly-over clip ends, it moves the game to
	/// the toss screen in batting/bowling mode and otherwise to the target screen, skipping a state
	/// that is already current. It then clears the callback so the change happens once.
	/// </summary>
	public void showEntireGroundView()
	{
	
		if(EntireGroundViewCamera.GetComponent<Animation>().isPlaying == false)
		{
            EntireGroundViewCamera.GetComponent<Animation>().Stop();
            if (InGamecontroller.SharedInstance.isBattingBowling && InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN)
            {
                InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TOSS_SCREEN);
            }
            else if (InGamecontroller.SharedInstance.currentState != INGAME_STATES.TARGET_SCREEN)
            {
                InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TARGET_SCREEN);
            }
			_currentState=null;
		}
	}
	private void bowlerReturnBack()
	{
	}
	public void showPitch()
	{
		// Reapplies the field view rectangle every frame while the pitch view is active.
		FieldViewCamera.rect = GameManager.SharedInstance.isButtonMode &&
			InGamecontroller.SharedInstance.isPlayerBatting ?
				new Rect(-2.52f,-0.14f,9.06f,6.74f) : new Rect(-2.52f,-0.14f,9.06f,6.74f);
		transform.GetComponent<Camera>().enabled=true;
	}
	public void followBowler()
	{
		transform.GetComponent<Camera>().enabled=true;
	}

	#region Smooth Look At Ball

	/// <summary>
	/// Each frame the camera turns a fraction Time.deltaTime * 4 of the way toward the ball. At 60
	/// fps that is about 0.067 of the remaining angle, so the turn eases out instead of snapping.
	/// </summary>
	void smoothLookAtBall () 
	{
		Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 4.0f );
	}
	#endregion
	void justLookAtBall()
	{
		// While a fielder holds the ball, the camera keeps its last orientation.
		if(BallScript.SharedInstance.isBallInFielderHand == true)
			return;
		gameObject.transform.LookAt(target);
		// Field of view drifts slowly toward 60, moving 0.2 * deltaTime of the gap each frame.
		Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 60, 0.2f * Time.deltaTime);
	}

	/// <summary>
	/// Puts the camera distance units behind the ball along the camera's own current yaw, at world
	/// height height, and then aims at the ball. For example, with yaw 0, the ball at (10, 2, 50)
	/// and distance 6, the camera goes to (10, 55, 44).
	/// </summary>
	void SmoothFollowBall()
	{
		transform.GetComponent<Camera>().enabled = true;

		if (!target)
			return;

		var y = target.eulerAngles.y;

		var wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = wantedHeight;
		
		distance = Mathf.Lerp(oldDistance, currentDistance, distanceDamping * Time.deltaTime);
		Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 55, 0.5f * Time.deltaTime);
		
		currentHeight = height;	
		
		var rotation = Quaternion.Euler (0, currentRotationAngle, 0);	
		
		transform.position = target.position;
		transform.position -= rotation * Vector3.forward * distance;
		transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);
		transform.LookAt (target);
	}

	/// <summary>
	/// Holds the chosen camera's X and Z at the fixed height and narrows the field of view toward
	/// 30 while looking at the ball. It stays frozen while a fielder holds the ball.
	/// </summary>
	void nearestStadiumCamera()
	{
		transform.GetComponent<Camera>().enabled = true;

		if (!target)
			return;
		if(BallScript.SharedInstance.isBallInFielderHand == true)
			return;

		var y = target.eulerAngles.y;
		
		var wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = wantedHeight;

		distance = Mathf.Lerp(oldDistance, currentDistance, distanceDamping * Time.deltaTime);
		currentHeight = height;
		
		var rotation = Quaternion.Euler(0, currentRotationAngle, 0);

		transform.position = new Vector3 (nearestTargetPos.x, currentHeight, nearestTargetPos.z);
		Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 30, 0.5f * Time.deltaTime);
		transform.LookAt (target);

	}

	/// <summary>
	/// Linear search for the tagged stadium camera closest to the ball, skipping destroyed entries.
	/// The strict &lt; keeps the first of several cameras at equal distance.
	/// </summary>
	Transform GetNearestStadiumCamera()
	{
		float distance = Mathf.Infinity;
		int    index	   = -1;
		for(int index1 = 0; index1 < Cameras.Length; index1 ++ )
		{
			if(Cameras[index1]!=null){
			var diff = Vector3.Distance(Cameras[index1].transform.position,getBallTransform().position);
			if(diff < distance)
			{
				distance = diff;

				index = index1;
			        continue;
				}
			}
		}
		return Cameras[index].transform;
	}
	/// <summary>
	/// Same nearest-to-ball search, run over the side cameras.
	/// </summary>
	Transform GetSideStadiumCamera()
	{
		float distance = Mathf.Infinity;
		int    index	   = -1;
		for(int index1 = 0; index1 < SideCameras.Length; index1 ++ )
		{
			if(SideCameras[index1]!=null){
			var diff = Vector3.Distance(SideCameras[index1].transform.position,getBallTransform().position);
			if(diff < distance)
			{
				distance = diff;

				index = index1;
			continue;
				}
			}
		}
		return SideCameras[index].transform;
	}


	/// <summary>
	/// Finds the object tagged Ball and caches its transform. If there is none, it returns null and
	/// searches again on the next call.
	/// </summary>
	public Transform getBallTransform()
	{
		if(Ball == null){
			GameObject ballGameObject = GameObject.FindGameObjectWithTag("Ball");
			if(ballGameObject != null){
			   Ball = ballGameObject.transform;
			}
		}
		return Ball;
	}
	void showUmpireDecision()
	{
	}

	/// <summary>
	/// Cleared after the first fun-mode back-view animation plays.
	/// </summary>
	public bool isBackView_Anim_playOnce = true;
	void steady()
	{
		transform.GetComponent<Camera>().enabled = true;
	}

	void stumpingCamera()
	{

	}

	void dissappointment()
	{

	}

	void exitGroundCamera()
	{

	}

	void enterGroundCamera()
	{
	}
	void cheerGirls()
	{
		
	}
	/// <summary>
	/// Chase pose: eases yaw toward the target's yaw at 3 * deltaTime and height toward target
	/// height + 5 at 2 * deltaTime, then sits 40 units behind along that yaw.
	/// </summary>
	void smoothFollowBack(){
		float posX = 40.0f;
		float height = 5.0f;
		float widthDamping=2;
		float rotateDamping=3;
		var y = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, y, rotateDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, widthDamping * Time.deltaTime);
		var rotation = Quaternion.Euler(0, currentRotationAngle, 0);
		transform.position = target.position;
		transform.position -= rotation * Vector3.forward * posX;
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		transform.LookAt (target);

	}
}
