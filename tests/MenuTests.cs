using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void LaunchOpensTheMainMenuWithTheStartingCoins()
	{
		HostGame game = Play.Launch();
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Assert.Equal("2000", game.Label("2000"));
	}
}
