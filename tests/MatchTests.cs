using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static MatchPlay;

/// <summary>
/// Playing a quick match in the "InGame" scene, from the main menu to the result, as the host plays
/// it: clicks, swipes, waits, and the contacts that the engine's physics would report.
/// A delivery's contacts, in order:
/// 1. the ball is let go about 1.8 s after the run-up starts and flies at the ball cursor;
/// 2. as it comes down the pitch, `hit Ball AccuracyZone` (the computer batsman picks his shot
///    there), then `collide Ball PitchCollider` where it pitches, on the cursor;
/// 3. off the pitch, `hit Ball ShotColliders` where the batsman's swing meets it: the bat's collider
///    for the shot being played, which the engine reports only if it is switched on (a shot in
///    time);
/// 4. after the bat, `leave Ball Fielder_DeadZone` (the fielders go after it) and `collide Ball
///    Ground` when it lands (a fielder who takes it before that has caught it), or `hit Ball
///    StadiumBoundary` (a four when it had landed, a six when it lands after);
///    past the bat, `hit Ball WK_catchPos` (the keeper takes it), `collide Ball
///    "Stumps_Batsman(Clone)"` (bowled) or, wide of the off stump, `hit Ball Wide`;
/// 5. a running batsman crosses the far `CreaseLine_WK` or `CreaseLine_Umpire` (a run) and stops at
///    that end's `CreaseEnd_WK` or `CreaseEnd_Umpire`.
/// </summary>
static class MatchPlay
{
	// The chooser of the play mode, from the left: bowling only, batting and bowling, batting only.
	internal const int Bowling = 0, Both = 1, Batting = 2;

	internal static InGamecontroller Match { get { return InGamecontroller.SharedInstance; } }
	internal static BallScript Ball { get { return BallScript.SharedInstance; } }
	internal static BatsmanScript Batsman { get { return BatsmanScript.SharedInstance; } }

	internal static bool Shows(string text)
	{
		return Engine.DrawList.Any(item => item.Text == text);
	}

	internal static string[] Labels()
	{
		return Engine.DrawList.Where(item => item.Kind == "label").Select(item => item.Text.Trim()).ToArray();
	}

	/// <summary>
	/// From the start: the quick match with the first teams, 3 overs, the first bet and ground, and
	/// the play mode at that place of the chooser; on to the ground view. The toss is lost (the
	/// opponent bats) unless the random numbers are moved on a draw.
	/// </summary>
	internal static void QuickMatch(Play play, int mode, int draws = 0)
	{
		play.Do("wait 6", "click 290 280", "wait 1", "click 770 590", "wait 1", "click 770 560", "wait 1");
		// Another toss: the engine's random numbers moved on.
		for (int i = 0; i < draws; i++)
			UnityEngine.Random.Range(0, 100);
		for (int i = 0; i < mode; i++)
			play.Do("swipe 700 300 200 300");
		play.Do("click 770 560", "wait 1");
	}

	/// <summary>
	/// Game frames until done holds, at most the given seconds. Meanwhile the engine reports a
	/// running batsman's contacts.
	/// </summary>
	internal static bool Until(Func<bool> done, float seconds)
	{
		for (int frame = 0; frame < seconds / Engine.FrameSeconds && !done(); frame++)
		{
			Engine.Frame();
			Creases();
		}
		return done();
	}

	/// <summary>
	/// A running batsman crosses the crease line at the end he runs to (a run) and stops at its
	/// crease end.
	/// </summary>
	internal static void Creases()
	{
		BatsmanScript batsman = Batsman;
		if (batsman == null || batsman.currentState != BATSMAN_STATES.RUN && batsman.currentState != BATSMAN_STATES.CREASE_BAT)
			return;
		string end = batsman.isBatsmanAtKeeperEnd ? "WK" : "Umpire";
		float z = batsman.isBatsmanAtKeeperEnd ? batsman.transform.position.z : -batsman.transform.position.z;
		if (!batsman.insideCrease && z >= 26)
			Engine.Contact("hit", batsman.name, "CreaseLine_" + end);
		if (!batsman.isBatsmanAtCreaseEndLine && z >= 28.5f)
			Engine.Contact("hit", batsman.name, "CreaseEnd_" + end);
	}

