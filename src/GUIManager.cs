using UnityEngine;

//Runs the current screen of GameStates in every GUI pass, and turns the device back key into gui.isBackKeyPressed
public class GUIManager : MonoBehaviour
{
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			gui.isBackKeyPressed = true;
			gui.backKeycount++;
		}
	}

	void OnGUI()
	{
		gui.setGUIScale();
		if (GameStates.currentStateFunction != null)
		{
			GameStates.currentStateFunction();
		}
	}
}
