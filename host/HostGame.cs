using System;
using System.Globalization;
using System.Text;
using UnityEngine;

// Does Unity's part for the game's scripts: loads the scenes the game asks for (Scenes.cs), runs frames
// at the engine stand-in's fixed step, feeds taps, swipes and keys, and prints what the screen shows.
public class HostGame
{
	public HostGame(string prefsPath)
	{
		EngineLoop.PrefsPath = prefsPath;
		Start();
	}

	// Launches the game as a player would: the MainMenu scene, with GameManager on it.
	public void Start()
	{
		EngineLoop.Reset();
		EngineLoop.SceneBuilder = Scenes.Build;
		EngineLoop.ResourceFallback = MissingArt;
		Scenes.Build("MainMenu");
		Frames(2);
	}

	// The game's art is not here: each image it loads from Resources/TEXTURES is a blank one named after its file.
	static UnityEngine.Object MissingArt(string path, Type type)
	{
		if (!path.StartsWith("TEXTURES/"))
			return null;
		Texture2D texture = new Texture2D(512, 512);
		texture.name = path.Substring(path.LastIndexOf('/') + 1);
		EngineLoop.ResourceTable[path] = texture;
		return texture;
	}

	// Quits the game (it saves what it saves on quit) and launches it again.
	public void Restart()
	{
		EngineLoop.Quit();
		Start();
	}

	public void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			EngineLoop.Frame();
	}

	public void Wait(float seconds)
	{
		Frames(Mathf.CeilToInt(seconds / EngineLoop.FixedStep));
	}

	public void Click(float x, float y)
	{
		EngineLoop.MouseDown(x, y);
		Frames(1);
		EngineLoop.MouseUp(x, y);
		Frames(2);
	}

	// A finger drawn from one point to the other over a fifth of a second.
	public void Swipe(float x1, float y1, float x2, float y2)
	{
		const int steps = 10;
		EngineLoop.MouseDown(x1, y1);
		Frames(1);
		for (int i = 1; i <= steps; i++)
		{
			EngineLoop.MouseMove(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps);
			Frames(1);
		}
		EngineLoop.MouseUp(x2, y2);
		Frames(2);
	}

	public void Back()
	{
		EngineLoop.PressKey(KeyCode.Escape);
		Frames(2);
	}

	// Moves the game's clock (UnbiasedTime) forward by the given hours, e.g. to run out the daily bonus timer.
	public void Clock(double hours)
	{
		UnbiasedTime.Instance.Offset += TimeSpan.FromHours(hours);
		Frames(1);
	}

	// One command of the host's input; answers what the screen shows after it, or an error line.
	public string Run(string line)
	{
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#"))
			return string.Empty;
		try
		{
			switch (w[0])
			{
			case "click": Click(F(w[1]), F(w[2])); break;
			case "swipe": Swipe(F(w[1]), F(w[2]), F(w[3]), F(w[4])); break;
			case "wait": Wait(F(w[1])); break;
			case "frames": Frames(int.Parse(w[1])); break;
			case "back": Back(); break;
			case "clock": Clock(F(w[1])); break;
			case "restart": Restart(); break;
			case "show": break;
			case "tagged": return Tagged(w[1]) + Screen();
			case "sound": return Sound() + Screen();
			default: return "unknown command: " + w[0];
			}
		}
		catch (IndexOutOfRangeException)
		{
			return "missing numbers: " + line.Trim();
		}
		catch (FormatException)
		{
			return "not a number in: " + line.Trim();
		}
		return Screen();
	}

	static float F(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	// The game state and what the last pass drew: labels with their text, textures and buttons by image name.
	public string Screen()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("[").Append(GameStates.currentState);
		if (InGamecontroller.SharedInstance != null)
		{
			sb.Append(" / ").Append(InGamecontroller.SharedInstance.currentState);
			if (Umpire.SharedInstance != null && Umpire.SharedInstance.currentDecision != UMPIRE_DECISION.IDLE)
				sb.Append(" / umpire signals ").Append(Umpire.SharedInstance.currentDecision);
		}
		sb.Append("]\n");
		sb.Append(Scenes.GachaFace());
		foreach (GuiItem item in EngineLoop.Drawn)
		{
			Rect r = item.Rect;
			string what = item.Text != null && item.Text.Length > 0 ? "\"" + item.Text.Replace("\n", "\\n") + "\"" : item.Texture;
			if (what == null || what.Length == 0)
				continue;
			sb.Append(item.Kind).Append(' ').Append(what).Append(' ')
				.Append((int)r.x).Append(',').Append((int)r.y).Append(' ').Append((int)r.width).Append('x').Append((int)r.height).Append('\n');
		}
		return sb.ToString();
	}

	// The names of the scene's active objects with the given tag (e.g. `tagged Stadium`: the ground the match loaded).
	public string Tagged(string tag)
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag))
			sb.Append("tagged ").Append(tag).Append(": ").Append(go.name).Append('\n');
		return sb.ToString();
	}

	// The time scale and the match's crowd sound (the only sound played on the match's controller), e.g. `sound` while paused,
	// or the spin machine's music.
	public string Sound()
	{
		StringBuilder sb = new StringBuilder();
		sb.Append("time scale ").Append(Time.timeScale.ToString(CultureInfo.InvariantCulture)).Append('\n');
		AudioSource crowd = InGamecontroller.SharedInstance != null ? InGamecontroller.SharedInstance.GetComponent<AudioSource>() : null;
		if (crowd != null)
			sb.Append("crowd sound ").Append(crowd.isPlaying ? "playing" : "silent").Append('\n');
		GameObject machine = GameObject.Find("BGSound");
		if (machine != null)
			sb.Append("spin machine music ").Append(machine.GetComponent<AudioSource>().mute ? "muted" : "playing").Append('\n');
		return sb.ToString();
	}

	// A label drawn in the last pass whose text starts with the given words, or null.
	public string Label(string start)
	{
		foreach (GuiItem item in EngineLoop.Drawn)
			if (item.Kind == "label" && item.Text != null && item.Text.StartsWith(start))
				return item.Text;
		return null;
	}
}