	/// <summary>
	/// Plays on until the player has something to do: the next ball, a tutorial, a selection
	/// screen, the innings break or the result.
	/// </summary>
	internal static void Ready()
	{
		GAME_STATE[] screens = { GAME_STATE.START_BATSMAN_SELECT_SCREEN, GAME_STATE.BATSMAN_SELECT_SCREEN, GAME_STATE.BOWLER_SELECT_SCREEN, GAME_STATE.INNINGS_END, GAME_STATE.GAME_DECISION };
		Assert.True(Until(() => screens.Contains(GameStates.currentState) || Shows("BTN_HELP_CLOSE_NORMAL") || Shows("SWIPE") ||
			Match != null && Match.currentState == INGAME_STATES.SHOW_PITCH && Shows("TEX_TAP_TO_PLAY"), 40),
			"stuck in " + GameStates.currentState + " / " + (Match != null ? "" + Match.currentState : "-"));
	}

	/// <summary>
	/// Goes on as a player would past what comes between balls (the tutorials, the selection
	/// screens, the innings break) to the next ball, the result or the given screen. The controls
	/// tutorial is answered with the given control: 0 swipe, 1 the shot buttons, 2 the joystick.
	/// </summary>
	internal static void Next(Play play, int control = 0, GAME_STATE stop = GAME_STATE.GAME_DECISION)
	{
		for (Ready(); !Shows("TEX_TAP_TO_PLAY") && GameStates.currentState != stop && GameStates.currentState != GAME_STATE.GAME_DECISION; Ready())
		{
			if (Shows("BTN_HELP_CLOSE_NORMAL"))
				play.Do("click 861 600");
			else if (Shows("SWIPE"))
				play.Do("click " + (250 + control * 230) + " 320");
			else if (GameStates.currentState == GAME_STATE.INNINGS_END)
				play.Do("click 850 40");
			else
				play.Do("click 850 110");
			play.Do("wait 0.5");
		}
		// The next ball's taps count after a moment.
		play.Do("wait 0.5");
	}

	/// <summary>
	/// The ball is let go and flies at the cursor; coming down the pitch it enters the
	/// AccuracyZone and pitches where the cursor is.
	/// </summary>
	internal static void Pitch()
	{
		Assert.True(Until(() => Ball.useTranslate == 1, 5), "no ball was bowled: " + GameStates.currentState + " / " + Match.currentState);
		Until(() => Vector3.Distance(Ball.transform.position, Ball.BallCursor.position) < 4.5f, 2);
		Engine.Contact("hit", "Ball", "AccuracyZone");
		Engine.Contact("collide", "Ball", "PitchCollider");
	}

	/// <summary>
	/// The ball comes off the pitch to the batsman: it meets the bat if a shot was played in time,
	/// where the swing comes round to it (the shot's clip past the point where the bat meets the
	/// ball).
	/// </summary>
	internal static bool Bat()
	{
		Until(() => Ball.useTranslate == -1 && (Ball.transform.position.z >= 27 ||
			Batsman.animation_Child[Match.BatsmanAnimationClips[(int)Batsman.currentState].name].normalizedTime >= Batsman.batOffLength), 2);
		Engine.Contact("hit", "Ball", "ShotColliders");
		return Ball.isHitToBat;
	}

	/// <summary>
	/// The player bats: tap to play, and the shot as the ball comes (by default a swipe up the
	/// screen, a drive), then the ball pitches and comes to the bat.
	/// </summary>
	internal static bool Face(Play play, params string[] shot)
	{
		play.Do("click 870 600");
		Assert.True(Until(() => Ball.useTranslate == 1, 5), "no ball was bowled");
		play.Do(shot.Length > 0 ? shot : new[] { "swipe 480 500 480 200" });
		Pitch();
		return Bat();
	}

