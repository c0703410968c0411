using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class PowerUpExplore
{
	ITestOutputHelper o;
	public PowerUpExplore(ITestOutputHelper o) { this.o = o; }

	void Trace(HostGame game, int frames)
	{
		InGamecontroller igc = InGamecontroller.SharedInstance;
		string last = "";
		for (int i = 0; i < frames; i++)
		{
			game.Frames(1);
			string now = igc.currentState + " " + Umpire.SharedInstance.currentDecision + " runs=" + igc.CurrentMatchRuns + " wk=" + igc.WicketCount + " spring=" + igc.use_Power_SpringBat + " vamp=" + igc.use_Power_VampireBatsMan + " fire=" + igc.use_Power_FireBall + " speed=" + igc.use_Power_SpeedBall + " bmad=" + igc.use_Power_BatMadUmpire + " wmad=" + igc.use_Power_BallMadUmpire;
			if (now != last) { o.WriteLine("  @" + i + " " + now + " ball=" + BallScript.SharedInstance.transform.position); last = now; }
			if (i % int.Parse(Environment.GetEnvironmentVariable("EVERY") ?? "5") == 0)
			{
				BallScript b = BallScript.SharedInstance;
				o.WriteLine(i + " " + igc.currentState + " bat=" + BatsmanScript.SharedInstance.currentState + " ball=" + b.transform.position + " v=" + b.GetComponent<Rigidbody>().velocity
					+ " spring=" + igc.use_Power_SpringBat + " vamp=" + igc.use_Power_VampireBatsMan + " fire=" + igc.use_Power_FireBall + " speed=" + igc.use_Power_SpeedBall + " runs=" + igc.CurrentMatchRuns + " umpire=" + Umpire.SharedInstance.currentDecision + " sel=" + igc.isSelectPowerUp);
			}
		}
		foreach (var e in EngineLoop.Errors) o.WriteLine("ERR " + e.ToString());
	}

	[Fact]
	public void Explore()
	{
		HostGame game = Play.Launch();
		EngineLoop.Seed(int.Parse(Environment.GetEnvironmentVariable("SEED") ?? "1"));
		string item = Environment.GetEnvironmentVariable("ITEM") ?? "SPRING_BAT";
		string mode = Environment.GetEnvironmentVariable("MODE") ?? "bat";
		PlayerPrefs.SetInt(GameManager.SharedInstance.StoreProducts[(int)Enum.Parse(typeof(STORE), item)], 1);
		game.Restart();
		game.Click(100, 300);
		if (mode == "bowl") game.Click(445, 500);
		if (Environment.GetEnvironmentVariable("SWIPE") != null) game.Click(824, 506);
		game.Click(930, 610);
		for (int i = 0; i < 40 && InGamecontroller.SharedInstance?.currentState != INGAME_STATES.SHOW_PITCH; i++)
		{
			game.Click(930, 610);
			game.Wait(0.5f);
		}
		o.WriteLine(game.Screen());
		game.Wait(1);
		game.Click(899, 358);
		if (mode == "bowl") { game.Click(400, 400); game.Click(400, 400); game.Click(400, 400); }
		o.WriteLine(game.Screen());
		for (int i = 0; i < 20 && InGamecontroller.SharedInstance.currentState != INGAME_STATES.START_BOWLING; i++) game.Frames(1);
		game.Click(927, 123);
		o.WriteLine(game.Screen());
		if (Environment.GetEnvironmentVariable("LOFT") != null) { for (int i = 0; i < 60 && !EngineLoop.Drawn.Exists(d => d.Texture == "FHC_BTN_INGAME_HUD_LOFT_NORMAL"); i++) game.Frames(1); game.Click(899, 349); }
		for (int i = 0; i < 200 && BallScript.SharedInstance.transform.position.z < float.Parse(Environment.GetEnvironmentVariable("SWIPEZ") ?? "0"); i++) game.Frames(1);
		if (Environment.GetEnvironmentVariable("LOFT") != null) o.WriteLine("loft " + InGamecontroller.SharedInstance.isLaftShot);
		o.WriteLine("swipe at z " + BallScript.SharedInstance.transform.position.z);
		string sw = Environment.GetEnvironmentVariable("SWIPE");
		if (sw != null) { var p = Array.ConvertAll(sw.Split(','), float.Parse); game.Swipe(p[0], p[1], p[2], p[3]); }
		Trace(game, 400);
		o.WriteLine(game.Screen());
	}
}
