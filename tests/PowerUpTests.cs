using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

// Power-ups bought in the STORE and used in a quick match from the HUD during the run-up, and the achievements a match earns.
public class PowerUpTests
{
	// Each test seeds the ball-by-ball chances after the launch, so each run plays the same match.
	// STORE, Buy on the given row (0 = first) of the batting or bowling tab, OK, back to the menu
	static void Buy(HostGame game, bool bowling, int row)
	{
		game.Click(830, 300);
		game.Click(bowling ? 430 : 190, 215);
		game.Click(790, 280 + 65 * row);
		game.Click(490, 390);
		game.Back();
	}

	// QUICK MATCH with one set-up click (BOWL or SWIPE), Next through the screens to the first ball
	static void ToFirstBall(HostGame game, float x, float y)
	{
		game.Click(100, 300);
		game.Click(x, y);
		game.Click(930, 610);
		ToBall(game);
	}

	// Bowls short and wide of off stump (the batsman leaves it), pressing the HUD power-up in the run-up if asked, until the ball is over
	static void BowlWide(HostGame game, bool power)
	{
		game.Wait(0.5f);
		game.Click(480, 400);
		game.Swipe(400, 300, 20, 560);
		game.Click(400, 400);
		BallIndicatorScript meter = BallIndicatorScript.SharedInstance;
		for (int i = 0; i < 100 && (meter.indicatorCurrentValue < 0.4f || meter.indicatorCurrentValue > 0.8f); i++)
			game.Frames(1);
		game.Click(400, 400);
		game.Click(400, 400);
		Assert.Equal(INGAME_STATES.START_BOWLING, Game.currentState);
		if (power)
			game.Click(927, 123);
		for (int i = 0; i < 600 && Game.currentState != INGAME_STATES.SHOW_PITCH && Umpire.SharedInstance.currentDecision != UMPIRE_DECISION.OUT; i++)
			game.Frames(1);
	}

	[Fact]
	public void TheSureshotWicketRowUnlocksTheFireBallWhichTakesTheWicketOfTheBallItIsPressedForAndIsUsedUp()
	{
		HostGame game = Launch(3000);
		EngineLoop.Seed(1);
		game.Click(830, 300);
		game.Click(430, 215);
		Assert.Equal("SURESHOT WICKET", EngineLoop.Drawn.Find(d => d.Kind == "label" && d.Rect.y == 254).Text);
		game.Back();
		Buy(game, true, 0);
		Buy(game, false, 0);
		ToFirstBall(game, 462, 507);
		Assert.True(Shows("BTN_FIRE_BALL_NORMAL"));
		Assert.False(Shows("BTN_SPRING_BAT_NORMAL"));
		game.Click(927, 123);
		BowlWide(game, false);
		Assert.Equal(0, Game.WicketCount);
		Assert.True(Shows("BTN_FIRE_BALL_NORMAL"));
		BowlWide(game, true);
		Assert.Equal(1, Game.WicketCount);
		Assert.False(Shows("BTN_FIRE_BALL_NORMAL"));
		Assert.False(Store.SharedInstance.isUnLock(STORE.FIRE_BALL));
		Assert.True(Store.SharedInstance.isUnLock(STORE.SPRING_BAT));
	}

