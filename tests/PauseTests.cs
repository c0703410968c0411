using UnityEngine;
using Xunit;
using static Play;

// The pause menu of a quick match, quitting to the main menu and resuming the saved match, through the host's InGame scene.
public class PauseTests
{
	// Pause button, close button and the pause menu's entries (x, y of each click).
	static readonly float[] PauseButton = { 915, 30 }, Close = { 800, 140 }, ScoreboardEntry = { 340, 277 }, SettingsEntry = { 96, 29 },
		HelpEntry = { 632, 276 }, AchievementsEntry = { 340, 455 }, StoreEntry = { 632, 367 }, LeaderboardEntry = { 340, 368 },
		MainMenuEntry = { 632, 455 }, Yes = { 379, 420 }, No = { 592, 420 }, Back = { 38, 610 }, QuickMatch = { 100, 300 };

	static void Click(HostGame game, float[] at) { game.Click(at[0], at[1]); }

	// QUICK MATCH, a 3-over BOWL-only match (the ground `groundClicks` to the right), to the first ball.
	static HostGame StartBowling(int groundClicks = 0)
	{
		HostGame game = Play.Launch();
		EngineLoop.Seed(3);
		Click(game, QuickMatch);
		for (int i = 0; i < groundClicks; i++)
			game.Click(616, 251);
		game.Click(460, 505);
		game.Click(930, 610);
		ToBall(game);
		return game;
	}

	// Cursor, speed and spin taken as they come, then the ball is on its way.
	static void Deliver(HostGame game)
	{
		for (int i = 0; i < 4; i++)
		{
			game.Wait(i == 0 ? 0 : 1);
			game.Click(500, 400);
		}
	}

	static string HudScore() { return LabelAt(-96, 497); }
	static string HudOvers() { return LabelAt(-121, 547); }
	static string HudStriker() { return LabelAt(13, 604); }
	static string HudBowler() { return LabelAt(472, 604); }

	static void QuitToMenu(HostGame game)
	{
		Click(game, PauseButton);
		Click(game, MainMenuEntry);
		Click(game, Yes);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
	}

	[Fact]
	public void PauseStopsTheBallAndCloseResumesIt()
	{
		HostGame game = StartBowling();
		Deliver(game);
		game.Wait(0.5f);
		Assert.Equal(INGAME_STATES.START_BOWLING, Game.currentState);
		AudioSource crowd = Game.GetComponent<AudioSource>();
		Assert.True(crowd.isPlaying);
		Vector3 bowler = BowlerScript.SharedInstance.transform.position;

		Click(game, PauseButton);
		game.Wait(5);
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(crowd.isPlaying);
		Assert.Equal(bowler, BowlerScript.SharedInstance.transform.position);

		Click(game, Close);
		Assert.Equal(GAME_STATE.INGAME, GameStates.currentState);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(crowd.isPlaying);
		Assert.Equal(INGAME_STATES.START_BOWLING, Game.currentState);
		ToBall(game);
		Assert.Single(Game.BallsTypeList);
	}

	[Fact]
	public void ScoreboardShowsTheCardsOfTheHud()
	{
		HostGame game = StartBowling();
		Deliver(game);
		ToBall(game);
		string score = HudScore().Trim(), overs = HudOvers().Trim();
		Player_Details striker = BatsmanScript.SharedInstance.BatsmanObject, bowler = BowlerScript.SharedInstance.BowlerObject;

		Click(game, PauseButton);
		Click(game, ScoreboardEntry);
		Assert.Equal(GAME_STATE.SCORE_BOARD, GameStates.currentState);
		Assert.Equal(score, LabelAt(760, 528).Trim());
		Assert.StartsWith(overs + "(3)", LabelAt(585, 528).Trim());
		int row = 127 + 37 * striker.PlayerId;
		Assert.Equal(striker.Name, LabelAt(100, row));
		Assert.Equal("" + striker.BatsmanRuns, LabelAt(720, row));
		Assert.Equal("" + striker.BallsPlayed, LabelAt(805, row));

		game.Click(898, 607);
		row = 124 + 37 * bowler.PlayerId;
		Assert.Equal(bowler.Name, LabelAt(100, row));
		Assert.Equal(overs, LabelAt(535, row));

		Click(game, Back);
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
	}

