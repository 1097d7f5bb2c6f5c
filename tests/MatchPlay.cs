using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// How the tests play: the routes from the main menu into the modes, and the balls of a match
/// ("InGame", or hit and score's "FunGame") as the host plays them: clicks, swipes, waits, and the
/// contacts that the engine's physics would report.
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
	// The controls that the controls tutorial offers, from the left.
	internal const int BySwipe = 0, ByButtons = 1, ByJoystick = 2;

	internal static InGamecontroller Match { get { return InGamecontroller.SharedInstance; } }
	internal static BallScript Ball { get { return BallScript.SharedInstance; } }
	internal static BatsmanScript Batsman { get { return BatsmanScript.SharedInstance; } }

	/// <summary>The texts of the achievement banners drawn in the frames that Until ran, since the last QuickMatch.</summary>
	internal static readonly List<string> Banners = new List<string>();

	#region Routes

	/// <summary>
	/// From the start: the quick match with the first teams, 3 overs, the first bet and ground, and
	/// the play mode at that place of the chooser; on to the ground view. The toss is lost (the
	/// opponent bats) unless the random numbers are moved on a draw.
	/// </summary>
	internal static void QuickMatch(Play play, int mode, int draws = 0)
	{
		Banners.Clear();
		play.Do("wait 6", "click 290 280", "wait 1", "click 770 590", "wait 1", "click 770 560", "wait 1");
		// Another toss: the engine's random numbers moved on.
		for (int i = 0; i < draws; i++)
			UnityEngine.Random.Range(0, 100);
		for (int i = 0; i < mode; i++)
			play.Do("swipe 700 300 200 300");
		play.Do("click 770 560", "wait 1");
	}

	/// <summary>
	/// From the start: the quick match in this mode, past its first screen to the first ball; the
	/// controls tutorial is answered with the given control.
	/// </summary>
	internal static void FirstBall(Play play, int mode, int control = BySwipe)
	{
		QuickMatch(play, mode);
		play.Do("wait 2", "click 770 560");
		Next(play, control);
		Assert.True(play.Shows("TEX_TAP_TO_PLAY"));
	}

	/// <summary>Main menu -> quick challenges -> the first team -> the first league's rounds.</summary>
	internal static void OpenFirstLeague(Play play)
	{
		play.Press("BTN_QUICKCHALLENGE_NORMAL");
		Assert.Contains("TEX_QUICKCHALLENGES_TEAM_TEXT", play.Screen);
		play.Press("BTN_CONTINUE_NORMAL");
		play.Do("wait 0.5");
		Assert.Contains("CHALLENGE MODE", play.Screen);
		play.Press("BTN_CONTINUE_NORMAL");
		play.Do("wait 0.5");
		Assert.Contains("RULE THE NATION LEAGUE", play.Labels());
	}

	/// <summary>Main menu -> fun and earn -> hit and score; past its info and the tutorial, to the pitch.</summary>
	internal static void HitAndScore(Play play)
	{
		play.Press("BTN_FUN_N_EARN_NORMAL");
		play.Press("BTN_HITNSCORE_NORMAL");
		play.Do("wait 3");
		Assert.Contains("TEXT_HITPLAY", play.Screen);
		play.Press("BTN_OK_NORMAL");
		play.Do("wait 1");
		play.Press("BTN_OK_NORMAL");
		play.Do("wait 1");
		Assert.Contains("TEX_TAP_TO_PLAY", play.Screen);
	}

	/// <summary>Main menu -> fun and earn -> spin to win.</summary>
	internal static void SpinToWin(Play play)
	{
		play.Press("BTN_FUN_N_EARN_NORMAL");
		play.Press("BTN_SPINTOWIN_NORMAL");
		Assert.Contains("TEX_SPINTOWIN_BG", play.Screen);
	}

	/// <summary>Ticks the first pack of spin to win (5 balls for 500 coins) and goes on to the reel.</summary>
	internal static void BuyFiveBalls(Play play)
	{
		play.Do("click 240 258", "wait 0.2", "click 775 583", "wait 3");
		Assert.Contains("TEX_TOTAL_RUNS_GACHA", play.Screen);
	}

	/// <summary>Spins the reel until the balls are spent and the result shows.</summary>
	internal static void SpinOut(Play play)
	{
		for (int spins = 0; spins < 20 && !play.Screen.Contains("BTN_OK"); spins++)
			play.Do("click 484 532", "wait 6");
	}

	/// <summary>Pause -> main menu -> yes: back on the main menu.</summary>
	internal static void Leave(Play play)
	{
		play.Press("BTN_PAUSE_NORMAL");
		play.Press("BTN_PAUSE_MAIN_MENU_NORMAL");
		play.Press("BTN_YES_NORMAL");
		play.Do("wait 3");
		Assert.Contains("BTN_QUICK_MATCH_NORMAL", play.Screen);
	}

	#endregion

	#region Between balls

	/// <summary>
	/// Game frames until done holds, at most the given seconds. Meanwhile the engine reports a
	/// running batsman's contacts, and the achievement banners shown are noted.
	/// </summary>
	internal static bool Until(Func<bool> done, float seconds)
	{
		for (int frame = 0; frame < seconds / Engine.FrameSeconds && !done(); frame++)
		{
			Engine.Frame();
			Creases();
			if (Engine.DrawList.Any(item => item.Text == "TEX_ICONS_PLATE_DESIGN"))
				Banners.AddRange(Engine.DrawList.Where(item => item.Kind == "label" && !Banners.Contains(item.Text)).Select(item => item.Text));
		}
		return done();
	}

	/// <summary>
	/// A running batsman crosses the crease line at the end he runs to (a run) and stops at its
	/// crease end.
	/// </summary>
	static void Creases()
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

	static bool TossWon(Play play)
	{
		return play.Labels().Any(label => label.Contains("You won the toss"));
	}

	/// <summary>
	/// Plays on until the player has something to do: the next ball, a tutorial, a selection
	/// screen, the toss won, the innings break or the result.
	/// </summary>
	static void Ready(Play play)
	{
		GAME_STATE[] screens = { GAME_STATE.START_BATSMAN_SELECT_SCREEN, GAME_STATE.BATSMAN_SELECT_SCREEN, GAME_STATE.BOWLER_SELECT_SCREEN, GAME_STATE.INNINGS_END, GAME_STATE.GAME_DECISION };
		Assert.True(Until(() => screens.Contains(GameStates.currentState) || play.Shows("BTN_HELP_CLOSE_NORMAL") || play.Shows("SWIPE") || TossWon(play) ||
			Match != null && Match.currentState == INGAME_STATES.SHOW_PITCH && play.Shows("TEX_TAP_TO_PLAY"), 40),
			"stuck in " + GameStates.currentState + " / " + (Match != null ? "" + Match.currentState : "-"));
	}

	/// <summary>
	/// Goes on as a player would past what comes between balls (the tutorials, the selection
	/// screens, the toss won, where he bats, the innings break) to the next ball, the result or the
	/// given screen. The controls tutorial is answered with the given control.
	/// </summary>
	internal static void Next(Play play, int control = BySwipe, GAME_STATE stop = GAME_STATE.GAME_DECISION)
	{
		for (Ready(play); !play.Shows("TEX_TAP_TO_PLAY") && GameStates.currentState != stop && GameStates.currentState != GAME_STATE.GAME_DECISION; Ready(play))
		{
			if (play.Shows("BTN_HELP_CLOSE_NORMAL"))
				play.Do("click 861 600");
			else if (play.Shows("SWIPE"))
				play.Do("click " + (250 + control * 230) + " 320");
			else if (GameStates.currentState == GAME_STATE.INNINGS_END)
				play.Do("click 850 40");
			else if (TossWon(play))
				play.Do("click 775 564");
			else
				play.Do("click 850 110");
			play.Do("wait 0.5");
		}
		// The next ball's taps count after a moment.
		play.Do("wait 0.5");
	}

	#endregion

	#region A ball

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
	/// Past the bat, the ball hits the stumps when it is in line with them, else the keeper takes
	/// it. Returns whether it was bowled.
	/// </summary>
	internal static bool PastTheBat()
	{
		Until(() => Ball.transform.position.z >= 29.3f, 2);
		bool bowled = Math.Abs(Ball.transform.position.x) < 0.65f;
		if (bowled)
			Engine.Contact("collide", "Ball", "Stumps_Batsman(Clone)");
		else
			Keeper();
		return bowled;
	}

	/// <summary>
	/// The player bats: tap to play and no shot; the ball goes on past the bat.
	/// </summary>
	internal static void LeaveAlone(Play play)
	{
		play.Do("click 870 600");
		Pitch();
		PastTheBat();
	}

	/// <summary>
	/// The player bats: tap to play, no shot, and the ball comes on to the stumps: bowled.
	/// </summary>
	internal static void Bowled(Play play)
	{
		play.Do("click 870 600");
		Pitch();
		Until(() => Ball.transform.position.z >= 29, 2);
		Engine.Contact("collide", "Ball", "Stumps_Batsman(Clone)");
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
		for (Next(play, BySwipe, stop); GameStates.currentState != stop && GameStates.currentState != GAME_STATE.GAME_DECISION; Next(play, BySwipe, stop))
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

	#endregion
}
