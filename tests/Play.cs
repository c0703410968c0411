using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Launches the game through the host with a fresh settings file, as a first start on a new phone, and reads the screen.
public static class Play
{
	public static HostGame Launch()
	{
		EngineLoop.Quiet = true;
		UnbiasedTime.Instance.Offset = TimeSpan.Zero;
		string prefs = Path.Combine(Path.GetTempPath(), "fhc-test-" + Guid.NewGuid().ToString("N") + ".prefs");
		return new HostGame(prefs);
	}

	// a first start, then the game launched again with these coins
	public static HostGame Launch(int coins)
	{
		HostGame game = Launch();
		PlayerPrefs.SetInt("TotalCoinsEarned", coins);
		game.Restart();
		return game;
	}

	public static InGamecontroller Game { get { return InGamecontroller.SharedInstance; } }

	public static bool Shows(string texture) { return EngineLoop.Drawn.Exists(d => d.Texture == texture); }

	// the text of the label drawn at this place, or null
	public static string LabelAt(float x, float y)
	{
		GuiItem item = EngineLoop.Drawn.Find(d => d.Kind == "label" && d.Rect.x == x && d.Rect.y == y);
		return item == null ? null : item.Text;
	}
}
