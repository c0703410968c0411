using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

// Spin to Win: buying balls on the menu, spinning them in MINI_GAME_GECHA, the payout and leaving early.
public class SpinTests
{
	// gachaOutput -> what the face's mouth shows, balls left after one spin from 5, runs gained.
	static readonly Dictionary<string, (string mouth, int balls, int runs)> Outcomes = new Dictionary<string, (string, int, int)> {
		{ "Wicket", ("TEX_YOU_LOSE", 0, 0) }, { "0Run", ("TEX_0RUN", 4, 0) }, { "1Run", ("TEX_1RUN", 4, 1) },
		{ "2Runs", ("TEX_2RUNS", 4, 2) }, { "3Runs", ("TEX_3RUNS", 4, 3) }, { "Four Runs", ("TEX_4RUNS", 4, 4) },
		{ "Six Runs", ("TEX_6RUNS", 4, 6) }, { "TEX_NO_BALL", ("TEX_NO_BALL", 5, 1) }, { "TEX_EXTRA_SPIN", ("TEX_EXTRA_SPIN", 5, 0) },
		{ "TEX_NO_BALL_1_RUN", ("TEX_NO_BALL_1_RUN", 5, 2) }, { "TEX_NO_BALL_2_RUN", ("TEX_NO_BALL_2_RUN", 5, 3) },
		{ "TEX_NO_BALL_3_RUN", ("TEX_NO_BALL_3_RUN", 5, 4) } };

	static string Coins() { return LabelAt(228, 5); }
	static string Balls() { return LabelAt(372, 128); }
	static int Runs() { return int.Parse(LabelAt(849, 19)); }

	// A first start (2000 coins): main menu -> PLAY N EARN -> the pack on the given row -> Next.
	static HostGame Buy(int row)
	{
		HostGame game = Launch();
		game.Click(600, 300);
		game.Click(300, 240 + 50 * row);
		game.Click(930, 610);
		return game;
	}

	static void SpinOut(HostGame game)
	{
		for (int i = 0; i < 200 && !Shows("BTN_OK"); i++)
		{
			game.Click(570, 580);
			game.Wait(1);
		}
	}

	static void ClaimDailyBonus(HostGame game)
	{
		game.Clock(25);
		Assert.Equal(GAME_STATE.DAILY_BONUS, GameStates.currentState);
		game.Click(699, 412);
	}

	[Fact]
	public void BuyingTakesThePackCostOrShowsInsufficientCoins()
	{
		HostGame game = Buy(5);
		Assert.NotNull(game.Label("Insufficient Coins"));
		Assert.Equal(2000, PlayerPrefs.GetInt("TotalCoinsEarned"));
		game.Click(490, 414);
		game.Click(300, 290);
		game.Click(930, 610);
		Assert.Equal("MINI_GAME_GECHA", EngineLoop.LoadedLevel);
		Assert.Equal("12", Balls());
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoinsEarned"));
	}

	// the first spin of a visit is never a wicket (seeded so that a spin drawn from the full range would be one)
	[Fact]
	public void EachSpinUsesABallAndShowsItsResult()
	{
		HostGame game = Buy(0);
		EngineLoop.Seed(11);
		game.Click(570, 580);
		Assert.True(GachaManager.SharedInstance.isSpinning);
		game.Wait(1);
		var shown = Outcomes[GachaManager.SharedInstance.gachaOutput];
		Assert.Equal(shown.mouth, GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal("" + shown.balls, Balls());
		Assert.Equal(shown.runs, Runs());
		Assert.Equal(shown.balls == 0, Shows("TEX_TRY_AGAIN"));
		Assert.NotEqual("Wicket", GachaManager.SharedInstance.gachaOutput);
	}

	[Fact]
	public void PayoutAddsRunsTimesCoinsPerRunAndKeepsThemWhenLaterCoinsCome()
	{
		HostGame game = Buy(0);
		SpinOut(game);
		int runs = Runs();
		Assert.True(runs == 0 || game.Label(runs + " x 100 = " + runs * 100) != null);
		game.Click(486, 532);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Assert.Equal("" + (1500 + runs * 100), Coins());
		ClaimDailyBonus(game);
		Assert.Equal("" + (1500 + runs * 100 + 200), Coins());
	}

	[Fact]
	public void BackAsksAndYesLeavesWithoutThePayoutAndTheCostStaysTakenWhenLaterCoinsCome()
	{
		HostGame game = Buy(0);
		game.Click(570, 580);
		game.Click(38, 610);
		Assert.NotNull(game.Label("Do you want to return to Main Menu"));
		game.Click(379, 420);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Assert.Equal("1500", Coins());
		ClaimDailyBonus(game);
		Assert.Equal("1700", Coins());
	}

	[Fact]
	public void NextWithoutAPackTakesNoCoins()
	{
		HostGame game = Play.Launch();
		game.Click(600, 300);
		game.Click(930, 610);
		Assert.Equal(GAME_STATE.SPIN_TO_WIN, GameStates.currentState);
		Assert.Equal(2000, PlayerPrefs.GetInt("TotalCoinsEarned"));
	}

}
