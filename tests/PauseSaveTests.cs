using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Inside a quick match: the pause menu, leaving and resuming a match, and the power-ups.
/// </summary>
public class PauseSaveTests
{
	#region Playing

	// Taps the middle of the first button drawn with this image.
	static void Press(Play play, string button)
	{
		DrawItem item = Engine.DrawList.First(i => i.Kind == "button" && i.Text == button);
		play.Do("click " + (int)(item.Rect.x + item.Rect.width / 2) + " " + (int)(item.Rect.y + item.Rect.height / 2), "wait 0.5");
	}

	static bool Shows(Play play, string text)
	{
		return Engine.DrawList.Any(i => i.Text == text);
	}

	// Main menu -> quick match (team, ground, batting only) -> the pitch with the HUD; the controls
	// tutorial is answered with this control: SWIPE, BUTTONS or JOYSTICK.
	static void ToPitch(Play play, string control = "BUTTONS")
	{
		play.Do("wait 6");
		Press(play, "BTN_QUICK_MATCH_NORMAL");
		Press(play, "BTN_CONTINUE_NORMAL");
		Press(play, "BTN_CONTINUE_NORMAL");
		play.Do("swipe 700 300 200 300", "wait 1", "swipe 700 300 200 300", "wait 1");
		Press(play, "BTN_CONTINUE_NORMAL");
		play.Do("wait 3");
		// Target, batsmen, ground view, bowler, the tutorials: whatever comes before the pitch.
		for (int i = 0; i < 10 && !Shows(play, "TEX_TAP_TO_PLAY"); i++)
		{
			if (Shows(play, control))
				Press(play, control);
			else if (Shows(play, "BTN_HELP_CLOSE_NORMAL"))
				Press(play, "BTN_HELP_CLOSE_NORMAL");
			else if (Shows(play, "BTN_SKIP_NORMAL"))
				Press(play, "BTN_SKIP_NORMAL");
			else
				Press(play, "BTN_CONTINUE_NORMAL");
		}
		Assert.Contains("TEX_TAP_TO_PLAY", play.Screen);
	}

	// What the engine sends when the phone puts the game in the background, or brings it back.
	static void Focus(bool focused)
	{
		ApplicationManager manager = Object.FindObjectOfType<ApplicationManager>();
		BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
		if (!focused)
			typeof(ApplicationManager).GetMethod("OnApplicationFocus", flags).Invoke(manager, new object[] { false });
		typeof(ApplicationManager).GetMethod("OnApplicationPause", flags).Invoke(manager, new object[] { !focused });
		if (focused)
			typeof(ApplicationManager).GetMethod("OnApplicationFocus", flags).Invoke(manager, new object[] { true });
	}

	// Pause -> store -> the power-ups page -> purchase -> yes.
	static void BuyPowerUps(Play play)
	{
		Press(play, "BTN_PAUSE_NORMAL");
		Press(play, "BTN_PAUSE_STORE_NORMAL");
		play.Do("swipe 700 300 200 300", "wait 1");
		Press(play, "BTN_STORE_PURCHASE_NORMAL");
		Press(play, "BTN_YES_NORMAL");
	}

	// Tap to play, then the loft button before the ball is let go.
	static void Loft(Play play)
	{
		play.Do("click 870 600", "wait 0.8");
		Press(play, "BTN_LOFT_NORMAL");
	}

	// Starts again on a wallet of this many coins.
	static void Wallet(Play play, int coins)
	{
		play.Do("wait 6");
		PlayerPrefs.SetInt("Initial_coin", coins);
		PlayerPrefs.Save();
		play.Restart();
	}

	// The scoreboard on the HUD: runs/wickets, overs.balls and the runs still needed.
	static string Score(Play play)
	{
		return string.Join(" ", Engine.DrawList.Where(i => i.Kind == "label" && i.Rect.y < 60 && i.Rect.x >= 720).Select(i => i.Text.Trim()));
	}

