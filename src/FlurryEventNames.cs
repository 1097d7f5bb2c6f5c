/*
 * Fills a static lookup from integer ids to Flurry event name strings when the component's Start
 * runs. Readers see null until Start has run on some instance, and each later Start replaces the
 * table with a fresh copy.
 */
using System.Collections.Generic;
using UnityEngine;

using Analytics;

public class FlurryEventNames : MonoBehaviour
{
	/// <summary>
	/// Keys run from 1 to 61 without gaps, so an indexer lookup outside that range throws
	/// KeyNotFoundException.
	/// </summary>
	public static Dictionary<int, string> events;


	void Start()
	{
		// The dictionary is recreated rather than cleared. Add throws ArgumentException on a
		// repeated key, so every key below must stay unique.
		events = new Dictionary<int, string>();

		events.Add(1, "MAINMENU");
		events.Add(2, "SPRING_BAT");
		events.Add(3, "VAMPIRE_BATSMAN");
		events.Add(4, "BAT_MAD_UMPIRE");
		events.Add(5, "JUMP_TO_SEMIFINAL");
		events.Add(6, "FIRE_BALL");
		events.Add(7, "SPEED_BALL");
		events.Add(8, "BALL_MAD_UMPIRE");
		events.Add(9, "YOUWIN");
		events.Add(10, "YOULOSE");
		events.Add(11, "SEMIFINAL");
		events.Add(12, "INGAME");
		events.Add(13, "SERIAL_HITTER");
		events.Add(14, "BOUNDARY_BLASTER");
		events.Add(15, "POWER_HITTER");
		events.Add(16, "THUNDER_BLADE");
		events.Add(17, "BALL_BLASTER");
		events.Add(18, "GOLDEN_OVER_BAT");
		events.Add(19, "QUICK_HITTER");
		events.Add(20, "RAISE_TO_BAT");
		events.Add(21, "RUN_MACHINE");
		events.Add(22, "MASTER_BLASTER");
		events.Add(23, "LITTLE_MASTER");
		events.Add(24, "BLADE_MASTER");
		events.Add(25, "GOD_OF_CRICKET");
		
		events.Add(26, "BATSMEN_DILEMMA");
		events.Add(27, "BATSMEN_NIGHTMARE");
		events.Add(28, "THE_WRECKING_BALL");
		events.Add(29, "MASTER_OF_THE_BALL");
		events.Add(30, "WICKET_SLAYER");
		events.Add(31, "WICKET_MASTER");
		events.Add(32, "THE_GOLDEN_HAND");
		events.Add(33, "RAISE_TO_BALL");
		events.Add(34, "THE_BOWL_NATOR");
		events.Add(35, "DOT_KING");
		events.Add(36, "GOLDEN_OVER_BALL");
		events.Add(37, "NUKER");
		
		
		
		events.Add(38, "FINAL_MATCH");
		events.Add(39, "COINS_1500");
		events.Add(40, "COINS_3500");
		events.Add(41, "COINS_5000");
		events.Add(42, "COINS_10000");
		events.Add(43, "QUICK_PLAY_BATTING");
		events.Add(44, "QUICK_PLAY_BOWLING");
		events.Add(45, "QUICK_PLAY_BATTING");
		events.Add(46, "QUICK_PLAY_BATTING/BOWLING");
		events.Add(47, "TOURNAMENT");
		events.Add(48, "FACEBOOK_POST");
		events.Add(49, "OVERS_3");
		events.Add(50, "OVERS_5");
		events.Add(51, "OVERS_10");
		events.Add(52, "OVERS_20");
		events.Add(53, "OVERS_50");
		events.Add(54, "FACEBOOK_PAGE_LIKE");
		
		// Ids 55 to 60 cover the camera view, bat power multiplier and weekly tournament events,
		// and 61 is the last id.
		events.Add(55, "CAMERA_FRONT_VIEW");
		events.Add(56, "CAMERA_BACK_VIEW");
		
		events.Add(57, "BAT_POWER_MULTIPLIER_BAT1");
		events.Add(58, "BAT_POWER_MULTIPLIER_BAT2");
		
		events.Add(59, "WEEKLY_TOURNAMENT");
		events.Add(60, "WEEKLY_TOURNAMENT_2000RUNS_COMPLETE");
		
		events.Add(61, "NONE");
	}
}