	/// <summary>
	/// The player bowls: tap to play, a tap on the pitch where the cursor is, or a drag that moves
	/// it (either also stops the speed needle, which swings with the time, at about the given
	/// reading), the spin arrows, tap to play again.
	/// </summary>
	internal static void Bowl(Play play, float needle = 0.5f, string cursor = "click 480 400", params string[] spin)
	{
		play.Do("click 788 600");
		// The needle stops on the release, two frames on for a tap, eight for a drag.
		int release = cursor.StartsWith("swipe") ? 8 : 2;
		Until(() => Math.Abs(Mathf.PingPong(Time.time + release * Engine.FrameSeconds, 1) - needle) < 0.02f, 3);
		play.Do(cursor);
		play.Do(spin);
		play.Do("click 788 600");
		Pitch();
	}

	/// <summary>
	/// After the bat: the ball runs into the field, lands and is fielded (or, with landed false,
	/// is taken before it lands: caught).
	/// </summary>
	internal static void Field(bool landed = true)
	{
		Engine.Contact("leave", "Ball", "Fielder_DeadZone");
		if (landed)
			Engine.Contact("collide", "Ball", "Ground");
	}

	/// <summary>
	/// After the bat: the ball reaches the boundary, a four when it had landed, a six otherwise.
	/// </summary>
	internal static void Boundary(bool four)
	{
		if (four)
			Engine.Contact("collide", "Ball", "Ground");
		Engine.Contact("hit", "Ball", "StadiumBoundary");
		if (!four)
		{
			Until(() => false, 0.3f);
			Engine.Contact("collide", "Ball", "Ground");
		}
	}

	/// <summary>
	/// Past the bat, the keeper takes the ball.
	/// </summary>
	internal static void Keeper()
	{
		Until(() => Ball.transform.position.z >= 33, 2);
		Engine.Contact("hit", "Ball", "WK_catchPos");
	}

	/// <summary>
	/// One ball of the player's batting: '4' a four, '6' a six, 'r' a drive fielded and one run
	/// taken, '.' no shot (the keeper takes the ball).
	/// </summary>
	internal static void BatBall(Play play, char plan)
	{
		if (plan == '.')
		{
			play.Do("click 870 600");
			Pitch();
			Keeper();
			return;
		}
		Assert.True(Face(play));
		if (plan == 'r')
		{
			Field();
			play.Do("click 870 600");
		}
		else
			Boundary(plan == '4');
	}

