using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// TOURNAMENT from the main menu: the team choice, the group points table, the league, the knockout rounds. One tournament
// is played ball by ball; for the rules, a match is ended by the game's own end of match (InGamecontroller.CheckGameDecision)
// once its first ball is up.
public class TournamentTests
{
	// the points table's rows as drawn, "TEAM WIN LOSE TIE POINTS" (the screen draws the table four times; the first)
	static string[] Table()
	{
		List<string> cells = EngineLoop.Drawn.Where(item => item.Kind == "label" && item.Rect.y >= 300 && item.Rect.y <= 440)
			.Take(20).Select(item => item.Text).ToList();
		return Enumerable.Range(0, 4).Select(r => string.Join(" ", cells.GetRange(r * 5, 5))).ToArray();
	}

	// the opponent named on the selection screen
	static string Opponent()
	{
		return LabelAt(105, 488);
	}

	// TOURNAMENT, the team `steps` to the right of INDIA, Next; the game's random choices seeded
	static HostGame Start(int steps, int seed = 0)
	{
		HostGame game = Play.Launch();
		EngineLoop.Seed(seed);
		game.Click(360, 300);
		for (int i = 0; i < steps; i++)
			game.Click(680, 370);
		game.Click(900, 600);
		return game;
	}

	// Next through the table and the selection screen, then the screens of the match, to the first ball
	static void ToFirstBall(HostGame game)
	{
		if (GameStates.currentState == GAME_STATE.GROUP_POINTS_TABLE)
			game.Click(900, 600);
		game.Click(900, 600);
		ToBall(game);
	}

	// the last ball: the player, batting second, ends on `runs` of a target of 50 (50 wins, 49 ties); then Next on the result
	static void EndMatch(HostGame game, int runs)
	{
		InGamecontroller igc = InGamecontroller.SharedInstance;
		igc.isPlayerBatting = true;
		igc.TargetRuns = 50;
		igc.CurrentMatchRuns = runs;
		igc.NoOfOversDone = igc.TotalOversToPlay;
		igc.CheckGameDecision();
		game.Frames(2);
		Assert.Equal(GAME_STATE.GAME_DECISION, GameStates.currentState);
		game.Click(900, 600);
	}

	static void PlayMatch(HostGame game, int runs)
	{
		ToFirstBall(game);
		EndMatch(game, runs);
	}

	static void AssertFixture(HostGame game, string stage, string opponent, string ground)
	{
		Assert.Equal(GAME_STATE.SELECT_TEAM, GameStates.currentState);
		Assert.NotNull(game.Label(stage));
		Assert.Equal(opponent, Opponent());
		Assert.NotNull(game.Label(ground));
	}

