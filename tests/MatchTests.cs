using System;
using UnityEngine;
using Xunit;
using static Play;

// Quick matches played through the host's InGame scene from the main menu, as a player would.
public class MatchTests
{
	static BatsmanScript Striker { get { return BatsmanScript.SharedInstance; } }

	// Set-up screen choices (x, y of each click): modes, overs, controls.
	static readonly float[] Bowl = { 462, 508 }, BatBowl = { 552, 508 }, TwentyOvers = { 868, 251 }, Swipe = { 824, 506 };

	// QUICK MATCH, the given choices on the set-up screen, then Next.
	static HostGame Start(int seed, params float[][] choices)
	{
		HostGame game = Play.Launch();
		EngineLoop.Seed(seed);
		game.Click(100, 300);
		foreach (float[] c in choices)
			game.Click(c[0], c[1]);
		game.Click(905, 610);
		return game;
	}

	// Answers each screen as a plain player would until `done` (at most 30000 steps): Next on the target, select and
	// innings screens (openers and bowlers as offered, the first batsman still in after a wicket), BAT on winning the toss,
	// a tap on the pitch for each ball. Batting: the loft toggle before the ball if `loft`, `shot` once the ball is on its
	// way (a tap on a shot button by default), RUN when it shows after a hit. Bowling: the cursor where it is, the meter
	// stopped after half a second, the spin as it comes.
	static void PlayUntil(HostGame game, Func<bool> done, Action<HostGame> shot = null, bool loft = false)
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

	// Plays balls (each with `shot`) until one ends with `ended` true; answers the screens meanwhile.
	static void PlayBallsUntil(HostGame game, Func<bool> ended, Action<HostGame> shot = null, bool loft = false)
	{
		PlayUntil(game, () => ended() || GameStates.currentState == GAME_STATE.GAME_DECISION, shot, loft);
	}

	static void Leave(HostGame game) { }

	[Fact]
	public void SetUpChoicesStartTheMatchWithThem()
	{
		HostGame game = Start(1, new float[] { 237, 265 }, new float[] { 616, 248 }, new float[] { 522, 375 }, BatBowl, new float[] { 760, 250 },
			new float[] { 860, 373 }, Swipe);
		game.Wait(1);

		Assert.Equal(INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW, Game.currentState);
		Assert.Equal("EDGBASTON(Clone)", GameObject.FindGameObjectWithTag("Stadium").name);
		Assert.Equal(2, GameManager.SharedInstance.playerTeamIndex);	// one on from INDIA skips PAKISTAN, the opponent
		Assert.Equal(1, GameManager.SharedInstance.opponentTeamIndex);
		Assert.True(Game.isBattingBowling);
		Assert.Equal(5, Game.TotalOversToPlay);
		Assert.True(GameManager.SharedInstance.isBackview);
		Assert.False(GameManager.SharedInstance.isButtonMode);
		Assert.Equal(2, PlayerPrefs.GetInt("DifficultyIndex"));
	}

	[Fact]
	public void TheTossWinnerBowlsAndTheComputerPicksItsOpeners()
	{
		HostGame game = Start(3, BatBowl);
		PlayUntil(game, () => Game.currentState == INGAME_STATES.TOSS_RESULT);
		game.Wait(0.1f);
		Assert.NotNull(game.Label("       You won the toss"));

		game.Click(530, 360);
		game.Click(905, 610);
		PlayUntil(game, () => Game.currentState == INGAME_STATES.SHOW_PITCH);

		Assert.False(Game.isPlayerBatting);
		Assert.Same(GameManager.SharedInstance.OpponentTeam[0], Striker.BatsmanObject);
		Assert.Same(GameManager.SharedInstance.OpponentTeam[1], Striker.RunnerObject);
		Assert.Contains(BowlerScript.SharedInstance.BowlerObject, GameManager.SharedInstance.PlayerTeam);
		Assert.NotNull(game.Label(BowlerScript.SharedInstance.BowlerObject.Name + " To " + Striker.BatsmanObject.Name));
	}

	[Fact]
	public void ASwipeOnTimeHitsTheBallAndTheRunCounts()
	{
		HostGame game = Start(1, Swipe);
		PlayBallsUntil(game, () => Game.CurrentMatchRuns > 0, g => g.Swipe(480, 500, 380, 300));

		Assert.Equal(1, Game.CurrentMatchRuns);
		Assert.True(BallScript.SharedInstance.isHitToBat);
		PlayUntil(game, () => Game.currentState == INGAME_STATES.SHOW_PITCH);
		Assert.NotNull(game.Label("  1/0"));
		Assert.NotNull(game.Label(" 0.1"));
	}