	/// <summary>
	/// Plays to the result (or the given screen): the player bats ball after ball by the plan
	/// (BatBall, from its start again when it runs out) and bowls with the needle in the middle;
	/// the computer's hits are fielded.
	/// </summary>
	internal static void PlayOut(Play play, string plan, GAME_STATE stop = GAME_STATE.GAME_DECISION)
	{
		int ball = 0;
		for (Next(play, 0, stop); GameStates.currentState != stop && GameStates.currentState != GAME_STATE.GAME_DECISION; Next(play, 0, stop))
		{
			if (Match.isPlayerBatting)
				BatBall(play, plan[ball++ % plan.Length]);
			else
			{
				Bowl(play);
				if (Bat())
					Field();
				else
					Keeper();
			}
		}
	}
}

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
			Assert.True(Shows("BTN_SKIP_NORMAL"));
			play.Do("wait 2");
			Assert.Contains("You lost the toss", Labels());
			Assert.Contains("YOU ARE BOWLING", Labels());

			// The opponent picks his openers, and they walk in.
			Assert.True(Until(() => Shows("TEX_CHOOSE_BATSMAN"), 5));
			play.Do("wait 1.5");
			Assert.True(Shows("BTN_SKIP_NORMAL"));

			// The player's bowlers; the first time, the bowling tutorial comes first, and closing
			// it comes back here. He picks the second in the list.
			Assert.True(Until(() => Shows("TEX_CHOOSE_BOWLER"), 10));
			play.Do("click 850 110", "wait 0.5");
			Assert.True(Shows("TEX_HELP_BOWLING_ACTIVE"));
			play.Do("click 861 600", "wait 0.5");
			Assert.True(Shows("TEX_CHOOSE_BOWLER"));
			play.Do("click 500 620", "wait 0.1");
			Assert.Contains("N. HANSIKA", Labels());
			play.Do("click 850 110");
			Next(play);
			Assert.Equal("N. HANSIKA", BowlerScript.SharedInstance.BowlerObject.Name);
			Assert.Contains("0/0", Labels());
			Assert.Contains("0.0", Labels());
		}
	}

	[Fact]
	public void BattingTheBatMeetsTheBallAndTheRunsGoOnTheScoreboard()
	{
		using (Play play = new Play())
		{
			QuickMatch(play, Batting);
			play.Do("wait 2");
			string targetLabel = Labels().Single(label => label.EndsWith("18 BALLS"));
			int target = int.Parse(targetLabel.Split(' ')[0]);
			play.Do("click 770 560");
			Next(play);

			// A swipe before the ball is bowled plays no shot.
			play.Do("swipe 480 500 480 200", "wait 0.5");
			Assert.True(Shows("TEX_TAP_TO_PLAY"));
			Assert.Equal(BATSMAN_STATES.IDLE_STAND, Batsman.currentState);

			// A drive, fielded, and one run taken.
			Assert.True(Face(play));
			Field();
			play.Do("click 870 600");
			Next(play);
			Assert.Contains("1/0", Labels());
			Assert.Contains("0.1", Labels());
			Assert.Contains("" + (target - 1), Labels());
			Assert.Contains("17", Labels());

			// A four.
			Assert.True(Face(play));
			Boundary(true);
			Next(play);
			Assert.Contains("5/0", Labels());
			Assert.Contains("0.2", Labels());
		}
	}

	[Fact]
	public void BowlingThePlayerSetsTheBallAndTheComputerBatsAndRuns()
	{
		using (Play play = new Play())
		{
			QuickMatch(play, Bowling);
			play.Do("wait 2", "click 770 560");
			Next(play);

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
			Assert.Contains("1/0", Labels());
			Assert.Contains("0.1", Labels());
		}
	}

	[Fact]
	public void AWholeMatchBowlingFirstIsWonByChasingTheTarget()
	{
		using (Play play = new Play())
		{
			// 90 runs in earlier matches: level 1.
			PlayerPrefs.SetInt("Total_Runs", 90);
			PlayerPrefs.Save();
			play.Restart();
			QuickMatch(play, Both);
			int coins = PlayerPrefs.GetInt("Initial_coin");
			int bet = PlayerPrefs.GetInt("QBetValue");

			// The computer bats first, then the innings break with the target: its runs + 1.
			PlayOut(play, "4r", GAME_STATE.INNINGS_END);
			Assert.Contains("29/0 of  3.0  overs", Labels());
			Assert.Contains("SRI LANKA Needs 30 Runs to Win", Labels());

			// The chase: fours and singles to 30 without loss.
			PlayOut(play, "4r");
			play.Do("wait 4");
			Assert.Contains("YOU WON !", Labels());
			Assert.Contains("BY 10 WICKETS", Labels());
			// The bet back twice and the runs times the bat's multiplier (2); the runs added to the
			// total, 120: level 2.
			Assert.Contains("160", Labels());
			Assert.Equal(coins + bet * 2 + 30 * 2, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(120, PlayerPrefs.GetInt("Total_Runs"));
			Assert.Contains(Engine.DrawList, item => item.Rect.x == 935 && item.Text == "2");

			play.Do("click 551 550", "wait 2");
			Assert.True(Shows("BTN_QUICK_MATCH_NORMAL"));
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
			Assert.Contains("21/0 of  3.0  overs", Labels());
			Assert.Contains("AUSTRALIA Needs 22 Runs to Win", Labels());

			PlayOut(play, "");
			play.Do("wait 4");
			Assert.Contains("YOU LOST", Labels());
			// Nothing back for a loss; the total runs take the opponent's.
			Assert.Equal(coins, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Equal(21, PlayerPrefs.GetInt("Total_Runs"));

			play.Do("click 551 550", "wait 2");
			Assert.True(Shows("BTN_QUICK_MATCH_NORMAL"));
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
			Assert.Contains("You won the toss", Labels());
			// The choice starts on batting; the arrows switch it.
			play.Do("click 618 406", "click 362 406", "click 775 564", "wait 0.5");
			Assert.True(Shows("TEX_CHOOSE_BATSMAN"));
			Assert.True(Shows("BTN_SELECT_RUNNER_UP"));
			play.Do("click 850 110");

			// The openers walk in; the computer's bowler is picked, and the match goes on to the
			// first ball (the batting tutorial first) when nobody presses Continue.
			Assert.True(Until(() => Shows("TEX_CHOOSE_BOWLER"), 10));
			Assert.True(Until(() => Shows("TEX_HELP_BATTING_ACTIVE"), 5));
			Assert.True(Match.isPlayerBatting);
		}
	}

	[Fact]
	public void TheShotButtonsOrTheJoystickPlayTheShotAsTheSettingsSay()
	{
		using (Play play = new Play())
		{
			QuickMatch(play, Batting);
			play.Do("wait 2", "click 770 560");
			// The controls tutorial: the shot buttons. The left-hander's middle button on the
			// off side is a front-foot cover drive.
			Next(play, 1);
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
	public void ABallThatLandsBeyondTheBoundaryIsASix()
	{
		using (Play play = new Play())
		{
			QuickMatch(play, Batting);
			play.Do("wait 2", "click 770 560");
			Next(play);
			Assert.True(Face(play));
			Boundary(false);
			Next(play);
			Assert.Contains("6/0", Labels());
			Assert.Equal(1, Batsman.BatsmanObject.Sixes);
		}
	}

	[Fact]
	public void BowledCaughtAndRunOutAreWicketsAndTheNextBatsmanComesIn()
	{
		using (Play play = new Play())
		{
			QuickMatch(play, Batting);
			play.Do("wait 2", "click 770 560");
			Next(play);

			// No shot, and the ball hits the stumps.
			play.Do("click 870 600");
			Pitch();
			Until(() => Ball.transform.position.z >= 29, 2);
			Engine.Contact("collide", "Ball", "Stumps_Batsman(Clone)");
			Assert.True(Until(() => GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN, 15));
			Assert.Contains("Bowled out", Labels());
			Next(play);
			Assert.Contains("0/1", Labels());

			// A drive taken by a fielder before it lands.
			Assert.True(Face(play));
			Field(false);
			Assert.True(Until(() => GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN, 15));
			// Down the list.
			play.Do("swipe 480 600 480 400");
			Assert.Contains("Caught", Labels());
			Next(play);

			// Runs taken until the ball is back with the keeper while the batsman is out of his
			// ground.
			Assert.True(Face(play));
			Field();
			while (Match.currentState == INGAME_STATES.READY_TO_PLAY)
			{
				if (Shows("BTN_TAKE_RUN_NORMAL"))
					play.Do("click 870 600");
				Until(() => false, 0.1f);
			}
			Assert.True(Until(() => GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN, 15));
			play.Do("swipe 480 600 480 400");
			Assert.Contains("Run out", Labels());
			Next(play);
			Assert.Contains("2/3", Labels());
		}
	}

	[Fact]
	public void ACancelledRunCountsNothing()
	{
		using (Play play = new Play())
		{
			QuickMatch(play, Batting);
			play.Do("wait 2", "click 770 560");
			Next(play);
			Assert.True(Face(play));
			Field();
			play.Do("click 870 600", "wait 0.3");
			Assert.True(Shows("BTN_CANCEL_RUN_NORMAL"));
			play.Do("click 870 600");
			Next(play);
			Assert.Contains("0/0", Labels());
			Assert.Contains("0.1", Labels());
		}
	}

	[Fact]
	public void AWideAndANoBallAreExtras()
	{
		using (Play play = new Play())
		{
			QuickMatch(play, Bowling);
			play.Do("wait 2", "click 770 560");
			Next(play);

			// The cursor dragged wide of the off stump: the ball goes past out of the batsman's
			// reach, and the keeper dives for it.
			float off = Batsman.batsManType == BATSMAN_TYPE.RH_BATSMAN ? 1 : -1;
			Bowl(play, 0.3f, "swipe 480 400 " + (480 + off * 150) + " 400");
			Until(() => Ball.transform.position.z >= 28, 2);
			Engine.Contact("hit", "Ball", "Wide");
			Next(play);
			Assert.Contains("1/0", Labels());
			Assert.Contains("0.0", Labels());

			// The needle past its mark: a no-ball, a run, and the next ball a free hit.
			Bowl(play, 0.95f);
			Assert.True(BallIndicatorScript.SharedInstance.isNoBall);
			Keeper();
			Next(play);
			Assert.Contains("2/0", Labels());
			Assert.Contains("0.0", Labels());
			Assert.Equal(2, Match.TotalGameExtras);
			Assert.True(Match.isFreeHit);
		}
	}

	[Fact]
	public void TheSixthBallEndsTheOverAndAnotherBowlerComesOn()
	{
		using (Play play = new Play())
		{
			QuickMatch(play, Batting);
			play.Do("wait 2", "click 770 560");
			Next(play);
			string first = BowlerScript.SharedInstance.BowlerObject.Name;
			for (int ball = 0; ball < 6; ball++)
			{
				BatBall(play, '.');
				Next(play, 0, GAME_STATE.BOWLER_SELECT_SCREEN);
			}
			// The computer picks the next bowler; one over each in a three-over match.
			Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, GameStates.currentState);
			Assert.Contains("OVERS : 1.0", Labels());
			Next(play);
			Assert.NotEqual(first, BowlerScript.SharedInstance.BowlerObject.Name);
			Assert.Contains("1.0", Labels());
		}
	}

	[Fact]
	public void ABowlerWhoHasBowledHisOverIsNotPickedAgain()
	{
		using (Play play = new Play())
		{
			QuickMatch(play, Bowling);
			play.Do("wait 2", "click 770 560");
			Next(play);
			string first = BowlerScript.SharedInstance.BowlerObject.Name;
			for (int ball = 0; ball < 6; ball++)
			{
				Bowl(play);
				if (Bat())
					Boundary(true);
				else
					Keeper();
				Next(play, 0, GAME_STATE.BOWLER_SELECT_SCREEN);
			}
			// The next in the list is picked, and a tap on his row (the first) does not pick him.
			Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, GameStates.currentState);
			Assert.Contains("1 Overs", Labels());
			string picked = Labels()[3];
			Assert.NotEqual(first, picked);
			play.Do("click 500 560", "wait 0.1");
			Assert.Equal(picked, Labels()[3]);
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
			Assert.Contains("27 RUNS          18 BALLS", Labels());
			play.Do("click 770 560");

			// 26 of the 27 in the 18 balls.
			PlayOut(play, "444444rr..........");
			play.Do("wait 4");
			Assert.True(Shows("TEX_MATCH_TIE"));
			Assert.Equal(coins + bet, PlayerPrefs.GetInt("Initial_coin"));

			play.Do("click 494 490", "wait 2");
			Assert.True(Shows("BTN_QUICK_MATCH_NORMAL"));
		}
	}

	#endregion
}
