/*
 * Animates one particle object across a swipe. setSwipeTrailEffect spawns it at the swipe's start
 * point and stores the end point. Update then eases it toward the end until it is close enough to
 * be destroyed. SharedInstance finds and caches the scene's instance.
 */
using UnityEngine;

public class SwipeTrail : MonoBehaviour {

	public bool showTrailEffect;
	public Vector3 endPos;
	public Camera TrailCamera;
	public Transform swipeParticle;

	private static SwipeTrail _instance = null;

	public static SwipeTrail SharedInstance {
		get{
			if(_instance==null)	
				_instance = FindObjectOfType(typeof(SwipeTrail)) as SwipeTrail;
			return _instance;
		}
	}

	public Transform swipeMovingObject;
	void Update(){
		if(!showTrailEffect || swipeMovingObject == null)return;
		// Moving a fraction of the remaining distance each frame slows the object as it nears
		// endPos, so the 1.2-unit cutoff below is what ends the animation.
		swipeMovingObject.position = Vector3.Lerp(swipeMovingObject.position,endPos,Time.deltaTime*5);
		swipeMovingObject.transform.GetComponent<ParticleAnimator>().sizeGrow = Mathf.Lerp(
			swipeMovingObject.transform.GetComponent<ParticleEmitter>().maxSize,0,
			Time.deltaTime*2);
		if(Vector3.Distance(swipeMovingObject.position,endPos) <= 1.2f){
			showTrailEffect = false;
			Destroy(swipeMovingObject.gameObject,0.3f);
		}
}
	/// <summary>
	/// Screen points are placed at the depth of the new instance on TrailCamera. If an object
	/// already exists, only showFlag changes and the old path is kept.
	/// </summary>
	public void setSwipeTrailEffect(Vector2 StartPos,Vector2 EndPos,bool showFlag){
		if(Application.isEditor && swipeMovingObject == null){
			swipeMovingObject = Instantiate(swipeParticle) as Transform;
			Vector3 screenPos = TrailCamera.WorldToScreenPoint(swipeMovingObject.position);	
			swipeMovingObject.position = TrailCamera.ScreenToWorldPoint (new Vector3(StartPos.x,StartPos.y ,screenPos.z));
			endPos = TrailCamera.ScreenToWorldPoint (new Vector3 (EndPos.x, EndPos.y, screenPos.z));
		}else if(swipeMovingObject == null){
			swipeMovingObject = Instantiate(swipeParticle) as Transform;
			Vector3 screenPos = TrailCamera.WorldToScreenPoint(swipeMovingObject.position);	
			swipeMovingObject.position = TrailCamera.ScreenToWorldPoint (new Vector3(StartPos.x,StartPos.y ,screenPos.z));
			endPos = TrailCamera.ScreenToWorldPoint (new Vector3 (EndPos.x, EndPos.y, screenPos.z));
		}
		showTrailEffect = showFlag;
		
	}
}
