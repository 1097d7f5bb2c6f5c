using System.Linq;
using UnityEngine;
using Xunit;
using static MatchPlay;

/// <summary>
/// The quick match: its jobs from the start, then the rules they rest on.
/// </summary>
public class MatchTests
{
	#region The jobs

	[Fact]
	public void AMatchOpensOnTheGroundWithTheTossAndThenTheSelectionScreens()
	{
		using (Play play = new Play())
		{
			QuickMatch(play, Both);
			// The fly-over of the ground, which may be skipped, then the toss.
			Assert.True(play.Shows("BTN_SKIP_NORMAL"));
			play.Do("wait 2");
			Assert.Contains("You lost the toss", play.Labels());
			Assert.Contains("YOU ARE BOWLING", play.Labels());

			// The opponent picks his openers, and they walk in.
			Assert.True(Until(() => play.Shows("TEX_CHOOSE_BATSMAN"), 5));
			play.Do("wait 1.5");
			Assert.True(play.Shows("BTN_SKIP_NORMAL"));

			// The player's bowlers; the first time, the bowling tutorial comes first, and closing
			// it comes back here. He picks the second in the list.
			Assert.True(Until(() => play.Shows("TEX_CHOOSE_BOWLER"), 10));
			play.Do("click 850 110", "wait 0.5");
			Assert.True(play.Shows("TEX_HELP_BOWLING_ACTIVE"));
			play.Do("click 861 600", "wait 0.5");
			Assert.True(play.Shows("TEX_CHOOSE_BOWLER"));
			play.Do("click 500 620", "wait 0.1");
			Assert.Contains("N. HANSIKA", play.Labels());
			play.Do("click 850 110");
			Next(play);
			Assert.Equal("N. HANSIKA", BowlerScript.SharedInstance.BowlerObject.Name);
			Assert.Contains("0/0", play.Labels());
			Assert.Contains("0.0", play.Labels());
		}
	}

	[Fact]
	public void BattingTheBatMeetsTheBallAndTheRunsGoOnTheScoreboard()
	{
		using (Play play = new Play())
		{
			QuickMatch(play, Batting);
			play.Do("wait 2");
			string targetLabel = play.Labels().Single(label => label.EndsWith("18 BALLS"));
			int target = int.Parse(targetLabel.Split(' ')[0]);
			play.Do("click 770 560");
			Next(play);

			// A swipe before the ball is bowled plays no shot.
			play.Do("swipe 480 500 480 200", "wait 0.5");
			Assert.True(play.Shows("TEX_TAP_TO_PLAY"));
			Assert.Equal(BATSMAN_STATES.IDLE_STAND, Batsman.currentState);

			// A drive, fielded, and one run taken.
			Assert.True(Face(play));
			Field();
			play.Do("click 870 600");
			Next(play);
			Assert.Contains("1/0", play.Labels());
			Assert.Contains("0.1", play.Labels());
			Assert.Contains("" + (target - 1), play.Labels());
			Assert.Contains("17", play.Labels());

			// A four.
			Assert.True(Face(play));
			Boundary(true);
			Next(play);
			Assert.Contains("5/0", play.Labels());
			Assert.Contains("0.2", play.Labels());

			// A six: the ball lands beyond the boundary.
			Assert.True(Face(play));
			Boundary(false);
			Next(play);
			Assert.Contains("11/0", play.Labels());
			Assert.Equal(1, Batsman.BatsmanObject.Sixes);
		}
	}

	[Fact]
	public void BowlingThePlayerSetsTheBallAndTheComputerBatsAndRuns()
	{
		using (Play play = new Play())
		{
			FirstBall(play, Bowling);

			// A tap away from "tap to play" does not start the ball.
			play.Do("click 480 300", "wait 0.5");
			Assert.Equal(BOWLER_STATES.IDLE, BowlerScript.SharedInstance.currentState);

			// The cursor, the needle low, spin to the right, and the ball: the computer's batsman
			// cuts it and runs a single while it is fielded.
			Bowl(play, 0.3f, "click 480 400", "click 150 600");
			Assert.Equal(1, BallIndicatorScript.SharedInstance.getSpinDirection());
			Assert.False(BallIndicatorScript.SharedInstance.isNoBall);
			Assert.True(Bat());
			Field();
			Next(play);
			Assert.Contains("1/0", play.Labels());
			Assert.Contains("0.1", play.Labels());
		}
	}

