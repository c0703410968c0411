using UnityEngine;

public class Toss_Coin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hidden until the default clip reaches the visible window.
		transform.GetComponent<Renderer> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	 if(GetComponent<Animation> () [GetComponent<Animation> ().clip.name].normalizedTime > .336f){
		transform.GetComponent<Renderer> ().enabled = true;
	 }
	 // Checked after the show test, so past .769 the coin stays hidden.
	 if(GetComponent<Animation> () [GetComponent<Animation> ().clip.name].normalizedTime > .769f){
		transform.GetComponent<Renderer> ().enabled = false;
	 }
	}
}