	[Fact]
	public void ABallLeftAloneCanHitTheStumpsAndANewBatsmanComesIn()
	{
		HostGame game = Start(3, TwentyOvers);
		PlayBallsUntil(game, () => Game.WicketCount > 0, Leave);
		Player_Details first = Striker.BatsmanObject;

		Assert.Equal("Bowled out", first.outStatus);
		PlayUntil(game, () => Game.currentState == INGAME_STATES.SHOW_PITCH && GameStates.currentState == GAME_STATE.INGAME);
		Assert.NotSame(first, Striker.BatsmanObject);
		Assert.NotNull(game.Label(Striker.BatsmanObject.Name + " *"));
		Assert.NotNull(game.Label("  0/1"));
	}

	[Fact]
	public void ABallOverTheRopeScoresFourOrSixWithTheUmpiresSignal()
	{
		HostGame game = Start(1, TwentyOvers);
		int before = 0;
		PlayBallsUntil(game, () =>
		{
			if (Game.currentState == INGAME_STATES.SHOW_PITCH)
				before = Game.CurrentMatchRuns;
			return Umpire.SharedInstance.currentDecision == UMPIRE_DECISION.FOUR || Umpire.SharedInstance.currentDecision == UMPIRE_DECISION.SIX;
		}, null, true);

		Assert.Equal(INGAME_STATES.UMPIRE_DECISION, Game.currentState);
		Assert.Equal(Umpire.SharedInstance.currentDecision == UMPIRE_DECISION.FOUR ? 4 : 6, Game.CurrentMatchRuns - before);
		game.Wait(0.5f);
		Assert.True(Shows(Umpire.SharedInstance.currentDecision == UMPIRE_DECISION.FOUR ? "TEX_EFFECT_4_RUNS" : "TEX_EFFECT_6_RUNS"));
	}

	[Fact]
	public void ALoftedShotCanBeCaught()
	{
		HostGame game = Start(1, TwentyOvers);
		PlayBallsUntil(game, () => Game.WicketCount > 0, null, true);

		Assert.Equal("Caught out", Striker.BatsmanObject.outStatus);
		Assert.Equal(UMPIRE_DECISION.OUT, Umpire.SharedInstance.currentDecision);
	}

	[Fact]
	public void TheBowlerPlacesTheBallAndAMeterStoppedTooLowIsANoBall()
	{
		HostGame game = Start(2, Bowl);
		PlayUntil(game, () => Game.currentState == INGAME_STATES.SET_BALL_CURSOR);
		Vector3 cursor = BallCursor.SharedInstance.transform.position;
		game.Swipe(480, 500, 560, 470);
		Assert.NotEqual(cursor, BallCursor.SharedInstance.transform.position);
		Assert.Equal(INGAME_STATES.SET_BOWLING_SPEED, Game.currentState);

		while (BallIndicatorScript.SharedInstance.indicatorCurrentValue == 0f || BallIndicatorScript.SharedInstance.indicatorCurrentValue > 0.1f)
			game.Frames(1);
		game.Click(480, 400);
		Assert.True(BallIndicatorScript.SharedInstance.isNoBall);
		game.Click(480, 300);
		Assert.Equal(INGAME_STATES.START_BOWLING, Game.currentState);
		PlayUntil(game, () => Game.currentState == INGAME_STATES.SHOW_PITCH);

		Assert.Equal(1, Game.TotalGameExtras);
		Assert.Equal(0, Game.goodBallCnt);
		Assert.True(Game.isFreeHit);

		PlayUntil(game, () => GameStates.currentState == GAME_STATE.GAME_DECISION);
		Assert.True(Game.WicketCount > 0);
		Assert.NotNull(game.Label("... By "));
	}

	[Fact]
	public void AnOverMovesTheOversTheStrikeAndTheBowler()
	{
		HostGame game = Start(1);
		PlayUntil(game, () => Game.currentState == INGAME_STATES.SHOW_PITCH);
		Player_Details firstBowler = BowlerScript.SharedInstance.BowlerObject;
		for (int ball = 1; ball <= 6; ball++)
		{
			Player_Details striker = Striker.BatsmanObject;
			PlayUntil(game, () => Game.currentState != INGAME_STATES.SHOW_PITCH);
			PlayUntil(game, () => Game.currentState == INGAME_STATES.SHOW_PITCH && GameStates.currentState == GAME_STATE.INGAME);
			// the batsmen cross on an odd number of runs run (not on a boundary), and change ends at the over's end
			bool boundary = Umpire.SharedInstance.currentDecision == UMPIRE_DECISION.FOUR || Umpire.SharedInstance.currentDecision == UMPIRE_DECISION.SIX;
			bool crossed = Striker.RunningRuns % 2 == 1 && !boundary;
			Assert.Equal(crossed != (ball == 6), !ReferenceEquals(striker, Striker.BatsmanObject));
		}

		Assert.NotNull(game.Label(" 1.0"));
		Assert.NotSame(firstBowler, BowlerScript.SharedInstance.BowlerObject);
		Assert.NotNull(game.Label(BowlerScript.SharedInstance.BowlerObject.Name + " To "));
	}