	// Pause -> main menu -> yes.
	static void Leave(Play play)
	{
		Press(play, "BTN_PAUSE_NORMAL");
		Press(play, "BTN_PAUSE_MAIN_MENU_NORMAL");
		Press(play, "BTN_YES_NORMAL");
		play.Do("wait 2");
	}

	// Game frames until the ball has come this far down the pitch, towards the batsman.
	static void BallAt(float z)
	{
		for (int i = 0; i < 150 && BallScript.SharedInstance.transform.position.z < z; i++)
			Engine.Frame();
	}

	// Coming down the pitch the ball enters the AccuracyZone and pitches on the cursor.
	static void Pitch(Play play)
	{
		BallAt(10);
		play.Do("hit Ball AccuracyZone", "collide Ball PitchCollider");
	}

	// A cover drive (the shot button, soon after the ball is let go) to the boundary along the ground.
	static void Four(Play play)
	{
		play.Do("click 870 600", "wait 2");
		BallAt(-20);
		play.Do("click 710 307");
		Pitch(play);
		BallAt(22.5f);
		play.Do("hit Ball ShotColliders", "collide Ball Ground", "hit Ball StadiumBoundary", "wait 8");
	}

	// No shot, and the ball hits the stumps; then the next batsman.
	static void Bowled(Play play)
	{
		play.Do("click 870 600", "wait 2");
		Pitch(play);
		BallAt(22);
		play.Do("collide Ball \"Stumps_Batsman(Clone)\"", "wait 8");
		Press(play, "BTN_CONTINUE_NORMAL");
	}

	#endregion

	[Fact]
	public void ThePauseMenuOffersScoreboardHelpStoreAndResumeAndAsksBeforeQuitting()
	{
		using (Play play = new Play())
		{
			ToPitch(play);
			Press(play, "BTN_PAUSE_NORMAL");
			Assert.Contains("PAUSED", play.Screen);
			Assert.Equal(0f, Time.timeScale);

			Press(play, "BTN_PAUSE_SCOREBOARD_NORMAL");
			Assert.Contains("TEX_SCOREBOARD_BG", play.Screen);
			Press(play, "BTN_BACK_NORMAL");
			Press(play, "BTN_PAUSE_HELP_NORMAL");
			Assert.Contains("TEX_GUIDE_1", play.Screen);
			Press(play, "BTN_HELP_CLOSE_NORMAL");
			Press(play, "BTN_PAUSE_STORE_NORMAL");
			Assert.Contains("STORE", play.Screen);
			Press(play, "BTN_BACK_NORMAL");
			Assert.Contains("PAUSED", play.Screen);

			Press(play, "BTN_NORMAL_HITPLAY_CLOSE_SYMBOL");
			Assert.DoesNotContain("PAUSED", play.Screen);
			Assert.Contains("TEX_TAP_TO_PLAY", play.Screen);
			Assert.Equal(1f, Time.timeScale);

			// Quitting asks first; No goes back to the pause menu.
			Press(play, "BTN_PAUSE_NORMAL");
			Press(play, "BTN_PAUSE_MAIN_MENU_NORMAL");
			Assert.Contains("to main menu?", play.Screen);
			Press(play, "BTN_NO_NORMAL");
			Assert.Contains("PAUSED", play.Screen);
			Press(play, "BTN_PAUSE_MAIN_MENU_NORMAL");
			Press(play, "BTN_YES_NORMAL");
			play.Do("wait 2");
			Assert.Contains("BTN_QUICK_MATCH_NORMAL", play.Screen);
		}
	}

	[Fact]
	public void LosingFocusPausesAMatchButNotTheMenu()
	{
		using (Play play = new Play())
		{
			play.Do("wait 6");
			Focus(false);
			Focus(true);
			play.Do("wait 0.5");
			Assert.Contains("BTN_QUICK_MATCH_NORMAL", play.Screen);

			ToPitch(play);
			Focus(false);
			play.Do("wait 0.5");
			Focus(true);
			play.Do("wait 0.5");
			Assert.Contains("PAUSED", play.Screen);
			Assert.Equal(0f, Time.timeScale);
		}
	}

