using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static MatchPlay;

/// <summary>
/// The screens the main menu reaches, each used from the start by taps as a player does: the quick
/// match set-up, the store, settings, help, the tournament set-up, the quick challenges, hit and
/// score and spin to win, the links, and the offer of a match left unfinished.
/// </summary>
public class MenuTests
{
	#region Helpers

	// The names of the scenes loaded from now on (until the next start).
	static List<string> WatchLoads()
	{
		List<string> names = new List<string>();
		// The handler is never removed, so loads[0] is the first scene loaded after this call;
		// call it just before the tap that loads, or an earlier load comes first.
		SceneManager.sceneLoaded += (scene, mode) => names.Add(scene.name);
		return names;
	}

	// A sideways drag across the screen: the next option of a swipe chooser.
	const string NextOption = "swipe 800 300 200 300";

	// The coins after the bet, shown on the strip at the top of the set-up screens.
	static string CoinStrip(Play play)
	{
		return play.Label(695, -2);
	}

	#endregion

	#region 1. Quick match

	[Fact]
	public void TheQuickMatchSetUpSavesTheChoicesTakesTheBetAndLoadsTheMatch()
	{
		using (Play play = new Play())
		{
			play.Do("wait 6");
			// Read after the tribute wait, so it is the wallet the bet is taken from; a fresh
			// start holds 4000, and the strip then reads 3900.
			int coins = PlayerPrefs.GetInt("Initial_coin");
			play.Press("BTN_QUICK_MATCH_NORMAL");
			Assert.Contains("TEX_SELECT_TEAM_BG", play.Screen);
			// Read before the team tap, so the saved team can be checked to differ from it at the
			// end.
			int team = GameManager.SharedInstance.playerTeamIndex;
			// Own team right, overs right (5), bet plus (100).
			play.Do("click 416 282", "click 616 354", "click 620 432", "wait 0.2");
			Assert.Equal("" + (coins - 100), CoinStrip(play));
			play.Press("BTN_CONTINUE_NORMAL");
			Assert.Contains("TEX_BANGALORE", play.Screen);
			// The second ground, saved as index 1.
			play.Do("click 880 330", "wait 0.2");
			Assert.Contains("TEX_BANGALORE_2", play.Screen);
			play.Press("BTN_CONTINUE_NORMAL");
			Assert.Contains("TEX_GAMEOPTIONS", play.Screen);
			// Bowling, both, batting.
			play.Do(NextOption, "wait 0.5", NextOption, "wait 0.5");
			List<string> loads = WatchLoads();
			play.Press("BTN_CONTINUE_NORMAL");
			play.Do("wait 1");

			Assert.Equal("InGame", loads[0]);
			// The bet stays taken once the match loads: the saved wallet is 100 lower, as the
			// strip showed before.
			Assert.Equal(coins - 100, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(100, PlayerPrefs.GetInt("QBetValue"));
			Assert.NotEqual(team, PlayerPrefs.GetInt("QplayerTeamIndex"));
			Assert.Equal(5, PlayerPrefs.GetInt("QTotalOversToPlay"));
			Assert.Equal(1, PlayerPrefs.GetInt("QGroundIndex"));
			Assert.Equal(1, PlayerPrefs.GetInt("QisBattingOnly"));
			Assert.Equal(1, PlayerPrefs.GetInt("QisPlayerBatting"));
		}
	}

	[Fact]
	public void BelowFiftyCoinsTheQuickMatchSaysSo()
	{
		using (Play play = new Play())
		{
			// One coin below the 50 the message names, so the check sits on the limit.
			play.Restart("Initial_coin", 49);
			play.Do("wait 6");
			play.Press("BTN_QUICK_MATCH_NORMAL");
			Assert.Contains("You Need To Have Mininum 50 Coins To Play Quick Match", play.Screen);
			play.Press("BTN_NORMAL_HITPLAY_CLOSE_SYMBOL");
			Assert.Contains("BTN_QUICK_MATCH_NORMAL", play.Screen);
		}
	}

	[Fact]
	public void TheBetIsNotRaisedBeyondTheWallet()
	{
		using (Play play = new Play())
		{
			play.Restart("Initial_coin", 150);
			play.Do("wait 6");
			play.Press("BTN_QUICK_MATCH_NORMAL");
			// The bet starts at 50 and each plus adds 50: with 150 coins the first plus makes it
			// 100 (strip 50), and the second, to 150, is not taken.
			play.Do("click 620 432", "click 620 432", "wait 0.2");
			Assert.Equal("50", CoinStrip(play));
			// The bet minus: back to 50, so the strip reads 100.
			play.Do("click 341 431", "wait 0.2");
			Assert.Equal("100", CoinStrip(play));
		}
	}

	#endregion

	#region 2. Store

	// Main menu -> store -> Purchase -> Yes.
	static void BuyShown(Play play)
	{
		play.Press("BTN_STORE_PURCHASE_NORMAL");
		Assert.Contains("Are You Sure You Want To Purchase ?", play.Screen);
		play.Press("BTN_YES_NORMAL");
	}

	[Fact]
	public void TheStoreSellsTheBatAndPowerUpsForCoinsAndRefusesUnpaidCoinPacks()
	{
		using (Play play = new Play())
		{
			// Enough for the 5000 bat and the 1000 power-up pack together.
			play.Restart("Initial_coin", 20000);
			play.Do("wait 6");
			int coins = PlayerPrefs.GetInt("Initial_coin");
			play.Press("BTN_STORE_NORMAL");
			BuyShown(play);
			Assert.Contains("Purchased Successfull.", play.Screen);
			Assert.Equal(coins - 5000, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal("true", PlayerPrefs.GetString("Bat1"));
			play.Press("BTN_OK_NORMAL");

			// The power-ups page: 25 power-ups for 1000 coins, so 6000 in all after the bat.
			play.Do(NextOption, "wait 0.5");
			BuyShown(play);
			play.Press("BTN_OK_NORMAL");
			Assert.Equal(coins - 6000, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(25, PlayerPrefs.GetInt("Total_PowerUp"));
			Assert.Equal("25", play.Label(698, 9));

			// The three packs: 1000, 5000 and 10000 coins.
			foreach (int y in new int[] { 558, 586, 615 })
			{
				play.Do("click 688 " + y, "wait 0.3");
				Assert.Contains("Purchase Not Success.", play.Screen);
				play.Press("BTN_OK_NORMAL");
			}
			// The last pack's request still reaches the purchase output, yet no coins are added,
			// as it is not paid.
			Assert.Contains("PURCHASE coins_10000", play.Output.ToString());
			Assert.Equal(coins - 6000, PlayerPrefs.GetInt("Initial_coin"));

			// FREE: a rewarded video.
			play.Do("click 688 531", "wait 0.5");
			Assert.Contains("AD rewarded", play.Output.ToString());
			// The video adds 100: 6000 spent, 100 back, 5900 less than at the start.
			Assert.Equal(coins - 5900, PlayerPrefs.GetInt("Initial_coin"));

			play.Press("BTN_BACK_NORMAL");
			Assert.Contains("BTN_QUICK_MATCH_NORMAL", play.Screen);
		}
	}

	[Fact]
	public void TooFewCoinsBuyNothing()
	{
		using (Play play = new Play())
		{
			// One coin below the 5000 the bat costs.
			play.Restart("Initial_coin", 4999);
			play.Do("wait 6");
			play.Press("BTN_STORE_NORMAL");
			BuyShown(play);
			Assert.Contains("Insufficient Coins", play.Screen);
			play.Press("BTN_OK_NORMAL");
			Assert.Equal(4999, PlayerPrefs.GetInt("Initial_coin"));
			// Bat0 is still set and the wallet is untouched, so the refusal bought nothing.
			Assert.Equal("true", PlayerPrefs.GetString("Bat0"));
		}
	}

	[Fact]
	public void TheBatIsSoldOnceAndNoBuysNothing()
	{
		using (Play play = new Play())
		{
			play.Restart("Initial_coin", 20000);
			play.Do("wait 6");
			play.Press("BTN_STORE_NORMAL");
			play.Press("BTN_STORE_PURCHASE_NORMAL");
			play.Press("BTN_NO_NORMAL");
			Assert.Equal(0, PlayerPrefs.GetInt("Coins5000"));

			BuyShown(play);
			play.Press("BTN_OK_NORMAL");
			// Read after the first buy, so the second attempt is compared with the wallet as it
			// then stands.
			int coins = PlayerPrefs.GetInt("Initial_coin");
			BuyShown(play);
			Assert.Contains("You have already purchased this", play.Screen);
			Assert.Equal(coins, PlayerPrefs.GetInt("Initial_coin"));
		}
	}

	#endregion

	#region 3. Settings

	[Fact]
	public void SettingsAreSavedAndUsedOnTheNextStart()
	{
		using (Play play = new Play())
		{
			play.Do("wait 6");
			play.Press("BTN_SETTINGS_NORMAL");
			// Camera, controls, sound, commentary: each one to the right.
			play.Do("click 416 217", "click 829 217", "click 416 341", "click 829 341");
			play.Press("BTN_SETTINGS_SAVE_NORMAL");
			play.Do("wait 0.5");
			Assert.Contains("BTN_QUICK_MATCH_NORMAL", play.Screen);
			Assert.Equal(2, PlayerPrefs.GetInt("cameraCount"));
			Assert.Equal(2, PlayerPrefs.GetInt("controlCount"));

			// Checked after a restart, so the values come from what was saved and not from the
			// screen that set them.
			play.Restart();
			play.Do("wait 6");
			Assert.True(GameManager.SharedInstance.isBackview);
			Assert.Equal(2, GameManager.SharedInstance.controlCount);
			Assert.Equal(0, GameManager.SharedInstance.commentraryCount);
			// Sound to the right mutes the menu music on the next start.
			Assert.True(Camera.main.transform.Find("MAIN_MENU").GetComponent<AudioSource>().mute);
		}
	}

	[Fact]
	public void CancelKeepsTheSavedSettings()
	{
		using (Play play = new Play())
		{
			play.Do("wait 6");
			play.Press("BTN_SETTINGS_NORMAL");
			play.Do("click 416 217", "click 416 341");
			play.Press("BTN_SETTINGS_CANCEL_NORMAL");
			Assert.Contains("BTN_QUICK_MATCH_NORMAL", play.Screen);
			// Neither tap is kept, in the game's state or in what is saved.
			Assert.False(GameManager.SharedInstance.isBackview);
			Assert.Equal(1, GameManager.SharedInstance.soundCount);
			Assert.Equal(0, PlayerPrefs.GetInt("soundON"));
		}
	}

	#endregion

	#region 4. Help

	[Fact]
	public void HelpShowsTheGuideAndTheBattingAndBowlingPages()
	{
		using (Play play = new Play())
		{
			play.Do("wait 6");
			play.Press("BTN_HELP_NORMAL");
			Assert.Contains("TEX_GUIDE_1", play.Screen);
			play.Press("BTN_HELP_BAT_NORMAL");
			Assert.Contains("TEX_HELP_BATTING_0", play.Screen);
			play.Do(NextOption, "wait 0.5");
			Assert.Contains("TEX_HELP_BATTING_1", play.Screen);
			play.Press("BTN_BACK_HELP_NORMAL");
			Assert.Contains("TEX_GUIDE_1", play.Screen);
			play.Press("BTN_HELP_BOWL_NORMAL");
			Assert.Contains("TEX_HELP_BOWLING_0", play.Screen);
			play.Press("BTN_HELP_CLOSE_NORMAL");
			Assert.Contains("BTN_QUICK_MATCH_NORMAL", play.Screen);
			// GameObject.Find sees only active objects, so this proves no help page is left
			// showing.
			Assert.Null(GameObject.Find("ImageDisplay(Clone)"));
		}
	}

	#endregion

	#region 5. Tournament

	[Fact]
	public void TheTournamentSetUpTakesTheStakeAndLoadsTheMatch()
	{
		using (Play play = new Play())
		{
			play.Do("wait 6");
			int coins = PlayerPrefs.GetInt("Initial_coin");
			play.Press("BTN_TOURNAMENT_NORMAL");
			Assert.Contains("TEX_TOURNAMENT_TEAM_TEXT", play.Screen);
			play.Do("click 792 377", "wait 0.2");
			play.Press("BTN_CONTINUE_NORMAL");
			Assert.Contains("TEX_TOURNAMENT_GROUP_STANDINGS", play.Screen);
			Assert.Contains("Points 0", play.Screen);
			play.Press("BTN_CONTINUE_NORMAL");
			Assert.Contains("TEX_TOUR_OVER_BG", play.Screen);
			// Overs right (5), stake plus (1000).
			play.Do("click 600 309", "click 602 386", "wait 0.2");
			play.Press("BTN_CONTINUE_NORMAL");
			Assert.Contains("TEX_GROUNDOPTIONS", play.Screen);
			List<string> loads = WatchLoads();
			play.Press("BTN_CONTINUE_NORMAL");
			play.Do("wait 1");

			Assert.Equal("InGame", loads[0]);
			Assert.Equal(coins - 1000, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(1, PlayerPrefs.GetInt("TournamentplayerTeamIndex"));
			Assert.Equal(5, PlayerPrefs.GetInt("TTotalOversToPlay"));
			Assert.Equal(1, PlayerPrefs.GetInt("TisBattingBowling"));
		}
	}

	[Fact]
	public void BelowFiveHundredCoinsTheTournamentSaysSo()
	{
		using (Play play = new Play())
		{
			// One coin below the 500 the message names.
			play.Restart("Initial_coin", 499);
			play.Do("wait 6");
			play.Press("BTN_TOURNAMENT_NORMAL");
			Assert.Contains("You Need To Have Mininum 500 Coins To Play Tournament", play.Screen);
		}
	}

	#endregion

	#region 6. Quick challenges

	static GameObject Round(int round)
	{
		return GameObject.Find("SubChallanges1/BackGround/Objects/" + round);
	}

	static string LockStrip(int round)
	{
		return Round(round).transform.Find("Lock").GetComponent<Renderer>().material.mainTexture.name;
	}

	[Fact]
	public void ALockedRoundIsPaidForAndPlaysItsTarget()
	{
		using (Play play = new Play())
		{
			// Two stars on the first round: two title stars show, and the league counts them as 2
			// of 45.
			play.Restart("SC_First_StarCount1", 2);
			play.Do("wait 6");
			int coins = PlayerPrefs.GetInt("Initial_coin");
			play.Press("BTN_QUICKCHALLENGE_NORMAL");
			play.Press("BTN_CONTINUE_NORMAL");
			Assert.Equal(" = 2 / 45", GameObject.Find("QuickChallenges/BackGround/Objects/League1/trophyStarValue").GetComponent<TextMesh>().text);
			play.Press("BTN_CONTINUE_NORMAL");
			Assert.Equal("TEXT_QUICKCHALLENGE_STAR_STRIP", LockStrip(1));
			Assert.Equal("TEXT_QUICKCHALLENGE_LOCK_STRIP", LockStrip(2));
			Assert.True(Round(1).transform.Find("Lock/titleStar2").gameObject.activeSelf);
			Assert.False(Round(1).transform.Find("Lock/titleStar3").gameObject.activeSelf);

			// One round along: the second, locked.
			play.Do("swipe 600 300 530 300", "wait 0.5");
			play.Press("BTN_CONTINUE_NORMAL");
			Assert.Equal("1000", play.Label(310, 225));
			List<string> loads = WatchLoads();
			play.Press("BTN_YES_NORMAL");
			play.Do("wait 1");

			Assert.Equal("InGame", loads[0]);
			Assert.Equal(coins - 1000, PlayerPrefs.GetInt("Initial_coin"));
			// Paying sets "02" to 1; when payment fails it stays 0, as the next test checks.
			Assert.Equal(1, PlayerPrefs.GetInt("02"));
			Assert.Contains("SCORE 43 RUNS FROM 18 BALLS", play.Screen);
		}
	}

	[Fact]
	public void ALockedRoundWithoutTheCoinsSendsThePlayerToTheStore()
	{
		using (Play play = new Play())
		{
			// One coin below the 1000 the locked round costs.
			play.Restart("Initial_coin", 999);
			play.Do("wait 6");
			OpenFirstLeague(play);
			play.Do("swipe 600 300 530 300", "wait 0.5");
			play.Press("BTN_CONTINUE_NORMAL");
			play.Press("BTN_YES_NORMAL");
			Assert.Contains("Insufficient coins", play.Screen);
			play.Press("BTN_OK_NORMAL");
			Assert.Contains("TEX_STORE_BUY_COINS_FRAME_ANDROID", play.Screen);
			Assert.Equal(0, PlayerPrefs.GetInt("02"));
			Assert.Equal(999, PlayerPrefs.GetInt("Initial_coin"));
		}
	}

	#endregion

	#region 7. Hit and score, spin to win

	[Fact]
	public void HitAndScoreLoadsTheFunGameAndSpinToWinTheLastPackTicked()
	{
		using (Play play = new Play())
		{
			play.Do("wait 6");
			int coins = PlayerPrefs.GetInt("Initial_coin");
			SpinToWin(play);
			// The 5-ball pack, then the 12-ball one.
			play.Do("click 240 258", "wait 0.2", "click 240 292", "wait 0.2");
			// Only one pack can be ticked: the second tap replaces the first, and 12 balls are
			// saved.
			Assert.Single(Engine.DrawList, i => i.Text == "TEX_SPINTOWIN_TICK_SIGN");
			List<string> loads = WatchLoads();
			play.Press("BTN_CONTINUE_NORMAL");
			play.Do("wait 1");
			Assert.Equal("MINI_GAME_GECHA", loads[0]);
			Assert.Equal(coins - 1000, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(12, PlayerPrefs.GetInt("totalBalls"));

			play.Restart();
			play.Do("wait 6");
			play.Press("BTN_FUN_N_EARN_NORMAL");
			// A new list, as the one above stops at the restart.
			loads = WatchLoads();
			play.Press("BTN_HITNSCORE_NORMAL");
			play.Do("wait 1");
			Assert.Equal("FunGame", loads[0]);
			Assert.Equal("H", PlayerPrefs.GetString("DataPrefix"));
			Assert.Equal(1, PlayerPrefs.GetInt("HisBattingOnly"));
		}
	}

	#endregion

	#region 8. Links

	[Fact]
	public void TheLinksReachTheSignInServiceAndPrintTheirAddresses()
	{
		using (Play play = new Play())
		{
			play.Do("wait 6");
			int coins = PlayerPrefs.GetInt("Initial_coin");
			play.Press("BTN_ACHIEVMENT_NORMAL");
			play.Press("BTN_LEADERBOARD_NORMAL");
			Assert.Contains("SOCIAL achievements UI", play.Output.ToString());
			Assert.Contains("SOCIAL leaderboard UI", play.Output.ToString());

			play.Press("BTN_FB_NORMAL");
			play.Press("BTN_FB_NORMAL");
			Assert.Contains("OPEN URL https://www.facebook.com/samplegamepage/", play.Output.ToString());
			// The like is paid once.
			Assert.Equal(coins + 500, PlayerPrefs.GetInt("Initial_coin"));

			play.Press("BTN_ABOUT_US_NORMAL");
			play.Press("BTN_PRIVACY_NORMAL");
			play.Press("BTN_RATEUS_NORMAL");
			Assert.Contains("OPEN URL http://brightfieldstudios.example/private.html", play.Output.ToString());
			Assert.Contains("OPEN URL https://play.google.com/store/apps/details?id=", play.Output.ToString());
			play.Press("BTN_BACK_NORMAL");
			Assert.Contains("BTN_QUICK_MATCH_NORMAL", play.Screen);
		}
	}

	#endregion

	#region 9. A match left unfinished

	[Fact]
	public void AMatchLeftThroughThePauseMenuIsOfferedOnTheNextVisitAndNoResetsIt()
	{
		using (Play play = new Play())
		{
			FirstBall(play, Batting, ByButtons);
			Leave(play);

			play.Restart();
			play.Do("wait 6");
			play.Press("BTN_QUICK_MATCH_NORMAL");
			Assert.Contains("previous Quick Match played?", play.Screen);
			play.Press("BTN_NO_NORMAL");
			Assert.Contains("TEX_SELECT_TEAM_BG", play.Screen);
			// No clears both saved flags, which is why the offer is not made again below.
			Assert.Equal(0, PlayerPrefs.GetInt("QisShowGameSaveDataPopup"));
			Assert.Equal(0, PlayerPrefs.GetInt("QFistSaveData"));

			// It is not offered again.
			play.Press("BTN_BACK_NORMAL");
			play.Press("BTN_QUICK_MATCH_NORMAL");
			Assert.Contains("TEX_SELECT_TEAM_BG", play.Screen);
		}
	}

	#endregion
}
