/*
 * Drives quick matches through Play, which taps buttons by image name, runs host commands such as
 * click, wait, home, back and quit, and reads back the last drawn frame, Time.timeScale and
 * PlayerPrefs. FirstBall, Bowled, Next, Face and Boundary come from MatchPlay and bring each match
 * to a known point. Each test owns one Play and disposes it at the end. Restart with a key and
 * value saves that number before the match starts, and a plain Restart reboots on the same saved
 * data.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MatchPlay;

/// <summary>
/// Inside a quick match: the pause menu, leaving and resuming a match, and the power-ups.
/// </summary>
public class PauseSaveTests
{
	#region Playing

	// Pause -> store -> the power-ups page -> purchase -> yes.
	static void BuyPowerUps(Play play)
	{
		play.Press("BTN_PAUSE_NORMAL");
		play.Press("BTN_PAUSE_STORE_NORMAL");
		// The swipe from x 700 to x 200 moves the store to the power-ups page, and the second of
		// waiting lets it settle before the purchase button is looked up.
		play.Do("swipe 700 300 200 300", "wait 1");
		play.Press("BTN_STORE_PURCHASE_NORMAL");
		play.Press("BTN_YES_NORMAL");
	}

	// Tap to play, then the loft button before the ball is let go.
	static void Loft(Play play)
	{
		play.Do("click 870 600", "wait 0.8");
		play.Press("BTN_LOFT_NORMAL");
	}

	// The scoreboard on the HUD: runs/wickets, overs.balls and the runs still needed.
	static string Score(Play play)
	{
		// Keeps the labels in the top-right corner (y below 60, x from 720) in draw order, so
		// after four runs, one wicket and two balls it begins "4/1 0.2 ".
		return string.Join(" ", Engine.DrawList.Where(i => i.Kind == "label" && i.Rect.y < 60 && i.Rect.x >= 720).Select(i => i.Text.Trim()));
	}

	#endregion

	[Fact]
	public void ThePauseMenuOffersScoreboardHelpStoreAndResumeAndAsksBeforeQuitting()
	{
		using (Play play = new Play())
		{
			FirstBall(play, Batting, ByButtons);
			play.Press("BTN_PAUSE_NORMAL");
			Assert.Contains("PAUSED", play.Screen);
			// A time scale of 0 freezes the match while paused, and resuming sets it back to 1.
			Assert.Equal(0f, Time.timeScale);

			play.Press("BTN_PAUSE_SCOREBOARD_NORMAL");
			Assert.Contains("TEX_SCOREBOARD_BG", play.Screen);
			play.Press("BTN_BACK_NORMAL");
			play.Press("BTN_PAUSE_HELP_NORMAL");
			Assert.Contains("TEX_GUIDE_1", play.Screen);
			play.Press("BTN_HELP_CLOSE_NORMAL");
			play.Press("BTN_PAUSE_STORE_NORMAL");
			Assert.Contains("STORE", play.Screen);
			play.Press("BTN_BACK_NORMAL");
			Assert.Contains("PAUSED", play.Screen);

			play.Press("BTN_NORMAL_HITPLAY_CLOSE_SYMBOL");
			Assert.DoesNotContain("PAUSED", play.Screen);
			Assert.Contains("TEX_TAP_TO_PLAY", play.Screen);
			Assert.Equal(1f, Time.timeScale);

			// Quitting asks first; No goes back to the pause menu.
			play.Press("BTN_PAUSE_NORMAL");
			play.Press("BTN_PAUSE_MAIN_MENU_NORMAL");
			Assert.Contains("to main menu?", play.Screen);
			play.Press("BTN_NO_NORMAL");
			Assert.Contains("PAUSED", play.Screen);
			play.Press("BTN_PAUSE_MAIN_MENU_NORMAL");
			play.Press("BTN_YES_NORMAL");
			// The two seconds let the main menu load before its quick-match button is checked.
			play.Do("wait 2");
			Assert.Contains("BTN_QUICK_MATCH_NORMAL", play.Screen);
		}
	}

	[Fact]
	public void LosingFocusPausesAMatchButNotTheMenu()
	{
		using (Play play = new Play())
		{
			// Six seconds reach the main menu, where losing focus leaves the menu on screen.
			play.Do("wait 6", "home", "wait 0.5");
			Assert.Contains("BTN_QUICK_MATCH_NORMAL", play.Screen);

			FirstBall(play, Batting, ByButtons);
			play.Do("home", "wait 0.5");
			Assert.Contains("PAUSED", play.Screen);
			Assert.Equal(0f, Time.timeScale);
		}
	}

	[Fact]
	public void PowerUpsBoughtInTheMatchStoreAreUsedByTheLoftShot()
	{
		using (Play play = new Play())
		{
			FirstBall(play, Batting, ByButtons);
			int coins = PlayerPrefs.GetInt("Initial_coin");
			BuyPowerUps(play);
			// One purchase costs 1000 coins and gives 25 power-ups.
			Assert.Equal(25, PlayerPrefs.GetInt("Total_PowerUp"));
			Assert.Equal(coins - 1000, PlayerPrefs.GetInt("Initial_coin"));
			// Press throws when no such button is drawn, so the OK dialog is pressed only if it
			// appeared.
			if (play.Shows("BTN_OK_NORMAL"))
				play.Press("BTN_OK_NORMAL");
			play.Press("BTN_BACK_NORMAL");
			play.Press("BTN_NORMAL_HITPLAY_CLOSE_SYMBOL");

			Loft(play);
			// The loft spends a power-up (25 to 24) instead of coins.
			Assert.Equal(24, PlayerPrefs.GetInt("Total_PowerUp"));
			Assert.Equal(coins - 1000, PlayerPrefs.GetInt("Initial_coin"));
		}
	}

	[Fact]
	public void WithoutPowerUpsTheLoftShotCostsFiftyCoins()
	{
		using (Play play = new Play())
		{
			FirstBall(play, Batting, ByButtons);
			int coins = PlayerPrefs.GetInt("Initial_coin");
			Loft(play);
			Assert.Equal(coins - 50, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(0, PlayerPrefs.GetInt("Total_PowerUp"));
		}
	}

	[Fact]
	public void PowerUpsAreNotSoldForLessThanAThousandCoins()
	{
		using (Play play = new Play())
		{
			// The match starts from 1040 coins, and 990 are left at the first ball, below the
			// 1000-coin price.
			play.Restart("Initial_coin", 1040);
			FirstBall(play, Batting, ByButtons);
			Assert.Equal(990, PlayerPrefs.GetInt("Initial_coin"));
			BuyPowerUps(play);
			Assert.Contains("Insufficient Coins", play.Screen);
			Assert.Equal(0, PlayerPrefs.GetInt("Total_PowerUp"));
			Assert.Equal(990, PlayerPrefs.GetInt("Initial_coin"));
		}
	}

	[Fact]
	public void WithoutPowerUpsOrCoinsThereIsNoLoftShot()
	{
		using (Play play = new Play())
		{
			play.Restart("Initial_coin", 60);
			FirstBall(play, Batting, ByJoystick);
			play.Do("click 870 600", "wait 0.8");
			// With 60 coins saved and no power-ups, the shot button is drawn but the loft button
			// is not.
			Assert.Contains("BTN_HUD_PLAY_SHOT_NORMAL", play.Screen);
			Assert.DoesNotContain("BTN_LOFT_NORMAL", play.Screen);
		}
	}

	[Fact]
	public void AnOwnedStorePowerShowsItsButtonAndIsUsedOnceDuringTheRunUp()
	{
		using (Play play = new Play())
		{
			play.Restart("SPRING BAT", 1);
			FirstBall(play, Batting, ByButtons);
			// Pressed before the tap to play, the spring bat is not used up.
			play.Press("BTN_SPRING_BAT_NORMAL");
			Assert.Equal(1, PlayerPrefs.GetInt("SPRING BAT"));

			play.Do("click 870 600", "wait 0.5");
			play.Press("BTN_SPRING_BAT_NORMAL");
			Assert.Equal(0, PlayerPrefs.GetInt("SPRING BAT"));
			Assert.DoesNotContain("BTN_SPRING_BAT_NORMAL", play.Screen);
		}
	}

	[Fact]
	public void AMatchLeftByClosingTheGameIsOfferedAgainAndResumed()
	{
		using (Play play = new Play())
		{
			FirstBall(play, Batting, ByButtons);
			// A cover drive to the boundary along the ground; then no shot, and bowled.
			Assert.True(Face(play, "click 710 307"));
			Boundary(true);
			Next(play);
			Bowled(play);
			Next(play);
			string score = Score(play);
			// After the boundary and the bowled ball, the score reads four runs for one wicket
			// after two balls.
			Assert.StartsWith("4/1 0.2 ", score);
			play.Do("quit");

			// The restart keeps the same data folder, so the quit match is still saved.
			play.Restart();
			play.Do("wait 6");
			play.Press("BTN_QUICK_MATCH_NORMAL");
			Assert.Contains("previous Quick Match played?", play.Screen);
			// The back key does not answer it.
			play.Do("back", "wait 0.5");
			Assert.Contains("previous Quick Match played?", play.Screen);
			play.Press("BTN_YES_NORMAL");
			play.Do("wait 3");
			// The resumed match shows exactly the scoreboard text read before quitting.
			Assert.Equal(score, Score(play));
			play.Press("BTN_PAUSE_NORMAL");
			play.Press("BTN_PAUSE_SCOREBOARD_NORMAL");
			Assert.Contains("Bowled out", play.Screen);
		}
	}
}