	[Fact]
	public void PickingATeamShowsItsGroupWithThePlayersTeamFirst()
	{
		HostGame game = Start(6);
		Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, GameStates.currentState);
		Assert.NotNull(game.Label("GROUP B"));
		Assert.Equal(new[] { "AUSTRALIA 0 0 0 0", "ENGLAND 0 0 0 0", "NEW ZEALAND 0 0 0 0", "BANGLADESH 0 0 0 0" }, Table());
	}

	// Each match played ball by ball through the host: three league matches on their grounds, each recorded in the table
	// with the others' match of that round, the semi-final against the other group, then the final, which ends it.
	[Fact]
	public void ATournamentPlayedThroughGoesFromTheLeagueToTheSemiFinalAndTheFinalWhichEndsIt()
	{
		HostGame game = Start(2, 8);
		string[,] fixtures = { { "GROUP MATCH", "INDIA", "VCA Stadium", "SWALEC(Clone)" }, { "GROUP MATCH", "PAKISTAN", "Brabourne Stadium", "EDGBASTON(Clone)" },
			{ "GROUP MATCH", "SRI LANKA", "VCA Stadium", "SWALEC(Clone)" }, { "SEMI FINAL", "ENGLAND", "Eden Garden", "BRIT OVAL(Clone)" },
			{ "FINAL", "AUSTRALIA", "Brabourne Stadium", "EDGBASTON(Clone)" } };
		string[][] tables = { new[] { "SOUTH AFRICA 1 0 0 2", "PAKISTAN 0 1 0 0", "INDIA 0 1 0 0", "SRI LANKA 1 0 0 2" },
			new[] { "SOUTH AFRICA 2 0 0 4", "PAKISTAN 0 2 0 0", "INDIA 0 2 0 0", "SRI LANKA 1 1 0 2" } };
		for (int round = 0; round < 5; round++)
		{
			if (round < 3)
				game.Click(900, 600);
			AssertFixture(game, fixtures[round, 0], fixtures[round, 1], fixtures[round, 2]);
			game.Click(900, 600);
			ToBall(game);
			Assert.Equal(fixtures[round, 3], GameObject.FindGameObjectWithTag("Stadium").name);
			PlayUntil(game, () => GameStates.currentState == GAME_STATE.GAME_DECISION);
			game.Wait(0.1f);
			Assert.True(Shows("FHC_TEX_DECISION_WIN"));
			game.Click(900, 600);
			if (round < 2)
				Assert.Equal(tables[round], Table());
			if (round == 2)
				Assert.Equal(new[] { 3, 0, 0, 6 }, new[] { 0, 1, 2, 3 }.Select(c => GameManager.SharedInstance.GroupTable[2, c]));
		}
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		game.Click(360, 300);
		Assert.Equal(GAME_STATE.SELECT_TEAM_TOUR, GameStates.currentState);
	}

	[Fact]
	public void LeavingByTheWarningAndComingBackContinuesWithTheSameTeamAtTheSameRoundAlsoAfterARestart()
	{
		HostGame game = Start(2);
		game.Click(900, 600);
		game.Click(760, 250);
		PlayMatch(game, 50);
		game.Click(900, 600);
		game.Click(50, 600);
		Assert.NotNull(game.Label("Do you want to go to Main Menu ?"));
		game.Click(380, 420);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		for (int pass = 0; pass < 2; pass++)
		{
			game.Click(360, 300);
			Assert.NotNull(game.Label("Do You Want To Continue With Same TEAM ?"));
			game.Click(380, 420);
			Assert.Null(game.Label("Do You Want To Continue With Same TEAM ?"));
			Assert.Equal("SOUTH AFRICA 1 0 0 2", Table()[0]);
			game.Click(900, 600);
			AssertFixture(game, "GROUP MATCH", "PAKISTAN", "Brabourne Stadium");
			Assert.True(EngineLoop.Drawn.Exists(item => item.Text == "5" && item.Rect.x == 735), "the overs chosen in the first round");
			game.Restart();
		}
	}

	[Fact]
	public void JumpToSemiFinalBoughtInTheStoreStartsAtTheSemiFinalAndIsUsedUpAndASemiFinalLostEndsIt()
	{
		HostGame game = Launch(10000);
		game.Click(830, 300);
		game.Click(790, 475);
		Assert.NotNull(game.Label("Purchased Successfull."));
		game.Click(490, 390);
		game.Back();
		game.Click(360, 300);
		game.Click(900, 600);
		Assert.NotNull(game.Label("SEMI FINAL"));
		Assert.Contains(Opponent(), new[] { "NEW ZEALAND", "ENGLAND", "AUSTRALIA", "BANGLADESH" });
		Assert.False(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL));

		// lost, the semi-final ends the tournament
		PlayMatch(game, 10);
		Assert.NotNull(game.Label("You Are Not Qualified For Next Round"));
		game.Click(490, 390);
		game.Click(360, 300);
		Assert.Equal(GAME_STATE.SELECT_TEAM_TOUR, GameStates.currentState);
	}

	// the others in the group play each other; neither may pass the player's points, so when the player has none both lose
	[Fact]
	public void LossAndTiePointsAndOneLeagueWinIsNotEnough()
	{
		HostGame game = Start(2);
		PlayMatch(game, 10);
		Assert.Equal(new[] { "SOUTH AFRICA 0 1 0 0", "PAKISTAN 0 1 0 0", "INDIA 1 0 0 2", "SRI LANKA 0 1 0 0" }, Table());
		PlayMatch(game, 49);
		Assert.Equal(new[] { "SOUTH AFRICA 0 1 1 1", "PAKISTAN 0 1 1 1", "INDIA 1 1 0 2", "SRI LANKA 0 2 0 0" }, Table());
		PlayMatch(game, 50);
		Assert.NotNull(game.Label("You Are Not Qualified For Next Round"));
		game.Click(490, 390);
		game.Frames(2);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
	}
}
