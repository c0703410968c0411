/*
 * Restarts the animation on every object tagged CheerGirls. The tag search runs on each call, so
 * newly active dancers are included.
 */
using UnityEngine;

public class CheerGirls : MonoBehaviour 
{
	private static CheerGirls _instance = null;

	public static CheerGirls SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(CheerGirls)) as CheerGirls;
			}
			return _instance;
		}
	}
	public GameObject[] cheerGirls;
	// Use this for initialization
	void Start () {
	
	}

	public void StartCheerGirls()
	{
		cheerGirls = GameObject.FindGameObjectsWithTag ("CheerGirls");
		for (int i=0; i<cheerGirls.Length; i++) {
			// Stopping first rewinds a clip that is already playing, so Play starts it from the
			// beginning.
			cheerGirls[i].transform.GetComponent<Animation>().Stop();
			cheerGirls[i].transform.GetComponent<Animation>().Play ();
			}

	}
}
