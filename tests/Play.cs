using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Launches the game through the host with a fresh settings file, as a first start on a new phone, plays it as a player
// would and reads the screen.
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

	// Answers each screen as a plain player would until `done` (at most 30000 steps): Next on the target, select and
	// innings screens (openers and bowlers as offered, the first batsman still in after a wicket), BAT on winning the toss,
	// a tap on the pitch for each ball. Batting: the loft toggle before the ball if `loft`, `shot` once the ball is on its
	// way (a tap on a shot button by default), RUN when it shows after a hit. Bowling: the cursor where it is, the meter
	// stopped after half a second, the spin as it comes.
	public static void PlayUntil(HostGame game, Func<bool> done, Action<HostGame> shot = null, bool loft = false)
	{
		bool shotPlayed = false, ran = false;
		for (int frame = 0; frame < 30000 && !done(); frame++)
		{
			GAME_STATE screen = GameStates.currentState;
			INGAME_STATES state = Game == null ? INGAME_STATES.NONE : Game.currentState;
			if (screen == GAME_STATE.START_BATSMAN_SELECT_SCREEN || screen == GAME_STATE.INNINGS_END || (screen == GAME_STATE.BOWLER_SELECT_SCREEN && !Game.isPlayerBatting)
				|| (screen == GAME_STATE.INGAME && state == INGAME_STATES.TARGET_SCREEN))
				game.Click(905, 610);
			else if (screen == GAME_STATE.BATSMAN_SELECT_SCREEN && Game.isPlayerBatting)
			{
				game.Click(400, 152 + 37 * GameManager.SharedInstance.PlayerTeam.FindIndex(p => p.isAvailable));
				game.Click(905, 610);
			}
			else if (screen != GAME_STATE.INGAME)
				game.Frames(1);
			else if (state == INGAME_STATES.TOSS_RESULT && game.Label("       You won") != null)
			{
				game.Click(330, 360);
				game.Click(905, 610);
			}
			else if (state == INGAME_STATES.SHOW_PITCH)
			{
				shotPlayed = ran = false;
				game.Frames(10);
				if (Game.currentState == INGAME_STATES.SHOW_PITCH)
					game.Click(480, 400);
				if (loft && Game.isPlayerBatting)
				{
					game.Wait(0.5f);
					game.Click(899, 349);
				}
			}
			else if (!Game.isPlayerBatting && state == INGAME_STATES.SET_BALL_CURSOR)
				game.Click(480, 500);
			else if (!Game.isPlayerBatting && state == INGAME_STATES.SET_BOWLING_SPEED)
			{
				game.Wait(0.5f);
				game.Click(480, 400);
			}
			else if (!Game.isPlayerBatting && state == INGAME_STATES.SET_SPIN_DIR)
				game.Click(480, 300);
			else if (Game.isPlayerBatting && state == INGAME_STATES.READY_TO_PLAY && !shotPlayed && BallScript.SharedInstance.useTranslate == 1
				&& BallScript.SharedInstance.transform.position.z > -12f)
			{
				shotPlayed = true;
				(shot ?? (g => g.Click(620, 420)))(game);
			}
			else if (state == INGAME_STATES.READY_TO_PLAY && !ran && BallScript.SharedInstance.isHitToBat && Shows("FHC_BTN_INGAME_HUD_RUN_NORMAL"))
			{
				ran = true;
				game.Click(899, 349);
			}
			else
				game.Frames(1);
		}
	}

	// Answers the screens until the bowler stands ready for the next ball.
	public static void ToBall(HostGame game)
	{
		PlayUntil(game, () => GameStates.currentState == GAME_STATE.INGAME && Game?.currentState == INGAME_STATES.SHOW_PITCH);
		Assert.Equal(INGAME_STATES.SHOW_PITCH, Game.currentState);
	}

	public static bool Shows(string texture) { return EngineLoop.Drawn.Exists(d => d.Texture == texture); }

	// the text of the label drawn at this place, or null
	public static string LabelAt(float x, float y)
	{
		GuiItem item = EngineLoop.Drawn.Find(d => d.Kind == "label" && d.Rect.x == x && d.Rect.y == y);
		return item == null ? null : item.Text;
	}
}