	[Fact]
	public void PauseMenuScreensOpenAndComeBack()
	{
		HostGame game = StartBowling();
		Click(game, PauseButton);
		Click(game, SettingsEntry);
		Assert.Equal(GAME_STATE.SETTINGS, GameStates.currentState);
		game.Click(823, 194);
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		foreach (float[] entry in new[] { HelpEntry, AchievementsEntry, StoreEntry, LeaderboardEntry })
		{
			Click(game, entry);
			Assert.NotEqual(GAME_STATE.PAUSE_MENU, GameStates.currentState);
			if (entry == StoreEntry)
				Assert.NotNull(game.Label("1500 COINS"));
			if (entry == LeaderboardEntry)
				Assert.NotNull(game.Label("Coming Soon"));
			Click(game, Back);
			Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		}
	}

	[Fact]
	public void MainMenuAsksAndYesSavesTheMatch()
	{
		HostGame game = StartBowling();
		Deliver(game);
		ToBall(game);
		int runs = Game.CurrentMatchRuns;
		Player_Details striker = BatsmanScript.SharedInstance.BatsmanObject;
		Click(game, PauseButton);
		Click(game, MainMenuEntry);
		Assert.NotNull(game.Label("Do you want to return to main menu?"));
		Click(game, No);
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);

		Click(game, MainMenuEntry);
		Click(game, Yes);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Assert.Null(Game);
		Assert.Equal(1, PlayerPrefs.GetInt("QisShowGameSaveDataPopup"));
		Assert.Equal(runs, PlayerPrefs.GetInt("QCurrentMatchRunsSET"));
		string[] saved = PlayerPrefs.GetString("Qopponent" + striker.PlayerId).Split('-');
		Assert.Equal(new[] { "" + striker.BatsmanRuns, "" + striker.BallsPlayed }, new[] { saved[2], saved[7] });
	}

	// Resuming also keeps the ground and the sound and commentary settings (they came back inverted), also on a second resume.
	[Fact]
	public void ResumeAfterRestartRestoresTheMatchItsGroundAndSettingsAndPlaysOn()
	{
		HostGame game = StartBowling(groundClicks: 1);
		string ground = game.Tagged("Stadium");
		Deliver(game);
		ToBall(game);
		string score = HudScore(), overs = HudOvers(), striker = HudStriker(), bowler = HudBowler();
		int goodBalls = BowlerScript.SharedInstance.BowlerObject.goodBallsThrown;
		Resume(game);
		Assert.Equal(INGAME_STATES.SHOW_PITCH, Game.currentState);
		Assert.Equal(new[] { score, overs, striker, bowler }, new[] { HudScore(), HudOvers(), HudStriker(), HudBowler() });
		Assert.Equal(goodBalls, BowlerScript.SharedInstance.BowlerObject.goodBallsThrown);
		Assert.Equal(ground, game.Tagged("Stadium"));
		Assert.Equal(1, GameManager.SharedInstance.soundCount);
		Assert.Equal(1, GameManager.SharedInstance.commentraryCount);
		Assert.Empty(EngineLoop.Errors);

		Deliver(game);
		ToBall(game);
		Assert.Equal(2, Game.BallsTypeList.Count);
		// a save whose mode flags are all 0 resumes in the mode the match was started in, the one its end rests on
		Resume(game, () => PlayerPrefs.SetInt("QisBowlingOnlySET", 0));
		Assert.True(Game.isBowlingOnly);
		Assert.Equal(ground, game.Tagged("Stadium"));
		Assert.Equal(1, GameManager.SharedInstance.soundCount);
		Assert.Equal(1, GameManager.SharedInstance.commentraryCount);
	}

	// Main menu from the pause menu, `beforeRestart`, a restart, QUICK MATCH and yes to the resume offer.
	static void Resume(HostGame game, System.Action beforeRestart = null)
	{
		QuitToMenu(game);
		beforeRestart?.Invoke();
		game.Restart();
		Click(game, QuickMatch);
		Assert.Equal(GAME_STATE.GAMEDATASAVE_POPUP, GameStates.currentState);
		Click(game, Yes);
		game.Wait(1);
	}

	[Fact]
	public void NoStartsANewMatchAndForgetsTheSave()
	{
		HostGame game = StartBowling();
		QuitToMenu(game);
		Click(game, QuickMatch);
		Click(game, No);
		Assert.Equal(GAME_STATE.SELECT_TEAM, GameStates.currentState);
		Assert.Equal(0, PlayerPrefs.GetInt("QisShowGameSaveDataPopup"));
		Click(game, Back);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Click(game, QuickMatch);
		Assert.Equal(GAME_STATE.SELECT_TEAM, GameStates.currentState);
	}
}
