using UnityEngine;

public class GachaSpinAnimation : MonoBehaviour {
	public int numberOfFrames;
	public int StartFrame;
	public int currentframe;
	public float numberOfColumns;
	public float numberOfRows;
	
	int uvAnimationTileX1 = 1; 
	int uvAnimationTileY= 3; 
	float framesPerSecond = 4f;
	
	void OnEnable() 
	{ 
		uvAnimationTileX1 = 1; 
		uvAnimationTileY= 3; 
		framesPerSecond = 10;
	}
	
	void FixedUpdate() 
	{ 
		float index = (int)(Time.time * framesPerSecond); 
		index = index % (uvAnimationTileX1 * uvAnimationTileY);
		if(index > 12)
		{
			index = 0;
		}
		
		Vector2 size = new Vector2 ((float)1.0 / numberOfColumns, (float)1.0 / numberOfRows); 
		float uIndex = index % uvAnimationTileX1; 
		float vIndex = index / uvAnimationTileX1; 
		
		Vector2 offset = new Vector2 (uIndex * size.x, (1.0f - size.y) - vIndex * size.y); 
		
		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale ("_MainTex", size);
		
	} 
}
