using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// TOURNAMENT from the main menu: the team choice, the group points table, the league, the knockout rounds.
// A match is ended by the game's own end of match (InGamecontroller.CheckGameDecision) once its first ball is up.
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

	// TOURNAMENT, the team `steps` to the right of INDIA, Next
	static HostGame Start(int steps)
	{
		HostGame game = Play.Launch();
		game.Click(360, 300);
		for (int i = 0; i < steps; i++)
			game.Click(680, 370);
		game.Click(900, 600);
		return game;
	}

	// Next through the table, the selection screen, the toss and the players' choice, to the first ball
	static void ToFirstBall(HostGame game)
	{
		for (int i = 0; i < 40 && InGamecontroller.SharedInstance?.currentState != INGAME_STATES.SHOW_PITCH; i++)
		{
			game.Click(900, 600);
			game.Wait(0.5f);
		}
		Assert.Equal(INGAME_STATES.SHOW_PITCH, InGamecontroller.SharedInstance.currentState);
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

	[Fact]
	public void TheLeagueFollowsTheFixturesOnTheirGroundsAndTheTableRecordsEachMatch()
	{
		HostGame game = Start(2);
		string[,] fixtures = { { "INDIA", "VCA Stadium", "SWALEC(Clone)" }, { "PAKISTAN", "Brabourne Stadium", "EDGBASTON(Clone)" }, { "SRI LANKA", "VCA Stadium", "SWALEC(Clone)" } };
		for (int round = 0; round < 3; round++)
		{
			game.Click(900, 600);
			AssertFixture(game, "GROUP MATCH", fixtures[round, 0], fixtures[round, 1]);
			if (round == 0)
			{
				game.Click(760, 250);
				game.Click(788, 374);
			}
			ToFirstBall(game);
			Assert.Equal(fixtures[round, 2], GameObject.FindGameObjectWithTag("Stadium").name);
			Assert.Equal(5, InGamecontroller.SharedInstance.TotalOversToPlay);
			Assert.Equal(1, PlayerPrefs.GetInt("DifficultyIndex"));
			EndMatch(game, round == 1 ? 10 : 50);
			if (round == 0)
				Assert.Contains("INDIA 0 1 0 0", Table());
			if (round < 2)
				Assert.Equal(round == 0 ? "SOUTH AFRICA 1 0 0 2" : "SOUTH AFRICA 1 1 0 2", Table()[0]);
		}
		Assert.NotNull(game.Label("SEMI FINAL"));
		Assert.Equal(new[] { 2, 1, 0, 4 }, new[] { 0, 1, 2, 3 }.Select(c => GameManager.SharedInstance.GroupTable[2, c]));
	}

	[Fact]
	public void TwoLeagueWinsLeadToASemiFinalAgainstTheOtherGroupAndWinningTheFinalEndsIt()
	{
		HostGame game = Start(2);
		PlayMatch(game, 50);
		PlayMatch(game, 50);
		PlayMatch(game, 10);
		string opponent = Opponent();
		bool firstHalf = opponent == "NEW ZEALAND" || opponent == "ENGLAND";
		Assert.Contains(opponent, new[] { "NEW ZEALAND", "ENGLAND", "AUSTRALIA", "BANGLADESH" });
		AssertFixture(game, "SEMI FINAL", opponent, firstHalf ? "Eden Garden" : "VCA Stadium");
		PlayMatch(game, 50);
		string final = Opponent();
		Assert.Contains(final, firstHalf ? new[] { "AUSTRALIA", "BANGLADESH" } : new[] { "NEW ZEALAND", "ENGLAND" });
		AssertFixture(game, "FINAL", final, "Brabourne Stadium");
		PlayMatch(game, 50);
		game.Frames(2);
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
	public void JumpToSemiFinalBoughtInTheStoreStartsAtTheSemiFinalAndIsUsedUp()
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

	[Fact]
	public void ASemiFinalLossShowsTheTournamentLostPopup()
	{
		HostGame game = Play.Launch();
		Store.SharedInstance.UnLock(STORE.JUMP_TO_SEMIFINAL);
		game.Click(360, 300);
		game.Click(900, 600);
		PlayMatch(game, 10);
		Assert.NotNull(game.Label("You Are Not Qualified For Next Round"));
		game.Click(490, 390);
		game.Click(360, 300);
		Assert.Equal(GAME_STATE.SELECT_TEAM_TOUR, GameStates.currentState);
	}
}
