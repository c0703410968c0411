using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using static Play;

// The start and the main menu's own screens, driven through the host as a player would.
public class MenuTests
{
	const float ClaimX = 699, ClaimY = 412;

	static float TextureX(string name, int nth = 0)
	{
		foreach (GuiItem item in EngineLoop.Drawn)
			if (item.Texture == name && nth-- == 0)
				return item.Rect.x;
		return float.NaN;
	}

	// the x of the day drawn as TODAY on the daily-bonus screen (day 1 at 145, then 95 apart)
	static float TodayX()
	{
		foreach (GuiItem item in EngineLoop.Drawn)
			if (item.Kind == "label" && item.Text == "TODAY")
				return item.Rect.x;
		return float.NaN;
	}

	// runs the test against the stand-in app-status server on a free port of this machine
	static void WithServer(Action<AppStatusServer> test)
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		AppStatusServer server = AppStatusServer.Start(port);
		string before = EngineLoop.ServerUrl;
		EngineLoop.ServerUrl = "http://127.0.0.1:" + port;
		try
		{
			test(server);
		}
		finally
		{
			EngineLoop.ServerUrl = before;
			server.Stop();
		}
	}

	[Fact]
	public void LaunchOfflineOpensTheMainMenuWithTheStartingCoinsAndLevel()
	{
		Play.Launch();
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Assert.Equal("2000", LabelAt(228, 5));
		Assert.Equal("1", LabelAt(413, 5));
	}

	[Fact]
	public void FirstStartWithTheAppStatusServerOffersTheDailyBonusThenTheMenu()
	{
		WithServer(server =>
		{
			HostGame game = Play.Launch();
			Assert.Equal(GAME_STATE.DAILY_BONUS, GameStates.currentState);
			game.Click(ClaimX, ClaimY);
			game.Restart();
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
			Assert.Equal("2200", LabelAt(228, 5));
		});
	}

	[Fact]
	public void AppStatusServerThatRefusesKeepsTheGameLoading()
	{
		WithServer(server =>
		{
			server.IsGameAnalytics = 0;
			HostGame game = Play.Launch();
			game.Wait(2);
			Assert.Equal(GAME_STATE.FHC_MAIN_GAME_LOAD, GameStates.currentState);
			Assert.NotNull(game.Label("LOADING"));
		});
	}

	[Fact]
	public void DailyBonusClaimAddsTheDaysCoinsAndTheNextDayComesAfterTheTimerAndDayOneAfterDaySeven()
	{
		HostGame game = Play.Launch();
		game.Clock(25);
		Assert.Equal(GAME_STATE.DAILY_BONUS, GameStates.currentState);
		Assert.Equal(145, TodayX());
		game.Click(ClaimX, ClaimY);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Assert.Equal("2200", LabelAt(228, 5));

		game.Restart();
		game.Clock(23);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		game.Clock(2);
		Assert.Equal(GAME_STATE.DAILY_BONUS, GameStates.currentState);
		Assert.Equal(240, TodayX());
		game.Click(ClaimX, ClaimY);
		Assert.Equal("2600", LabelAt(228, 5));

		// days three to seven, 200 coins more each day, then day one again
		for (int day = 3; day <= 7; day++)
		{
			game.Clock(25);
			Assert.Equal(145 + 95 * (day - 1), TodayX());
			game.Click(ClaimX, ClaimY);
		}
		Assert.Equal("7600", LabelAt(228, 5));
		game.Clock(25);
		Assert.Equal(145, TodayX());
	}

	[Fact]
	public void DailyBonusMissedForMoreThanADayStartsAgainAtDayOne()
	{
		HostGame game = Play.Launch();
		game.Clock(25);
		game.Click(ClaimX, ClaimY);
		game.Clock(49);
		Assert.Equal(GAME_STATE.DAILY_BONUS, GameStates.currentState);
		Assert.Equal(145, TodayX());
	}

	[Fact]
	public void SettingsClosedAreKeptAfterARestart()
	{
		HostGame game = Play.Launch();
		game.Click(86, 19);
		Assert.Equal(GAME_STATE.SETTINGS, GameStates.currentState);
		game.Click(442, 343);
		game.Click(784, 343);
		game.Click(436, 452);
		game.Click(783, 453);
		game.Click(823, 194);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);

		game.Restart();
		Assert.False(MySound.SharedInstance.isSoundON);
		game.Click(86, 19);
		Assert.Equal(225 - 162, TextureX("TEX_CAMERA_SPRITE"));
		Assert.Equal(564, TextureX("TEX_CONTROLS_SPRITE"));
		Assert.Equal(278, TextureX("TEX_SOUND_SPRITE"));
		Assert.Equal(628, TextureX("TEX_SOUND_SPRITE", 1));
	}

	[Fact]
	public void HelpAboutAndComingSoonGoBackToTheMenuByButtonAndBackKey()
	{
		HostGame game = Play.Launch();
		game.Click(89, 618);
		Assert.Equal(GAME_STATE.ABOUT_US, GameStates.currentState);
		game.Click(38, 610);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		game.Click(274, 618);
		Assert.Equal(GAME_STATE.HELP, GameStates.currentState);
		game.Back();
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		game.Click(905, 619);
		Assert.Equal(GAME_STATE.FHC_COMMINGSOON, GameStates.currentState);
		game.Back();
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
	}

	[Fact]
	public void BackKeyOnTheMenuDoesNotCloseTheNextScreen()
	{
		HostGame game = Play.Launch();
		game.Back();
		game.Click(89, 618);
		game.Frames(2);
		Assert.Equal(GAME_STATE.ABOUT_US, GameStates.currentState);
	}

	[Fact]
	public void FreeCoinsWithNoAdShownAddsNoCoins()
	{
		HostGame game = Play.Launch();
		game.Click(710, 617);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Assert.Equal("2000", LabelAt(228, 5));
		Assert.Equal(2000, PlayerPrefs.GetInt("TotalCoinsEarned"));
	}
}
