using UnityEngine;
/// <summary>
/// Removes a one-shot sound object when playback ends.
/// </summary>
public class CatchSound : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{	
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// If the clip never started, the object is destroyed on the first frame.
		if ((GetComponent<AudioSource>().isPlaying) == false) {
		UnityEngine.Object.Destroy (gameObject);
		}
		
	}
}
