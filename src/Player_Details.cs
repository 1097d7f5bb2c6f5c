/*
 * Plain data record of one player's batting and bowling figures, with two comparison methods for
 * sorting lists of players.
 */
using UnityEngine;

public class Player_Details 
{
	//Player States
	public BATSMAN_TYPE batsManType;
	public bool isAvailable= true;

	//Batsman Stats
	public int PlayerId;
	public int BatsmanRuns;
	public int Centuries;
	public int Half_Centuries;
	public string BatsmanTypeLabel= string.Empty;
	public int Fours;
	public int Sixes;
	public int BallsPlayed;
	public bool isOut;
	public string Name;
	public string outStatus;
	public string Run_Rate= string.Empty;
	public bool isRightHanded_Batsman= true;
	/// <summary>
	/// The arguments are swapped to sort in descending order. With 50 runs against 30,
	/// 30.CompareTo(50) is below zero, so the 50-run player comes first.
	/// </summary>
	public static int CompareByRuns(Player_Details player1, Player_Details player2)
	{
		return player2.BatsmanRuns.CompareTo(player1.BatsmanRuns);
	}


	//Bowler Stats
	public BOWLER_TYPE BowlerBowlingType= BOWLER_TYPE.NONE;
	public string BowlerBowlingTypeLabel= string.Empty;
	public BOWLER_HAND_TYPE BowlerHandType;
	//fast or spin
	public bool isBowlerAvailable=true;
	public int Wickets;
	public int Maidens;
	public int BowlerExtras;
	public int BowlerRuns;
	public int goodBallsThrown;
	public float Overs;
	public float Bowler_average;
	public float OverCount;

	/// <summary>
	/// Uses the same descending order as CompareByRuns but by wickets, and ties compare equal.
	/// </summary>
	public static int CompareByWickets(Player_Details player1, Player_Details player2)
	{
		return player2.Wickets.CompareTo(player1.Wickets);
	}

}
