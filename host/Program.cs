using System;
using System.IO;

// The start: `dotnet run --project host [-- --prefs FILE] [--app-status-server PORT] [--seed N] [SCRIPT]`. Reads commands
// (click X Y, swipe X1 Y1 X2 Y2, wait SECONDS, frames N, back, clock HOURS, show, tagged TAG, sound, restart) from SCRIPT or standard
// input, in the 960x640 screen, and prints what the screen shows after each one. --app-status-server starts the
// stand-in app-status server on that port of this machine and points the game's server calls at it.
public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = "freehitcricket.prefs";
		TextReader input = Console.In;
		int seed = -1;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs" && i + 1 < args.Length)
				prefs = args[++i];
			else if (args[i] == "--app-status-server" && i + 1 < args.Length)
			{
				AppStatusServer.Start(int.Parse(args[++i]));
				UnityEngine.EngineLoop.ServerUrl = "http://127.0.0.1:" + args[i];
			}
			else if (args[i] == "--seed" && i + 1 < args.Length)
				seed = int.Parse(args[++i]);
			else
				input = new StreamReader(args[i]);
		}
		UnityEngine.EngineLoop.Quiet = Environment.GetEnvironmentVariable("FHC_LOG") == null;
		HostGame game = new HostGame(prefs);
		if (seed >= 0)
			UnityEngine.EngineLoop.Seed(seed);
		Console.Write(game.Screen());
		string line;
		while ((line = input.ReadLine()) != null)
		{
			if (line.Trim() == "quit")
				break;
			string shown = game.Run(line);
			if (shown.Length > 0)
				Console.Write("> " + line.Trim() + "\n" + shown);
		}
		UnityEngine.EngineLoop.Quit();
		return 0;
	}
}