	[Fact]
	public void ALoftedShotWithTheVampireBatsmanGoesForSixAndABowlingPowerUpIsNotOfferedWhileBatting()
	{
		HostGame game = Launch(5000);
		EngineLoop.Seed(1);
		Buy(game, false, 1);
		Buy(game, true, 0);
		ToFirstBall(game, 824, 506);
		Assert.True(Shows("BTN_VAMPIRE_BATSMAN_NORMAL"));
		Assert.False(Shows("BTN_FIRE_BALL_NORMAL"));
		game.Click(480, 400);
		for (int i = 0; i < 20 && Game.currentState != INGAME_STATES.START_BOWLING; i++)
			game.Frames(1);
		game.Click(927, 123);
		Assert.True(Game.use_Power_VampireBatsMan);
		for (int i = 0; i < 60 && !Shows("FHC_BTN_INGAME_HUD_LOFT_NORMAL"); i++)
			game.Frames(1);
		game.Click(899, 349);
		for (int i = 0; i < 200 && BallScript.SharedInstance.transform.position.z < -10f; i++)
			game.Frames(1);
		game.Swipe(480, 200, 480, 400);
		for (int i = 0; i < 600 && Game.currentState != INGAME_STATES.SHOW_PITCH; i++)
			game.Frames(1);
		Assert.Equal(6, Game.CurrentMatchRuns);
		Assert.False(Game.use_Power_VampireBatsMan);
		Assert.False(Shows("BTN_VAMPIRE_BATSMAN_NORMAL"));
		Assert.Empty(Store.SharedInstance.StoreBattingUnLockList);
	}

	// The titles of an ACHIEVEMENTS tab in their order, scrolled through from the top, each with whether its row shows as unlocked
	static List<KeyValuePair<string, bool>> Tab(HostGame game, float x)
	{
		game.Click(x, 215);
		List<KeyValuePair<string, bool>> rows = new List<KeyValuePair<string, bool>>();
		for (int swipe = 0; swipe < 200 && rows.Count < 13; swipe++)
		{
			foreach (GuiItem title in EngineLoop.Drawn.FindAll(d => d.Kind == "label" && d.Rect.x == 220))
			{
				bool unlocked = EngineLoop.Drawn.Exists(d => d.Texture == "FHC_TEX_ACHIEVEMENT_UNLOCK" && d.Rect.y == title.Rect.y + 10);
				bool locked = EngineLoop.Drawn.Exists(d => d.Texture == "FHC_TEX_LOCK" && d.Rect.y == title.Rect.y + 20);
				if ((unlocked || locked) && !rows.Exists(r => r.Key == title.Text.Trim()))
					rows.Add(new KeyValuePair<string, bool>(title.Text.Trim(), unlocked));
			}
			game.Swipe(480, 450, 480, 360);
		}
		return rows;
	}

	// returns how far one drag scrolls the list from its top, the same however long the match ran before the pause
	static float AssertAchievementsScreen(HostGame game)
	{
		game.Click(911, 41);
		game.Click(340, 455);
		Assert.Equal(GAME_STATE.ACHIEVEMENTS, GameStates.currentState);
		game.Click(190, 215);
		game.Swipe(480, 450, 480, 360);
		float dragged = GameManager.SharedInstance.scrollPosition.y;
		string[] names = GameManager.SharedInstance.AchievementIcons;
		List<KeyValuePair<string, bool>> rows = Tab(game, 430);
		rows.AddRange(Tab(game, 190));
		Assert.Equal(26, rows.Count);
		for (int i = 0; i < 26; i++)
		{
			Assert.Equal(names[(i + 13) % 26], rows[i].Key);
			Assert.Equal(names[(i + 13) % 26] == "MAIDEN OVER", rows[i].Value);
		}
		return dragged;
	}

	[Fact]
	public void AMaidenOverUnlocksMaidenOverOnTheAchievementsScreenAmongAllTwentySixAlsoAfterARestart()
	{
		HostGame game = Launch(0);
		EngineLoop.Seed(1);
		ToFirstBall(game, 462, 507);
		for (int ball = 0; ball < 5; ball++)
			BowlWide(game, false);
		Assert.False(Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.RAISE_TO_BALL));
		BowlWide(game, false);
		Assert.Equal(0, Game.CurrentMatchRuns);
		Assert.True(Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.RAISE_TO_BALL));
		ToBall(game);
		Assert.NotNull(game.Label(" ACHIEVEMENT UNLOCKED : Bowl a maiden"));
		float dragged = AssertAchievementsScreen(game);
		game.Restart();
		game.Click(100, 300);
		game.Click(592, 420);
		game.Click(930, 610);
		ToBall(game);
		Assert.Equal(dragged, AssertAchievementsScreen(game));
	}
}