	[Fact]
	public void AWholeMatchBowlingFirstIsWonByChasingTheTarget()
	{
		using (Play play = new Play())
		{
			// 90 runs in earlier matches: level 1.
			play.Restart("Total_Runs", 90);
			QuickMatch(play, Both);
			int coins = PlayerPrefs.GetInt("Initial_coin");
			int bet = PlayerPrefs.GetInt("QBetValue");

			// The computer bats first, then the innings break with the target: its runs + 1.
			PlayOut(play, "4r", GAME_STATE.INNINGS_END);
			Assert.Contains("29/0 of  3.0  overs", play.Labels());
			Assert.Contains("SRI LANKA Needs 30 Runs to Win", play.Labels());

			// The chase: fours and singles to 30 without loss.
			PlayOut(play, "4r");
			play.Do("wait 4");
			Assert.Contains("YOU WON !", play.Labels());
			Assert.Contains("BY 10 WICKETS", play.Labels());
			// The bet back twice and the runs times the bat's multiplier (2); the runs added to the
			// total, 120: level 2.
			Assert.Contains("160", play.Labels());
			Assert.Equal(coins + bet * 2 + 30 * 2, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(120, PlayerPrefs.GetInt("Total_Runs"));
			Assert.Contains(Engine.DrawList, item => item.Rect.x == 935 && item.Text == "2");

			play.Do("click 551 550", "wait 2");
			Assert.True(play.Shows("BTN_QUICK_MATCH_NORMAL"));
		}
	}

	[Fact]
	public void AWholeMatchBattingFirstIsLostWhenTheComputerChasesItDown()
	{
		using (Play play = new Play())
		{
			QuickMatch(play, Both, 1);
			play.Do("wait 2", "click 775 564", "wait 0.5", "click 850 110");
			int coins = PlayerPrefs.GetInt("Initial_coin");

			PlayOut(play, "r.4.", GAME_STATE.INNINGS_END);
			Assert.Contains("21/0 of  3.0  overs", play.Labels());
			Assert.Contains("AUSTRALIA Needs 22 Runs to Win", play.Labels());

			PlayOut(play, "");
			play.Do("wait 4");
			Assert.Contains("YOU LOST", play.Labels());
			// Nothing back for a loss; the total runs take the opponent's.
			Assert.Equal(coins, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(21, PlayerPrefs.GetInt("Total_Runs"));

			play.Do("click 551 550", "wait 2");
			Assert.True(play.Shows("BTN_QUICK_MATCH_NORMAL"));
		}
	}

	#endregion

	#region The rules

	[Fact]
	public void AWonTossLetsThePlayerBatAndTheComputerPicksItsBowlerByItself()
	{
		using (Play play = new Play())
		{
			QuickMatch(play, Both, 1);
			play.Do("wait 2");
			Assert.Contains("You won the toss", play.Labels());
			// The choice starts on batting; the arrows switch it.
			play.Do("click 618 406", "click 362 406", "click 775 564", "wait 0.5");
			Assert.True(play.Shows("TEX_CHOOSE_BATSMAN"));
			Assert.True(play.Shows("BTN_SELECT_RUNNER_UP"));
			play.Do("click 850 110");

			// The openers walk in; the computer's bowler is picked, and the match goes on to the
			// first ball (the batting tutorial first) when nobody presses Continue.
			Assert.True(Until(() => play.Shows("TEX_CHOOSE_BOWLER"), 10));
			Assert.True(Until(() => play.Shows("TEX_HELP_BATTING_ACTIVE"), 5));
			Assert.True(Match.isPlayerBatting);
		}
	}

	[Fact]
	public void TheShotButtonsOrTheJoystickPlayTheShotAsTheSettingsSay()
	{
		using (Play play = new Play())
		{
			// The controls tutorial: the shot buttons. The left-hander's middle button on the
			// off side is a front-foot cover drive.
			FirstBall(play, Batting, ByButtons);
			Assert.True(Face(play, "click 710 307"));
			Assert.Equal(BATSMAN_STATES.FRONTFOOT_COVER_DRIVE, Batsman.currentState);
			Boundary(true);
			Next(play);

			// Settings, between balls: the next control, the joystick. Its knob pushed up the screen
			// and the stroke button play the shot.
			play.Do("click 46 40", "wait 0.2", "click 829 217", "click 750 566", "wait 0.5");
			Assert.True(GameManager.SharedInstance.isJoyStickMode);
			Next(play);
			Assert.True(Face(play, "swipe 95 465 95 400", "click 903 594"));
			Assert.Equal(BATSMAN_STATES.SCOOP, Batsman.currentState);
		}
	}

	[Fact]
	public void BowledCaughtAndRunOutAreWicketsAndTheNextBatsmanComesIn()
	{
		using (Play play = new Play())
		{
			FirstBall(play, Batting);

			// No shot, and the ball hits the stumps.
			Bowled(play);
			Assert.True(Until(() => GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN, 15));
			Assert.Contains("Bowled out", play.Labels());
			Next(play);
			Assert.Contains("0/1", play.Labels());

			// A drive taken by a fielder before it lands.
			Assert.True(Face(play));
			Field(false);
			Assert.True(Until(() => GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN, 15));
			// Down the list.
			play.Do("swipe 480 600 480 400");
			Assert.Contains("Caught", play.Labels());
			Next(play);

			// Runs taken until the ball is back with the keeper while the batsman is out of his
			// ground.
			Assert.True(Face(play));
			Field();
			while (Match.currentState == INGAME_STATES.READY_TO_PLAY)
			{
				if (play.Shows("BTN_TAKE_RUN_NORMAL"))
					play.Do("click 870 600");
				Until(() => false, 0.1f);
			}
			Assert.True(Until(() => GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN, 15));
			play.Do("swipe 480 600 480 400");
			Assert.Contains("Run out", play.Labels());
			Next(play);
			Assert.Contains("2/3", play.Labels());
		}
	}

	[Fact]
	public void ACancelledRunCountsNothing()
	{
		using (Play play = new Play())
		{
			FirstBall(play, Batting);
			Assert.True(Face(play));
			Field();
			play.Do("click 870 600", "wait 0.3");
			Assert.True(play.Shows("BTN_CANCEL_RUN_NORMAL"));
			play.Do("click 870 600");
			Next(play);
			Assert.Contains("0/0", play.Labels());
			Assert.Contains("0.1", play.Labels());
		}
	}

	[Fact]
	public void AWideAndANoBallAreExtras()
	{
		using (Play play = new Play())
		{
			FirstBall(play, Bowling);

			// The cursor dragged wide of the off stump: the ball goes past out of the batsman's
			// reach, and the keeper dives for it.
			float off = Batsman.batsManType == BATSMAN_TYPE.RH_BATSMAN ? 1 : -1;
			Bowl(play, 0.3f, "swipe 480 400 " + (480 + off * 150) + " 400");
			Until(() => Ball.transform.position.z >= 28, 2);
			Engine.Contact("hit", "Ball", "Wide");
			Next(play);
			Assert.Contains("1/0", play.Labels());
			Assert.Contains("0.0", play.Labels());

			// The needle past its mark: a no-ball, a run, and the next ball a free hit.
			Bowl(play, 0.95f);
			Assert.True(BallIndicatorScript.SharedInstance.isNoBall);
			Keeper();
			Next(play);
			Assert.Contains("2/0", play.Labels());
			Assert.Contains("0.0", play.Labels());
			Assert.Equal(2, Match.TotalGameExtras);
			Assert.True(Match.isFreeHit);
		}
	}

	[Fact]
	public void TheSixthBallEndsTheOverAndAnotherBowlerComesOn()
	{
		using (Play play = new Play())
		{
			FirstBall(play, Batting);
			string first = BowlerScript.SharedInstance.BowlerObject.Name;
			for (int ball = 0; ball < 6; ball++)
			{
				BatBall(play, '.');
				Next(play, BySwipe, GAME_STATE.BOWLER_SELECT_SCREEN);
			}
			// The computer picks the next bowler; one over each in a three-over match.
			Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, GameStates.currentState);
			Assert.Contains("OVERS : 1.0", play.Labels());
			Next(play);
			Assert.NotEqual(first, BowlerScript.SharedInstance.BowlerObject.Name);
			Assert.Contains("1.0", play.Labels());
		}
	}

	[Fact]
	public void ABowlerWhoHasBowledHisOverIsNotPickedAgain()
	{
		using (Play play = new Play())
		{
			FirstBall(play, Bowling);
			string first = BowlerScript.SharedInstance.BowlerObject.Name;
			for (int ball = 0; ball < 6; ball++)
			{
				Bowl(play);
				if (Bat())
					Boundary(true);
				else
					Keeper();
				Next(play, BySwipe, GAME_STATE.BOWLER_SELECT_SCREEN);
			}
			// The next in the list is picked, and a tap on his row (the first) does not pick him.
			Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, GameStates.currentState);
			Assert.Contains("1 Overs", play.Labels());
			string picked = play.Labels()[3];
			Assert.NotEqual(first, picked);
			play.Do("click 500 560", "wait 0.1");
			Assert.Equal(picked, play.Labels()[3]);
			play.Do("click 850 110");
			Next(play);
			Assert.NotEqual(first, BowlerScript.SharedInstance.BowlerObject.Name);
		}
	}

	[Fact]
	public void ATieGivesTheBetBack()
	{
		using (Play play = new Play())
		{
			QuickMatch(play, Batting);
			int coins = PlayerPrefs.GetInt("Initial_coin");
			int bet = PlayerPrefs.GetInt("QBetValue");
			play.Do("wait 2");
			Assert.Contains("27 RUNS          18 BALLS", play.Labels());
			play.Do("click 770 560");

			// 26 of the 27 in the 18 balls.
			PlayOut(play, "444444rr..........");
			play.Do("wait 4");
			Assert.True(play.Shows("TEX_MATCH_TIE"));
			Assert.Equal(coins + bet, PlayerPrefs.GetInt("Initial_coin"));

			play.Do("click 494 490", "wait 2");
			Assert.True(play.Shows("BTN_QUICK_MATCH_NORMAL"));
		}
	}

	#endregion
}
