/*
 * Counts down from Starttime on the Value text mesh and destroys that object once the rounded-up
 * remaining time reaches zero.
 */
using UnityEngine;

public class CubeRotate : MonoBehaviour {
	public  float restseconds = 0;
	public  float i;
	public int Starttime = 3;
	public int roundedrestseconds = 3;
	public GameObject val;
	public string text;
	void Start()
	{
		val = GameObject.Find ("Value");
	}
	void Update()
	{
		if (roundedrestseconds > 0) {
			val.GetComponent<TextMesh> ().text = text;
			i = i + Time.deltaTime;
			restseconds = Starttime - i;
			// With Starttime 3 and i = 0.4, restseconds is 2.6, which rounds up to 3.
			roundedrestseconds = Mathf.CeilToInt (restseconds);
			text = string.Format ("{0}", roundedrestseconds);
			if(roundedrestseconds == 0)
			Destroy(val);
		}
		}
}
