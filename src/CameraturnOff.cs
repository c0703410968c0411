/*
 * Switches this object's camera off whenever its animation is not playing.
 */
using UnityEngine;


public class CameraturnOff : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	void Update () {

		if(GetComponent<Animation>().isPlaying==false){
		transform.GetComponent<Camera>().enabled=false;

		}

	}

}
