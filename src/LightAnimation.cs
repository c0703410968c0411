using UnityEngine;

public class LightAnimation : MonoBehaviour {
	public int numberOfFrames;
	public int StartFrame;
	public int currentframe;
	public float numberOfColumns;
	public float numberOfRows;
	public float framesPerSecond = 10.0f;

	void Start () {
		
		currentframe = ((int)(Time.time * framesPerSecond) % numberOfFrames) + StartFrame;
		
		Vector2 size = new Vector2 ((float)1.0/numberOfColumns, (float)1.0/numberOfRows); 
		int uIndex = (int)(currentframe % numberOfColumns); 
		int vIndex = (int)(currentframe / numberOfColumns);
		// Offset
		Vector2 offset = new Vector2 (uIndex * size.x, (1.0f - size.y) - vIndex*size.y); 
		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale ("_MainTex", size);
	}
	
	void FixedUpdate () {
		currentframe = ((int)(Time.time * framesPerSecond) % numberOfFrames) + StartFrame;
		
		Vector2 size = new Vector2 ((float)1.0/numberOfColumns, (float)1.0/numberOfRows); 
		int uIndex = (int)(currentframe % numberOfColumns); 
		int vIndex = (int)(currentframe / numberOfColumns);
		// Offset
		

		Vector2 offset = new Vector2 (uIndex * size.x, (1.0f - size.y) - vIndex*size.y); 
		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale ("_MainTex", size);
	}
}
