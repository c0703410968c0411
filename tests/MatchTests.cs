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
	public void ABallLeftAloneCanHitTheStumpsAndANewBatsmanComesInOrBeAWideThatIsBowledAgain()
	{
		HostGame game = Start(3, TwentyOvers);
		PlayBallsUntil(game, () => Game.WicketCount > 0, Leave);
		Player_Details first = Striker.BatsmanObject;

		Assert.Equal("Bowled out", first.outStatus);
		ToBall(game);
		Assert.NotSame(first, Striker.BatsmanObject);
		Assert.NotNull(game.Label(Striker.BatsmanObject.Name + " *"));
		Assert.NotNull(game.Label("  0/1"));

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
	public void ALoftedShotCanBeCaughtOrGoOverTheRopeForFourOrSixWithTheUmpiresSignal()
	{
		HostGame game = Start(1, TwentyOvers);
		PlayBallsUntil(game, () => Game.WicketCount > 0, null, true);

		Assert.Equal("Caught out", Striker.BatsmanObject.outStatus);
		Assert.Equal(UMPIRE_DECISION.OUT, Umpire.SharedInstance.currentDecision);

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

	// The meter's low end is the fastest ball, and under 0.14 a no-ball: stopped there, then high up for a slow ball.
	// The match, won, adds its coins.
	[Fact]
	public void TheBowlerPlacesTheBallAndTheSpeedMeterSetsItsPaceAndStoppedTooLowIsANoBall()
	{
		HostGame game = Start(2, Bowl);
		PlayUntil(game, () => Game.currentState == INGAME_STATES.SET_BALL_CURSOR);
		Vector3 cursor = BallCursor.SharedInstance.transform.position;
		game.Swipe(480, 500, 560, 470);
		Assert.NotEqual(cursor, BallCursor.SharedInstance.transform.position);
		float[] pace = new float[2];
		for (int i = 0; i < 2; i++)
		{
			PlayUntil(game, () => Game.currentState == INGAME_STATES.SET_BOWLING_SPEED);
			float meter = BallIndicatorScript.SharedInstance.indicatorCurrentValue;
			while (i == 0 ? meter == 0f || meter > 0.1f : Mathf.Abs(meter - 0.9f) > 0.03f)
			{
				game.Frames(1);
				meter = BallIndicatorScript.SharedInstance.indicatorCurrentValue;
			}
			game.Click(480, 400);
			Assert.Equal(i == 0, BallIndicatorScript.SharedInstance.isNoBall);
			game.Click(480, 300);
			Assert.Equal(INGAME_STATES.START_BOWLING, Game.currentState);
			Rigidbody ball = BallScript.SharedInstance.GetComponent<Rigidbody>();
			while (BallScript.SharedInstance.useTranslate != -1 || ball.isKinematic)
				game.Frames(1);
			pace[i] = ball.velocity.magnitude;
			PlayUntil(game, () => Game.currentState == INGAME_STATES.SHOW_PITCH);
			if (i == 0)
			{
				Assert.Equal(1, Game.TotalGameExtras);
				Assert.Equal(0, Game.goodBallCnt);
				Assert.True(Game.isFreeHit);
			}
		}
		Assert.True(pace[1] < pace[0] - 10f);

		PlayUntil(game, () => GameStates.currentState == GAME_STATE.GAME_DECISION);
		game.Wait(0.1f);
		Assert.True(Game.WicketCount > 0);
		Assert.NotNull(game.Label("... By "));
		// the player's side won: its coins are added
		Assert.True(Shows("FHC_TEX_DECISION_WIN"));
		int earned = GameManager.SharedInstance.CurrentCoinsEarned;
		Assert.True(earned > 0);
		Assert.NotNull(game.Label("COINS EARNED : " + earned));
		game.Click(905, 610);
		Assert.NotNull(game.Label("" + (2000 + earned)));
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
			ToBall(game);
			// the batsmen cross on an odd number of runs run (not on a boundary), and change ends at the over's end
			bool boundary = Umpire.SharedInstance.currentDecision == UMPIRE_DECISION.FOUR || Umpire.SharedInstance.currentDecision == UMPIRE_DECISION.SIX;
			bool crossed = Striker.RunningRuns % 2 == 1 && !boundary;
			Assert.Equal(crossed != (ball == 6), !ReferenceEquals(striker, Striker.BatsmanObject));
		}

		Assert.NotNull(game.Label(" 1.0"));
		Assert.NotSame(firstBowler, BowlerScript.SharedInstance.BowlerObject);
		Assert.NotNull(game.Label(BowlerScript.SharedInstance.BowlerObject.Name + " To "));
	}

	// A tie pays no coins; a finished match leaves nothing to resume, so QUICK MATCH opens the set-up again.
	[Fact]
	public void AMatchOfTwoInningsEndsWithTheResultAndItsCoins()
	{
		HostGame game = Start(1, BatBowl);
		PlayUntil(game, () => GameStates.currentState == GAME_STATE.INNINGS_END, null, true);
		int firstInnings = Game.CurrentMatchRuns;
		bool playerBattedFirst = Game.isPlayerBatting;
		game.Click(905, 610);
		PlayUntil(game, () => Game.currentState == INGAME_STATES.SHOW_PITCH);

		Assert.NotEqual(playerBattedFirst, Game.isPlayerBatting);
		Assert.NotNull(game.Label("Target : " + (firstInnings + 1)));
		PlayUntil(game, () => GameStates.currentState == GAME_STATE.GAME_DECISION, null, true);
		game.Wait(0.1f);
		Assert.Equal(firstInnings, Game.CurrentMatchRuns);
		Assert.True(Shows("FHC_TEX_DECISION_MATCH_TIE"));
		Assert.NotNull(game.Label("COINS EARNED : 0"));
		Assert.NotNull(game.Label("TOTAL COINS : 2000"));

		game.Click(905, 610);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Assert.NotNull(game.Label("2000"));
		game.Click(100, 300);
		Assert.Equal(GAME_STATE.SELECT_TEAM, GameStates.currentState);
	}

	// ENGLAND bat against BANGLADESH. On the first ball one run is run and E Moorgan is run out going for the second; the
	// new batsman plays out the over. The over's end changes ends once: M Aly, not out at the other end, faces over two.
	[Fact]
	public void AfterARunOutTheBatsmanAtTheOtherEndFacesTheNextOver()
	{
		float[] team = { 92, 265 }, opponent = { 237, 426 };
		HostGame game = Start(21, team, team, team, opponent, opponent, opponent, opponent, opponent, new float[] { 363, 508 }, TwentyOvers,
			new float[] { 726, 506 });
		game.Wait(0.5f);
		for (int i = 0; i < 3; i++)
			game.Click(905, 610);
		game.Frames(365);
		// the first ball: lofted, a shot to the left, RUN, and RUN again once the first run is in
		game.Click(480, 400);
		game.Wait(0.9f);
		game.Click(899, 349);
		game.Wait(0.85f);
		game.Click(280, 230);
		game.Frames(15);
		game.Click(899, 349);
		game.Frames(90);
		game.Click(899, 349);
		ToBall(game);
		Assert.Equal("Run out", GameManager.SharedInstance.PlayerTeam[0].outStatus);
		Assert.NotNull(game.Label("  1/1"));

		PlayUntil(game, () => Game.NoOfOversDone == 1 && Game.currentState == INGAME_STATES.SHOW_PITCH && GameStates.currentState == GAME_STATE.INGAME, Leave);
		Assert.NotNull(game.Label("M Aly *"));
	}

	// A tap, or a finger drawn less than the dead zone, plays no shot. A swipe plays its shot once the finger lifts, from
	// where it began to where it ended: this one wavers up first but ends straight across, a HOOK for a left-hander too.
	[Fact]
	public void ASwipeUnderSwipeControlsIsAShotForALeftHanderTooAndATapIsNone()
	{
		HostGame game = Start(1, Swipe, new float[] { 522, 375 });
		PlayUntil(game, () => Game.currentState == INGAME_STATES.READY_TO_PLAY);
		Assert.Equal(BATSMAN_TYPE.LH_BATSMAN, Striker.batsManType);

		game.Click(480, 400);
		game.Swipe(480, 400, 485, 398);
		Assert.Equal(BATSMAN_STATES.IDLE_TAP, Striker.currentState);
		EngineLoop.MouseDown(440, 400);
		game.Frames(1);
		EngineLoop.MouseMove(440, 385);
		game.Frames(1);
		Assert.Equal(BATSMAN_STATES.IDLE_TAP, Striker.currentState);
		EngineLoop.MouseMove(520, 400);
		game.Frames(1);
		EngineLoop.MouseUp(520, 400);
		game.Frames(1);
		Assert.Equal(BATSMAN_STATES.HOOK, Striker.currentState);
	}
}
