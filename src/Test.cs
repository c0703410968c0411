using UnityEngine;

/// <summary>
/// Holds inspector references only; Start and Update do nothing.
/// </summary>
public class Test : MonoBehaviour {
	public Transform Ball;
	Vector3 relativePosition;
	public Transform TempObject;
	public Transform Swipe;
	// Use this for initialization
	void Start () {
	}

	public float time;
	// Update is called once per frame
	void Update () {
	}
}
