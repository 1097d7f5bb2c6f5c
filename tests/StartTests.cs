/*
 * Scripted Play sessions check the startup screens, saved PlayerPrefs values across a restart, and
 * the quit prompt opened by the back key.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheTributeScreenGivesWayToTheMainMenuAndTheSecondStartKeepsTheSavedData()
	{
		using (Play play = new Play())
		{
			play.Do("wait 1");
			Assert.Contains("TEX_TRIBUTE_BG", play.Screen);
			play.Do("wait 5");
			Assert.Contains("BTN_QUICK_MATCH_NORMAL", play.Screen);
			int coins = PlayerPrefs.GetInt("Initial_coin");
			Assert.Equal(4000, coins);
			Assert.Equal(1, PlayerPrefs.GetInt("UniqueSessionAnalytics"));

			// After a restart, coins saved in the first run must be unchanged and the session
			// counter must rise from 1 to 2.
			play.Restart();
			play.Do("wait 6");
			Assert.Equal(coins, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(2, PlayerPrefs.GetInt("UniqueSessionAnalytics"));
		}
	}

	[Fact]
	public void TheBackKeyOnTheMainMenuAsksBeforeQuitting()
	{
		using (Play play = new Play())
		{
			// A press on the tribute screen is not kept for the menu.
			play.Do("wait 1", "back", "wait 5");
			Assert.Contains("BTN_QUICK_MATCH_NORMAL", play.Screen);
			Assert.DoesNotContain("TEX_QUIT_GAME_BG", play.Screen);

			play.Do("back");
			Assert.Contains("TEX_QUIT_GAME_BG", play.Screen);
			play.Do("click 496 449");
			Assert.DoesNotContain("TEX_QUIT_GAME_BG", play.Screen);
			// This click closes the prompt without requesting a quit.
			Assert.False(Engine.QuitRequested);

			// Back reopens the prompt; this click requests the quit.
			play.Do("back", "click 496 379");
			Assert.True(Engine.QuitRequested);
		}
	}
}
