/*
 * Shows a quick-challenge result banner that slides toward the camera. Each time the object is
 * enabled, Start runs again: it finds AwesomePlane, picks a texture from the win flag and star
 * count, and pushes the plane to z = 15. Update then eases z toward 0 every frame.
 */
using UnityEngine;

public class ChallengesEffects : MonoBehaviour 
{
	public GameObject AwesomeText;
	
	private static ChallengesEffects _instance = null;

	public Vector3 origPos = Vector3.zero;

	public int CurrentStarCount;
	public int tempX;
	public int tempY;
	public bool playSound;

	public static ChallengesEffects SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(ChallengesEffects)) as ChallengesEffects;
			}
			return _instance;
		}
	}

	void Awake()
	{
		// Hides the object as soon as it loads; enabling it later runs OnEnable, which restarts
		// the effect.
		SharedInstance.gameObject.SetActive (false);
	}

	void Start () 
	{
		AwesomeText = GameObject.Find ("AwesomePlane");

		// Only the first non-zero pose is kept, because later runs find origPos already set.
		if (origPos == Vector3.zero) {
			origPos = AwesomeText.transform.position;
		}
		DisplayEffect ();
		AwesomeText.transform.position = new Vector3 (AwesomeText.transform.position.x, AwesomeText.transform.position.y, 15f);

	}
	void Update () {

		// Closes 3.5 * deltaTime of the remaining gap each frame; starting from 15 at 60 fps, the
		// first step is about 0.875.
		AwesomeText.transform.position = new Vector3 (AwesomeText.transform.position.x, AwesomeText.transform.position.y, Mathf.Lerp (AwesomeText.transform.position.z, 0f, Time.deltaTime * 3.5f));




	}


	void OnEnable(){
		Start ();
	}


	void DisplayEffect()
	{
		if (GameManager.SharedInstance.isQuickChallengeWin) {
			// Star counts other than 1 to 3 leave the previous texture in place.
			switch (InGamecontroller.CurrentStarCount) {
			case 1:
				AwesomeText.GetComponent<Renderer> ().material.mainTexture = Images.getTexture (IMAGE_TYPE.TEX_QUICKCHALLENGE_TEXT_WELLDONE);
				break;
			case 2:
				AwesomeText.GetComponent<Renderer> ().material.mainTexture = Images.getTexture (IMAGE_TYPE.TEX_QUICKCHALLENGE_TEXT_FANTASTIC);
				break;
			case 3:
				AwesomeText.GetComponent<Renderer> ().material.mainTexture = Images.getTexture (IMAGE_TYPE.TEX_QUICKCHALLENGE_TEXT_AWESOME);
				break;
			}
		} else {
			AwesomeText.GetComponent<Renderer> ().material.mainTexture = Images.getTexture (IMAGE_TYPE.TEX_QUICKCHALLENGE_TRY_AGAIN);
		}
		
	}
	
}
