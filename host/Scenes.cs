using System;
using UnityEngine;

// The scenes the game loads by name, built in code as the Unity editor would have saved them:
// the objects, names, tags and components the scripts look up, with their inspector values.
public static partial class Scenes
{
	public static void Build(string level)
	{
		switch (level)
		{
		case "MainMenu": MainMenu(); break;
		case "InGame": InGame(); break;
		case "MINI_GAME_GECHA": MiniGameGecha(); break;
		default: Debug.Log("Host: no scene named " + level); break;
		}
	}

	// A GameObject whose components are added and set up while it is inactive, then woken as a loaded scene does.
	public static GameObject Make(string name, string tag = null, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (tag != null)
			go.tag = tag;
		if (parent != null)
			go.transform.parent = parent;
		return go;
	}

	static void MainMenu()
	{
		GameObject camera = Make("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.SetActive(true);

		Make("BRIT OVAL").SetActive(true);

		GameObject go = Make("GameManager");
		GameManager gm = go.AddComponent<GameManager>();
		gm.timerValue = 24 * 60 * 60;
		gm.newGameFontColor = new Color(1f, 0.8f, 0f, 1f);
		string[] balls = { "5", "12", "20", "28", "36", "50" };
		gm.buttonList = new ToggleAction[balls.Length];
		for (int i = 0; i < balls.Length; i++)
		{
			gm.buttonList[i] = new ToggleAction();
			gm.buttonList[i].currentValue = balls[i];
			gm.buttonList[i].position = new Rect(160, 218 + 50 * i, 630, 42);
		}
		gm.numRows = 13;
		gm.rowSize = new Vector2(514, 82);
		go.SetActive(true);
	}
}
