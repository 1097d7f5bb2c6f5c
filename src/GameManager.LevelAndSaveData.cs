/*
 * Saves a match's settings, counters and both team rosters to PlayerPrefs, restores them before
 * loading a game scene, and turns the total run count into a level from 1 to 15. SaveData and
 * GetData pair up under keys that begin with DataPrefix. W_SaveData and W_GetData instead use a
 * fixed "W" or "IPL" prefix. Each player is stored as one string of 26 fields joined by '-',
 * written by position and read back by position into the lists that GetTeamInfo builds. Each
 * loader sets the in-game state and loads a scene as its last step, so every field it restores is
 * already set before that call.
 */
using UnityEngine;


public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Total_Runs is mapped to a level from 1 to 15. Below 100 gives level 1, and the bands widen
	/// as runs grow: 100 apart up to 500, 200 apart up to 1500, then 300 apart. For example, 1650
	/// runs gives level 11. Each band includes its lower edge and excludes its upper edge.
	/// </summary>
	public void SetGameLevel(){
		// The lower bounds in later branches are already implied by the earlier tests having
		// failed, so only the upper edges decide the band; a negative count falls into level 1.
		if (Total_Runs < 100) {
			Total_level = 1;
		} else if (Total_Runs >= 100 && Total_Runs < 200) {
			Total_level = 2;
		} else if (Total_Runs >= 200 && Total_Runs < 300) {
			Total_level = 3;
		} else if (Total_Runs >= 300 && Total_Runs < 400) {
			Total_level = 4;
		} else if (Total_Runs >= 400 && Total_Runs < 500) {
			Total_level = 5;
		} else if (Total_Runs >= 500 && Total_Runs < 700) {
			Total_level = 6;
		} else if (Total_Runs >= 700 && Total_Runs < 900) {
			Total_level = 7;
		} else if (Total_Runs >= 900 && Total_Runs < 1100) {
			Total_level = 8;
		} else if (Total_Runs >= 1100 && Total_Runs < 1300) {
			Total_level = 9;
		} else if (Total_Runs >= 1300 && Total_Runs < 1500) {
			Total_level = 10;
		} else if (Total_Runs >= 1500 && Total_Runs < 1800) {
			Total_level = 11;
		} else if (Total_Runs >= 1800 && Total_Runs < 2100) {
			Total_level = 12;
		} else if (Total_Runs >= 2100 && Total_Runs < 2400) {
			Total_level = 13;
		} else if (Total_Runs >= 2400 && Total_Runs < 2700) {
			Total_level = 14;
		} else if (Total_Runs >= 2700) {
			Total_level = 15;
		}
	}
	
	/// <summary>
	/// Recomputes the level from the stored run count rather than from the field, writes it under
	/// "Total_level", then reads it back, so the field and the stored key agree afterwards. The
	/// bands match SetGameLevel; a missing "Total_Runs" key reads as 0 and yields level 1.
	/// </summary>
	public void GetTotal_Level(){
		Total_Runs = PlayerPrefs.GetInt("Total_Runs");

		if (Total_Runs < 100) {
			PlayerPrefs.SetInt ("Total_level", 1);
		} else if (Total_Runs >= 100 && Total_Runs < 200) {
			PlayerPrefs.SetInt ("Total_level", 2);
		} else if (Total_Runs >= 200 && Total_Runs < 300) {
			PlayerPrefs.SetInt ("Total_level", 3);
		} else if (Total_Runs >= 300 && Total_Runs < 400) {
			PlayerPrefs.SetInt ("Total_level", 4);
		} else if (Total_Runs >= 400 && Total_Runs < 500) {
			PlayerPrefs.SetInt ("Total_level", 5);
		} else if (Total_Runs >= 500 && Total_Runs < 700) {
			PlayerPrefs.SetInt ("Total_level", 6);
		} else if (Total_Runs >= 700 && Total_Runs < 900) {
			PlayerPrefs.SetInt ("Total_level", 7);
		} else if (Total_Runs >= 900 && Total_Runs < 1100) {
			PlayerPrefs.SetInt ("Total_level", 8);
		} else if (Total_Runs >= 1100 && Total_Runs < 1300) {
			PlayerPrefs.SetInt ("Total_level", 9);
		} else if (Total_Runs >= 1300 && Total_Runs < 1500) {
			PlayerPrefs.SetInt ("Total_level", 10);
		} else if (Total_Runs >= 1500 && Total_Runs < 1800) {
			PlayerPrefs.SetInt ("Total_level", 11);
		} else if (Total_Runs >= 1800 && Total_Runs < 2100) {
			PlayerPrefs.SetInt ("Total_level", 12);
		} else if (Total_Runs >= 2100 && Total_Runs < 2400) {
			PlayerPrefs.SetInt ("Total_level", 13);
		} else if (Total_Runs >= 2400 && Total_Runs < 2700) {
			PlayerPrefs.SetInt ("Total_level", 14);
		} else if (Total_Runs >= 2700) {
			PlayerPrefs.SetInt ("Total_level", 15);
		}
		 Total_level= PlayerPrefs.GetInt ("Total_level");
	}
	
	/// <summary>
	/// Scrolls the leaderboard view by dragging the first touch only; other touches and the Began,
	/// Stationary and Ended phases change nothing.
	/// </summary>
	void TouchScroll(){
		
		if (Input.touchCount == 0)
			return;
		
		Touch touch = Input.touches[0];
		
		switch (touch.phase)
		{
		case TouchPhase.Began:
			break;
			
		case TouchPhase.Stationary:
			break;
			
		case TouchPhase.Moved:
			// The vertical drag is scaled by 0.02 × 190 = 3.8, so a 10-pixel move in one frame
			// shifts the scroll position by 38, and the sign of deltaPosition.y carries straight
			// through.
			scrollPosition_leaderboard.y += touch.deltaPosition.y * 0.02f * 190;
			break;
			
		case TouchPhase.Ended:
			break;
		}
	}


	
	/// <summary>
	/// Writes the normal-mode save: settings, coins, power-ups, runs, bat strings, match indices
	/// and both rosters, then sets the weekly and IPL playing flags to 0.
	/// </summary>
	void SaveData()
	{
		PlayerPrefs.SetInt("soundONSET",soundCount);
		PlayerPrefs.SetInt("cameraCountSET",cameraCount);
		PlayerPrefs.SetInt("controlCountSET",controlCount);
		PlayerPrefs.SetInt("commentaryONSET",commentraryCount);
		
		PlayerPrefs.SetInt("Initial_coin",Total_Coins);
		PlayerPrefs.SetInt("PowerUp",Total_PowerUp);
		PlayerPrefs.SetInt("Total_Runs",Total_Runs);
		
		PlayerPrefs.SetString("Bat0",Bat0);
		PlayerPrefs.SetString("Bat1",Bat1);
		PlayerPrefs.SetString("Bat2",Bat2);
		
		// Copies the stored team index from its plain key to the SET key that GetData reads,
		// rather than using the in-memory playerTeamIndex.
		PlayerPrefs.SetInt(DataPrefix+"playerTeamIndexSET",PlayerPrefs.GetInt(DataPrefix+"playerTeamIndex"));    
		PlayerPrefs.SetInt(DataPrefix+"opponentTeamIndexSET",PlayerPrefs.GetInt(DataPrefix+"opponentTeamIndex"));
		
		PlayerPrefs.SetInt(DataPrefix+"GroundIndexSET",GroundIndex);
		PlayerPrefs.SetInt(DataPrefix+"DifficultyIndexSET",DifficultyIndex);
		// Convert.ToInt32 on a bool gives 1 for true and 0 for false.
		PlayerPrefs.SetInt("isFunMode",System.Convert.ToInt32(isFunMode));
		
		PlayerPrefs.SetInt(DataPrefix+"BatsmanIndexSET",BatsManIndex);
		PlayerPrefs.SetInt(DataPrefix+"RunnerIndexSET",RunnerIndex);
		PlayerPrefs.SetInt(DataPrefix+"BowlerIndexSET",BowlerIndex);
		
		PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET",0);
		PlayerPrefs.SetInt("IPLisPlaying_IPLSET",0);
		
		
		for(int i=0;i<PlayerTeam.Count;i++){
			// Builds one record of 26 fields in fixed order, at indices 0 to 25. Bools are written
			// as "True" or "False" and enums by member name, for example "FAST_BOWLER" at index
			// 15, which is the form the loaders parse. Because positions are fixed, a record reads
			// back correctly only when no field's text contains '-'.
			string player = ""+PlayerTeam[i].batsManType+"-"
				+PlayerTeam[i].PlayerId+"-"
					+PlayerTeam[i].BatsmanRuns+"-"
					+PlayerTeam[i].Centuries+"-"
					+PlayerTeam[i].Half_Centuries+"-"
					+PlayerTeam[i].Fours+"-"
					+PlayerTeam[i].Sixes+"-"
					+PlayerTeam[i].BallsPlayed+"-"
					+PlayerTeam[i].isOut+"-"
					+PlayerTeam[i].isAvailable+"-"
					+PlayerTeam[i].Name+"-"
					+PlayerTeam[i].outStatus+"-"
					+PlayerTeam[i].BatsmanTypeLabel+"-"
					+PlayerTeam[i].Run_Rate+"-"
					+PlayerTeam[i].isRightHanded_Batsman+"-"
					+PlayerTeam[i].BowlerBowlingType+"-"
					+PlayerTeam[i].BowlerBowlingTypeLabel+"-"
					+PlayerTeam[i].Wickets+"-"
					+PlayerTeam[i].Maidens+"-"
					+PlayerTeam[i].BowlerExtras+"-"
					+PlayerTeam[i].BowlerRuns+"-"
					+PlayerTeam[i].goodBallsThrown+"-"
					+PlayerTeam[i].Overs+"-"
					+PlayerTeam[i].Bowler_average+"-"
					+PlayerTeam[i].OverCount+"-"
					+PlayerTeam[i].isBowlerAvailable
						+""
							;
			// With prefix "T" and PlayerId 3 the key is "Tplayer3". GetData looks records up by
			// list position, so a record is found there only when PlayerId equals the player's
			// index in the list.
			PlayerPrefs.SetString(DataPrefix+"player"+PlayerTeam[i].PlayerId+"",player);
		}
		
		for(int i=0;i<OpponentTeam.Count;i++){
			
			string opponent = "" +OpponentTeam[i].batsManType+"-"
								 +OpponentTeam[i].PlayerId+"-"
								 +OpponentTeam[i].BatsmanRuns+"-"
								 +OpponentTeam[i].Centuries+"-"
								 +OpponentTeam[i].Half_Centuries+"-"
								 +OpponentTeam[i].Fours+"-"
								 +OpponentTeam[i].Sixes+"-"
								 +OpponentTeam[i].BallsPlayed+"-"
								 +OpponentTeam[i].isOut+"-"
								 +OpponentTeam[i].isAvailable+"-"
								 +OpponentTeam[i].Name+"-"
								 +OpponentTeam[i].outStatus+"-"
								 +OpponentTeam[i].BatsmanTypeLabel+"-"
								 +OpponentTeam[i].Run_Rate+"-"
								 +OpponentTeam[i].isRightHanded_Batsman+"-"
								 +OpponentTeam[i].BowlerBowlingType+"-"
								 +OpponentTeam[i].BowlerBowlingTypeLabel+"-"
								 +OpponentTeam[i].Wickets+"-"
								 +OpponentTeam[i].Maidens+"-"
								 +OpponentTeam[i].BowlerExtras+"-"
								 +OpponentTeam[i].BowlerRuns+"-"
								 +OpponentTeam[i].goodBallsThrown+"-"
								 +OpponentTeam[i].Overs+"-"
								 +OpponentTeam[i].Bowler_average+"-"
								 +OpponentTeam[i].OverCount+"-"
								 +OpponentTeam[i].isBowlerAvailable
							+"";
			// Same layout as the player record, stored under "opponent" plus PlayerId.
			PlayerPrefs.SetString(DataPrefix+"opponent"+OpponentTeam[i].PlayerId+"",opponent);
		}
		
		// The counts are written, but the loaders take their loop lengths from the lists
		// GetTeamInfo returns.
		PlayerPrefs.SetInt(DataPrefix+"PlayerCount",PlayerTeam.Count);
		PlayerPrefs.SetInt(DataPrefix+"OpponentCount",OpponentTeam.Count);

		PlayerPrefs.SetInt (DataPrefix + "OverChange", OverChange ? 1 : 0);

		
		// Refreshes Total_level in memory from Total_Runs; the level itself is not written to
		// PlayerPrefs here.
		SetGameLevel ();
	}
	
	/// <summary>
	/// Restores a normal, tournament or fun-mode match from keys prefixed by DataPrefix, then
	/// switches to the in-game state and loads a scene. The team lists come from GetTeamInfo first,
	/// and the saved per-player stats are then laid over them.
	/// </summary>
	public void GetData()
	{
		// isBackview follows cameraCount as held in memory: 0 gives false, any other value gives
		// true.
		isBackview = cameraCount == 0 ? false : true;
		controlCount = PlayerPrefs.GetInt("controlCount");
		// Stored flags are inverted into counts: a stored soundON of 0 gives soundCount 1, and any
		// other value gives 0. Commentary works the same way.
		soundCount = (PlayerPrefs.GetInt("soundON")==0) ? 1:0;
		commentraryCount = (PlayerPrefs.GetInt("commentaryON")==0)?1:0;
		
		
		Bat0 = PlayerPrefs.GetString("Bat0");
		Bat1 = PlayerPrefs.GetString("Bat1");
		Bat2 = PlayerPrefs.GetString("Bat2");
		
		// Any nonzero stored value reads as true; a missing key reads as 0 and so gives false.
		isBattingOnly = PlayerPrefs.GetInt(DataPrefix+"isBattingOnlySET") == 0 ? false:true;
		isBowlingOnly = PlayerPrefs.GetInt(DataPrefix+"isBowlingOnlySET") == 0 ? false:true;
		isBattingBowling = PlayerPrefs.GetInt(DataPrefix+"isBattingBowlingSET") == 0 ? false:true;
		isPlayerBatting = PlayerPrefs.GetInt(DataPrefix+"isPlayerBattingSET") == 0 ? false:true;

		// Only exactly 1 gives true, matching the 1 or 0 that SaveData writes.
		OverChange = PlayerPrefs.GetInt (DataPrefix + "OverChange") ==1 ?true:false;


		// Mirrors the restored batting flag back to the key without the SET suffix.
		PlayerPrefs.SetInt(DataPrefix+"isPlayerBatting",isPlayerBatting?1:0);
		
		ResetBannerFlags();
		
		
		// True only when the stored flag is nonzero and DataPrefix is exactly "T". The conditional
		// operator binds loosest, so the || is evaluated first.
		isPlayingTournament = PlayerPrefs.GetInt("isPlayingTournamentSET") == 0 || !DataPrefix.Equals("T")?false:true;
		
		// This load path always clears the weekly flag and stores 0 for it.
		isPlayingWeekly_Tournament = false;
		PlayerPrefs.SetInt("isPlayingWeekly_Tournament",
			isPlayingWeekly_Tournament ? 1 : 0);
		
		isPlayingIPL = false;
		
		playerTeamIndex = PlayerPrefs.GetInt(DataPrefix+"playerTeamIndexSET");    
		opponentTeamIndex = PlayerPrefs.GetInt(DataPrefix+"opponentTeamIndexSET");
		
		PlayerTeam = GetTeamInfo(playerTeamIndex);
		OpponentTeam = GetTeamInfo(opponentTeamIndex);
		
		// Tournament indices replace the saved ones and the lists are rebuilt, discarding the
		// earlier GetTeamInfo results; setTournamentParameters runs only after the new lists
		// exist.
		if(isPlayingTournament)
		{
			TournamentplayerTeamIndex = PlayerPrefs.GetInt("TournamentplayerTeamIndex");
			TournamentOppenentTeamIndex = PlayerPrefs.GetInt("TournamentOppenentTeamIndex");
			playerTeamIndex = TournamentplayerTeamIndex;
			opponentTeamIndex = TournamentOppenentTeamIndex;
			
			PlayerTeam = GetTeamInfo(playerTeamIndex);
			OpponentTeam = GetTeamInfo(opponentTeamIndex);
			setTournamentParameters();
		}
		
		// Fun mode needs both a nonzero isFunModeSET and DataPrefix "H".
		isFunMode = PlayerPrefs.GetInt("isFunModeSET") == 0 || !DataPrefix.Equals("H")?false:true;
		if(isFunMode)
		{
			setFunModeParameters();
		}
		
		BatsManIndex = PlayerPrefs.GetInt(DataPrefix+"BatsmanIndexSET");
		RunnerIndex = PlayerPrefs.GetInt(DataPrefix+"RunnerIndexSET");
		BowlerIndex = PlayerPrefs.GetInt(DataPrefix+"BowlerIndexSET");
		
		// *************************** Weekly Tournament *********************************
		PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET",0);
		PlayerPrefs.SetInt("IPLisPlaying_IPLSET",0);
		
		
		//*************************************** Normal Mode ***************************************
		for(int i=0;i<PlayerTeam.Count;i++){
			// Records are looked up by loop index i. An absent key gives a string with no '-', so
			// Split returns one element and parameter[10] throws IndexOutOfRangeException. A
			// non-numeric field makes int.Parse throw FormatException.
			string product = PlayerPrefs.GetString(DataPrefix+"player"+i+"");
			string[] parameter = product.Split(new char[]{'-'});
			
			// Only indices 2, 5 to 11, 15, 17, 18, 20 to 22, 24 and 25 are read back. The other
			// fields, such as PlayerId and the labels, keep the values GetTeamInfo set.
			PlayerTeam[i].Name = parameter[10];
			
			PlayerTeam[i].BatsmanRuns = int.Parse(parameter[2]);
			PlayerTeam[i].Fours = int.Parse(parameter[5]);
			PlayerTeam[i].Sixes = int.Parse(parameter[6]);
			PlayerTeam[i].BallsPlayed = int.Parse(parameter[7]);
			
			// bool.Parse accepts the "True" or "False" text the save methods write, ignoring case.
			PlayerTeam[i].isOut = bool.Parse(parameter[8]);
			PlayerTeam[i].isAvailable = bool.Parse(parameter[9]);
			PlayerTeam[i].outStatus = parameter[11];
			BOWLER_TYPE bt = BOWLER_TYPE.NONE;
			// Matches the enum name written at index 15; an unrecognised name leaves NONE.
			switch(parameter[15])
			{
			case "FAST_BOWLER":
				bt = BOWLER_TYPE.FAST_BOWLER;
				break;
			case "MEDIUM_FAST_BOWLER":
				bt = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
				break;
			case "SPIN_BOWLER":
				bt = BOWLER_TYPE.SPIN_BOWLER;
				break;
			case "NONE":
				bt = BOWLER_TYPE.NONE;
				break;
			}
			PlayerTeam[i].BowlerBowlingType = bt;
			
			PlayerTeam[i].Wickets = int.Parse(parameter[17]);
			PlayerTeam[i].Maidens = int.Parse(parameter[18]);
			PlayerTeam[i].BowlerRuns = int.Parse(parameter[20]);
			PlayerTeam[i].goodBallsThrown = int.Parse(parameter[21]);
			PlayerTeam[i].Overs = int.Parse(parameter[22]);
			PlayerTeam[i].OverCount = int.Parse(parameter[24]);
			PlayerTeam[i].isBowlerAvailable = bool.Parse(parameter[25]);
		}
		
		// Same parsing and failure cases for the opponent records, keyed "opponent" plus list
		// index.
		for(int i=0;i<OpponentTeam.Count;i++){
			string product = PlayerPrefs.GetString(DataPrefix+"opponent"+i+"");
			string[] parameter = product.Split(new char[]{'-'});
			
			OpponentTeam[i].BatsmanRuns = int.Parse(parameter[2]);
			OpponentTeam[i].Fours = int.Parse(parameter[5]);
			OpponentTeam[i].Sixes = int.Parse(parameter[6]);
			OpponentTeam[i].BallsPlayed = int.Parse(parameter[7]);
			
			OpponentTeam[i].isOut = bool.Parse(parameter[8]);
			OpponentTeam[i].isAvailable = bool.Parse(parameter[9]);
			OpponentTeam[i].Name = parameter[10];
			OpponentTeam[i].outStatus = parameter[11];
			BOWLER_TYPE bt = BOWLER_TYPE.NONE;
			switch(parameter[15])
			{
			case "FAST_BOWLER":
				bt = BOWLER_TYPE.FAST_BOWLER;
				break;
			case "MEDIUM_FAST_BOWLER":
				bt = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
				break;
			case "SPIN_BOWLER":
				bt = BOWLER_TYPE.SPIN_BOWLER;
				break;
			case "NONE":
				bt = BOWLER_TYPE.NONE;
				break;
			}
			OpponentTeam[i].BowlerBowlingType = bt;
			OpponentTeam[i].Wickets = int.Parse(parameter[17]);
			OpponentTeam[i].Maidens = int.Parse(parameter[18]);
			OpponentTeam[i].BowlerRuns = int.Parse(parameter[20]);
			OpponentTeam[i].goodBallsThrown = int.Parse(parameter[21]);
			OpponentTeam[i].Overs = int.Parse(parameter[22]);
			OpponentTeam[i].OverCount = int.Parse(parameter[24]);
			OpponentTeam[i].isBowlerAvailable = bool.Parse(parameter[25]);
		}
		
		// The state change and scene load come last, after every roster field is restored.
		IngameFlag=true;
		GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
		
		// Fun mode loads "FunGame", and any other match loads "InGame"; both paths destroy the
		// main-menu ad first.
		if(isFunMode)
		{
			
			AdmobAdapter.Instance.DestroyMainMenu();
			LoadLevel("FunGame");

			
		}
		else
		{
			AdmobAdapter.Instance.DestroyMainMenu();
			LoadLevel("InGame");
		}
		
	}	
	
	//  ***************************************** Weekly Tournament code************************
	void W_SaveData()
	{
		// Saves a weekly or IPL match under a fixed prefix instead of DataPrefix: "IPL" when
		// isPlayingIPL is set, otherwise "W". Unlike SaveData, it writes Total_level and the
		// in-memory team indices directly. The bat strings go to the same unprefixed keys that
		// normal saves use.
		string pre = string.Empty;
		if(isPlayingIPL)
		{
			pre = "IPL";
			// The power-up key differs by mode: "IPLTotal_PowerUp" for IPL and "WPowerUp" for
			// weekly, which is the key W_GetData reads.
			PlayerPrefs.SetInt("IPLTotal_PowerUp",IPL_Total_PowerUp);
		}
		else
		{
			pre = "W";
			PlayerPrefs.SetInt(pre+"PowerUp",Weekly_Total_PowerUp);
		}
		
		PlayerPrefs.SetInt(pre+"Initial_coin",Total_Coins);
		PlayerPrefs.SetInt(pre+"Total_Runs",Total_Runs);
		PlayerPrefs.SetInt(pre+"Total_level",Total_level);
		
		PlayerPrefs.SetString("Bat0",Bat0);
		PlayerPrefs.SetString("Bat1",Bat1);
		PlayerPrefs.SetString("Bat2",Bat2);
		
		PlayerPrefs.SetInt(pre+"playerTeamIndexSET",playerTeamIndex);   
		PlayerPrefs.SetInt(pre+"opponentTeamIndexSET",opponentTeamIndex);
		
		PlayerPrefs.SetInt(pre+"GroundIndexSET",GroundIndex);
		PlayerPrefs.SetInt(pre+"DifficultyIndexSET",DifficultyIndex);
		
		PlayerPrefs.SetInt(pre+"BatsmanIndexSET",BatsManIndex);
		PlayerPrefs.SetInt(pre+"RunnerIndexSET",RunnerIndex);
		PlayerPrefs.SetInt(pre+"BowlerIndexSET",BowlerIndex);
		
		
		for(int i=0;i<PlayerTeam.Count;i++){
			// Same 26-field layout as SaveData, so the same position-based parsing reads it back.
			string player =""+ PlayerTeam[i].batsManType+"-"
				+PlayerTeam[i].PlayerId+"-"
					+PlayerTeam[i].BatsmanRuns+"-"
					+PlayerTeam[i].Centuries+"-"
					+PlayerTeam[i].Half_Centuries+"-"
					+PlayerTeam[i].Fours+"-"
					+PlayerTeam[i].Sixes+"-"
					+PlayerTeam[i].BallsPlayed+"-"
					+PlayerTeam[i].isOut+"-"
					+PlayerTeam[i].isAvailable+"-"
					+PlayerTeam[i].Name+"-"
					+PlayerTeam[i].outStatus+"-"
					+PlayerTeam[i].BatsmanTypeLabel+"-"
					+PlayerTeam[i].Run_Rate+"-"
					+PlayerTeam[i].isRightHanded_Batsman+"-"
					+PlayerTeam[i].BowlerBowlingType+"-"
					+PlayerTeam[i].BowlerBowlingTypeLabel+"-"
					+PlayerTeam[i].Wickets+"-"
					+PlayerTeam[i].Maidens+"-"
					+PlayerTeam[i].BowlerExtras+"-"
					+PlayerTeam[i].BowlerRuns+"-"
					+PlayerTeam[i].goodBallsThrown+"-"
					+PlayerTeam[i].Overs+"-"
					+PlayerTeam[i].Bowler_average+"-"
					+PlayerTeam[i].OverCount+"-"
					+PlayerTeam[i].isBowlerAvailable
						+""
							;
			PlayerPrefs.SetString(pre+"player"+PlayerTeam[i].PlayerId+"",player);
		}
		
		for(int i=0;i<OpponentTeam.Count;i++){
			
			string opponent = ""+OpponentTeam[i].batsManType+"-"
								+OpponentTeam[i].PlayerId+"-"
								+OpponentTeam[i].BatsmanRuns+"-"
								+OpponentTeam[i].Centuries+"-"
								+OpponentTeam[i].Half_Centuries+"-"
								+OpponentTeam[i].Fours+"-"
								+OpponentTeam[i].Sixes+"-"
								+OpponentTeam[i].BallsPlayed+"-"
								+OpponentTeam[i].isOut+"-"
								+OpponentTeam[i].isAvailable+"-"
								+OpponentTeam[i].Name+"-"
								+OpponentTeam[i].outStatus+"-"
								+OpponentTeam[i].BatsmanTypeLabel+"-"
								+OpponentTeam[i].Run_Rate+"-"
								+OpponentTeam[i].isRightHanded_Batsman+"-"
								+OpponentTeam[i].BowlerBowlingType+"-"
								+OpponentTeam[i].BowlerBowlingTypeLabel+"-"
								+OpponentTeam[i].Wickets+"-"
								+OpponentTeam[i].Maidens+"-"
								+OpponentTeam[i].BowlerExtras+"-"
								+OpponentTeam[i].BowlerRuns+"-"
								+OpponentTeam[i].goodBallsThrown+"-"
								+OpponentTeam[i].Overs+"-"
								+OpponentTeam[i].Bowler_average+"-"
								+OpponentTeam[i].OverCount+"-"
								+OpponentTeam[i].isBowlerAvailable+""
									;
			PlayerPrefs.SetString(pre+"opponent"+OpponentTeam[i].PlayerId+"",opponent);
		}
		
		PlayerPrefs.SetInt(pre+"PlayerCount",PlayerTeam.Count);
		PlayerPrefs.SetInt(pre+"OpponentCount",OpponentTeam.Count);
		
		// Sets the chosen mode's popup and playing flags to 1; SaveData sets the same playing
		// flags to 0.
		if(isPlayingIPL)
		{
			PlayerPrefs.SetInt("IPL_TotalRuns",IPL_TotalRuns);
			PlayerPrefs.SetInt("IPLisShowGameSaveDataPopup",1);
			PlayerPrefs.SetInt("IPLisPlaying_IPLSET",1);
		}
		else
		{
			PlayerPrefs.SetInt("WWeekly_Tournament_TotalRuns",Weekly_Tournament_TotalRuns);
			PlayerPrefs.SetInt("WisShowGameSaveDataPopup",1);
			PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET",1);
		}
	}
	
	
	/// <summary>
	/// Restores a weekly-tournament match only. The prefix is fixed to "W", so this method never
	/// reads IPL saves, and it clears the IPL, fun-mode and tournament flags. It then parses the
	/// rosters as GetData does and loads "InGame".
	/// </summary>
	public void W_GetData()
	{
		ResetBannerFlags();
		
		Bat0 = PlayerPrefs.GetString("Bat0");
		Bat1 = PlayerPrefs.GetString("Bat1");
		Bat2 = PlayerPrefs.GetString("Bat2");
		
		
		string pre = string.Empty;
		pre = "W";
		Weekly_Total_PowerUp = PlayerPrefs.GetInt("WPowerUp");
		
		// Sets the weekly playing flag to 1 at load time, the reverse of what GetData does.
		PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET",1);
		isPlayingIPL = false;
		isPlayingWeekly_Tournament = true;
		PlayerPrefs.SetInt("isPlayingWeekly_Tournament",
			isPlayingWeekly_Tournament ? 1 : 0);
		isFunMode = false;
		isPlayingTournament = false;
		
		Weekly_Tournament_TotalRuns = PlayerPrefs.GetInt("WWeekly_Tournament_TotalRuns");
		// Team indices come straight from the "W" SET keys rather than through playerTeamIndex, so
		// those fields are left unchanged here.
		PlayerTeam = GetTeamInfo(PlayerPrefs.GetInt(pre+"playerTeamIndexSET"));
		OpponentTeam = GetTeamInfo(PlayerPrefs.GetInt(pre+"opponentTeamIndexSET"));
		
		
		BatsManIndex = PlayerPrefs.GetInt(pre+"BatsmanIndexSET");
		RunnerIndex = PlayerPrefs.GetInt(pre+"RunnerIndexSET");
		BowlerIndex = PlayerPrefs.GetInt(pre+"BowlerIndexSET");
		
		
		
		
		for(int i=0;i<PlayerTeam.Count;i++){
			// Same positional parsing and failure cases as GetData, with keys "Wplayer" plus the
			// list index.
			string product = PlayerPrefs.GetString(pre+"player"+i+"");
			string[] parameter = product.Split(new char[]{'-'});
			
			PlayerTeam[i].Name = parameter[10];
			
			PlayerTeam[i].BatsmanRuns = int.Parse(parameter[2]);
			PlayerTeam[i].Fours = int.Parse(parameter[5]);
			PlayerTeam[i].Sixes = int.Parse(parameter[6]);
			PlayerTeam[i].BallsPlayed = int.Parse(parameter[7]);
			
			PlayerTeam[i].isOut = bool.Parse(parameter[8]);
			PlayerTeam[i].isAvailable = bool.Parse(parameter[9]);
			PlayerTeam[i].outStatus = parameter[11];
			BOWLER_TYPE bt = BOWLER_TYPE.NONE;
			switch(parameter[15])
			{
			case "FAST_BOWLER":
				bt = BOWLER_TYPE.FAST_BOWLER;
				break;
			case "MEDIUM_FAST_BOWLER":
				bt = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
				break;
			case "SPIN_BOWLER":
				bt = BOWLER_TYPE.SPIN_BOWLER;
				break;
			case "NONE":
				bt = BOWLER_TYPE.NONE;
				break;
			}
			PlayerTeam[i].BowlerBowlingType = bt;
			
			PlayerTeam[i].Wickets = int.Parse(parameter[17]);
			PlayerTeam[i].Maidens = int.Parse(parameter[18]);
			PlayerTeam[i].BowlerRuns = int.Parse(parameter[20]);
			PlayerTeam[i].goodBallsThrown = int.Parse(parameter[21]);
			PlayerTeam[i].Overs = int.Parse(parameter[22]);
			PlayerTeam[i].OverCount = int.Parse(parameter[24]);
			PlayerTeam[i].isBowlerAvailable = bool.Parse(parameter[25]);
		}
		
		for(int i=0;i<OpponentTeam.Count;i++){
			string product = PlayerPrefs.GetString(pre+"opponent"+i+"");
			string[] parameter = product.Split(new char[]{'-'});
			
			OpponentTeam[i].BatsmanRuns = int.Parse(parameter[2]);
			OpponentTeam[i].Fours = int.Parse(parameter[5]);
			OpponentTeam[i].Sixes = int.Parse(parameter[6]);
			OpponentTeam[i].BallsPlayed = int.Parse(parameter[7]);
			
			OpponentTeam[i].isOut = bool.Parse(parameter[8]);
			OpponentTeam[i].isAvailable = bool.Parse(parameter[9]);
			OpponentTeam[i].Name = parameter[10];
			OpponentTeam[i].outStatus = parameter[11];
			BOWLER_TYPE bt = BOWLER_TYPE.NONE;
			switch(parameter[15])
			{
			case "FAST_BOWLER":
				bt = BOWLER_TYPE.FAST_BOWLER;
				break;
			case "MEDIUM_FAST_BOWLER":
				bt = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
				break;
			case "SPIN_BOWLER":
				bt = BOWLER_TYPE.SPIN_BOWLER;
				break;
			case "NONE":
				bt = BOWLER_TYPE.NONE;
				break;
			}
			OpponentTeam[i].BowlerBowlingType = bt;
			OpponentTeam[i].Wickets = int.Parse(parameter[17]);
			OpponentTeam[i].Maidens = int.Parse(parameter[18]);
			OpponentTeam[i].BowlerRuns = int.Parse(parameter[20]);
			OpponentTeam[i].goodBallsThrown = int.Parse(parameter[21]);
			OpponentTeam[i].Overs = int.Parse(parameter[22]);
			OpponentTeam[i].OverCount = int.Parse(parameter[24]);
			OpponentTeam[i].isBowlerAvailable = bool.Parse(parameter[25]);
		}
		
		
		// Weekly matches always load "InGame", never "FunGame".
		IngameFlag=true;
		GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
		AdmobAdapter.Instance.DestroyMainMenu();
		LoadLevel("InGame");
		
	}
}