	[Fact]
	public void PowerUpsBoughtInTheMatchStoreAreUsedByTheLoftShot()
	{
		using (Play play = new Play())
		{
			ToPitch(play);
			int coins = PlayerPrefs.GetInt("Initial_coin");
			BuyPowerUps(play);
			Assert.Equal(25, PlayerPrefs.GetInt("Total_PowerUp"));
			Assert.Equal(coins - 1000, PlayerPrefs.GetInt("Initial_coin"));
			if (Shows(play, "BTN_OK_NORMAL"))
				Press(play, "BTN_OK_NORMAL");
			Press(play, "BTN_BACK_NORMAL");
			Press(play, "BTN_NORMAL_HITPLAY_CLOSE_SYMBOL");

			Loft(play);
			Assert.Equal(24, PlayerPrefs.GetInt("Total_PowerUp"));
			Assert.Equal(coins - 1000, PlayerPrefs.GetInt("Initial_coin"));
		}
	}

	[Fact]
	public void WithoutPowerUpsTheLoftShotCostsFiftyCoins()
	{
		using (Play play = new Play())
		{
			ToPitch(play);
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
			Wallet(play, 1040);
			ToPitch(play);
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
			Wallet(play, 60);
			ToPitch(play, "JOYSTICK");
			play.Do("click 870 600", "wait 0.8");
			Assert.Contains("BTN_HUD_PLAY_SHOT_NORMAL", play.Screen);
			Assert.DoesNotContain("BTN_LOFT_NORMAL", play.Screen);
		}
	}

	[Fact]
	public void AnOwnedStorePowerShowsItsButtonAndIsUsedOnceDuringTheRunUp()
	{
		using (Play play = new Play())
		{
			play.Do("wait 1");
			PlayerPrefs.SetInt("SPRING BAT", 1);
			PlayerPrefs.Save();
			play.Restart();
			ToPitch(play);
			Press(play, "BTN_SPRING_BAT_NORMAL");
			Assert.Equal(1, PlayerPrefs.GetInt("SPRING BAT"));

			play.Do("click 870 600", "wait 0.5");
			Press(play, "BTN_SPRING_BAT_NORMAL");
			Assert.Equal(0, PlayerPrefs.GetInt("SPRING BAT"));
			Assert.DoesNotContain("BTN_SPRING_BAT_NORMAL", play.Screen);
		}
	}

	[Fact]
	public void AMatchLeftThroughThePauseMenuIsOfferedAgainAndResumed()
	{
		using (Play play = new Play())
		{
			ToPitch(play);
			Four(play);
			Bowled(play);
			string score = Score(play);
			Assert.StartsWith("4/1 0.2 ", score);
			Leave(play);

			play.Restart();
			play.Do("wait 6");
			Press(play, "BTN_QUICK_MATCH_NORMAL");
			Assert.Contains("previous Quick Match played?", play.Screen);
			// The back key does not answer it.
			play.Do("back", "wait 0.5");
			Assert.Contains("previous Quick Match played?", play.Screen);
			Press(play, "BTN_YES_NORMAL");
			play.Do("wait 3");
			Assert.Equal(score, Score(play));
			Press(play, "BTN_PAUSE_NORMAL");
			Press(play, "BTN_PAUSE_SCOREBOARD_NORMAL");
			Assert.Contains("Bowled out", play.Screen);
		}
	}

	[Fact]
	public void NoToTheSavedMatchStartsANewOneAndIsNotAskedAgain()
	{
		using (Play play = new Play())
		{
			ToPitch(play);
			Leave(play);
			Press(play, "BTN_QUICK_MATCH_NORMAL");
			Press(play, "BTN_NO_NORMAL");
			Assert.Contains("TEX_SELECT_TEAM_BG", play.Screen);
			Press(play, "BTN_BACK_NORMAL");
			Press(play, "BTN_QUICK_MATCH_NORMAL");
			Assert.Contains("TEX_SELECT_TEAM_BG", play.Screen);
		}
	}
}
