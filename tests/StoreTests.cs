using Services;
using UnityEngine;
using Xunit;
using static Play;

// The STORE screen from the main menu: power-ups bought with coins, coin packs through billing.
public class StoreTests
{
	// The coins label in the header (store and main menu both draw it first at y 5).
	static string Coins()
	{
		return EngineLoop.Drawn.Find(item => item.Kind == "label" && item.Rect.y == 5).Text;
	}

	static HostGame OpenStore(int coins)
	{
		HostGame game = Launch(coins);
		game.Click(830, 300);
		Assert.Equal(GAME_STATE.STORE, GameStates.currentState);
		return game;
	}

	// The exact price buys; the next row then costs more than is left.
	[Fact]
	public void UnlockingAPowerUpTakesItsPriceFromTheCoinsOnTheMenuAndSurvivesARestartAndIsNotSoldTwice()
	{
		HostGame game = OpenStore(1500);
		game.Click(790, 280);
		Assert.NotNull(game.Label("Purchased Successfull."));
		Assert.True(Shows("TEX_STORE_LOCK"));
		game.Click(490, 390);
		game.Click(790, 345);
		Assert.NotNull(game.Label("Insufficient Coins !"));
		Assert.Single(EngineLoop.Drawn.FindAll(d => d.Texture == "TEX_STORE_LOCK"));
		game.Click(490, 390);
		game.Back();
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Assert.Equal("0", Coins());

		game.Restart();
		Assert.Contains(STORE.SPRING_BAT, Store.SharedInstance.StoreBattingUnLockList);
		game.Click(830, 300);
		Assert.True(Shows("TEX_STORE_LOCK"));
		game.Click(790, 280);
		Assert.Null(game.Label("Purchased Successfull."));
		Assert.Null(game.Label("Insufficient Coins !"));
		Assert.Equal("0", Coins());
	}

	[Fact]
	public void ACoinPackAddsCoinsOnlyWhenBillingAnswersPaid()
	{
		HostGame game = OpenStore(2000);
		game.Click(670, 215);
		string before = EngineLoop.ServerUrl;
		EngineLoop.ServerUrl = "http://127.0.0.1:1";
		try
		{
			game.Click(800, 280);
			Assert.NotNull(game.Label("Purchase Not Success."));
			Assert.Equal("2000", Coins());
			game.Click(490, 390);
			BillingService.AnswerPaid = true;
			game.Click(800, 345);
			Assert.NotNull(game.Label("Purchased Successfull."));
			Assert.Equal("5500", Coins());
		}
		finally
		{
			BillingService.AnswerPaid = false;
			EngineLoop.ServerUrl = before;
		}
	}

	[Fact]
	public void OfflineACoinPackShowsTheNetworkPopupAndIsNotBilled()
	{
		HostGame game = OpenStore(2000);
		game.Click(670, 215);
		game.Click(800, 280);
		Assert.NotNull(game.Label("Network Not reachable."));
		Assert.Null(game.Label("Purchase Not Success."));
		game.Click(470, 383);
		Assert.Null(game.Label("Network Not reachable."));
		Assert.Equal("2000", Coins());
	}
}