	[Fact]
	public void AWideIsAnExtraRunAndTheBallIsBowledAgain()
	{
		HostGame game = Start(3, TwentyOvers);
		int balls = 0, runs = 0;
		PlayBallsUntil(game, () =>
		{
			if (Game.currentState == INGAME_STATES.SHOW_PITCH)
			{
				balls = Game.NoOfOversDone * 6 + Game.goodBallCnt;
				runs = Game.CurrentMatchRuns;
			}
			return BallScript.SharedInstance.isWideBall;
		}, Leave);
		PlayUntil(game, () => Game.currentState == INGAME_STATES.SHOW_PITCH);

		Assert.Equal(1, Game.TotalGameExtras);
		Assert.Equal(runs + 1, Game.CurrentMatchRuns);
		Assert.Equal(balls, Game.NoOfOversDone * 6 + Game.goodBallCnt);
	}

	[Fact]
	public void AMatchOfTwoInningsEndsWithTheResultAndItsCoins()
	{
		HostGame game = Start(6, BatBowl);
		PlayUntil(game, () => GameStates.currentState == GAME_STATE.INNINGS_END, null, true);
		int firstInnings = Game.CurrentMatchRuns;
		bool playerBattedFirst = Game.isPlayerBatting;
		game.Click(905, 610);
		PlayUntil(game, () => Game.currentState == INGAME_STATES.SHOW_PITCH);

		Assert.NotEqual(playerBattedFirst, Game.isPlayerBatting);
		Assert.NotNull(game.Label("Target : " + (firstInnings + 1)));
		PlayUntil(game, () => GameStates.currentState == GAME_STATE.GAME_DECISION, null, true);
		game.Wait(0.1f);
		// the chase ends once the target is reached, or after its overs or ten wickets; the player's side won here
		Assert.True(Game.CurrentMatchRuns > firstInnings || Game.NoOfOversDone == 3 || Game.WicketCount == 10);
		Assert.True(Game.isPlayerBatting == Game.CurrentMatchRuns > firstInnings);
		Assert.True(Shows("FHC_TEX_DECISION_WIN"));
		int earned = GameManager.SharedInstance.CurrentCoinsEarned;
		Assert.True(earned > 0);
		Assert.NotNull(game.Label("COINS EARNED : " + earned));
		Assert.NotNull(game.Label("TOTAL COINS : " + (2000 + earned)));

		game.Click(905, 610);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Assert.NotNull(game.Label("" + (2000 + earned)));
	}

	[Fact]
	public void ATieShowsTheTieAndPaysNoCoins()
	{
		HostGame game = Start(1, BatBowl);
		PlayUntil(game, () => GameStates.currentState == GAME_STATE.GAME_DECISION, null, true);
		game.Wait(0.1f);

		Assert.Equal(Game.TargetRuns - 1, Game.CurrentMatchRuns);
		Assert.True(Shows("FHC_TEX_DECISION_MATCH_TIE"));
		Assert.NotNull(game.Label("COINS EARNED : 0"));
		Assert.NotNull(game.Label("TOTAL COINS : 2000"));
	}

	[Fact]
	public void TheSpeedMeterSetsThePaceOfEachBall()
	{
		HostGame game = Start(2, Bowl);
		float[] pace = new float[2];
		for (int i = 0; i < 2; i++)
		{
			PlayUntil(game, () => Game.currentState == INGAME_STATES.SET_BOWLING_SPEED);
			while (Mathf.Abs(BallIndicatorScript.SharedInstance.indicatorCurrentValue - (i == 0 ? 0.3f : 0.9f)) > 0.03f)
				game.Frames(1);
			game.Click(480, 400);
			game.Click(480, 300);
			Rigidbody ball = BallScript.SharedInstance.GetComponent<Rigidbody>();
			while (BallScript.SharedInstance.useTranslate != -1 || ball.isKinematic)
				game.Frames(1);
			pace[i] = ball.velocity.magnitude;
		}

		Assert.True(pace[1] < pace[0] - 10f);
	}

	[Fact]
	public void ATapUnderSwipeControlsIsAShotForALeftHanderToo()
	{
		HostGame game = Start(1, Swipe, new float[] { 522, 375 });
		PlayUntil(game, () => Game.currentState == INGAME_STATES.READY_TO_PLAY);
		Assert.Equal(BATSMAN_TYPE.LH_BATSMAN, Striker.batsManType);

		game.Click(480, 400);
		Assert.Equal(BATSMAN_STATES.HOOK, Striker.currentState);
	}
}
