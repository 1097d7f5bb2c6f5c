/*
 * Draws several immediate-mode GUI screens for the game manager and moves between them by calling
 * GameStates.SetCurrent_State_TO: quick-match play-mode selection, the in-match HUD, tournament
 * team selection, the tournament continue prompt and the group points table. Each method draws its
 * screen and checks its buttons on every GUI pass. Choices are kept in fields and in PlayerPrefs
 * keys built from DataPrefix, which the later scene reads after LoadLevel. GroupTable is a 4x4
 * standings grid. It is cleared, saved and loaded through per-cell PlayerPrefs keys, and
 * GroupsPointTable draws it.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using System;
using LitJson;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Runs every GUI pass while the play-mode page is active.
	/// SwipeScrollableObjects.currentSelectedOption (0, 1 or 2) sets which page dot is marked,
	/// which 3D option is lit and, on Continue, which match type is stored.
	/// </summary>
	void Playmode()
	{
		// Playmode page dots drawing starts
		//---------------- Dots on dots-strip---------------------
		gui.DrawTexture(460f, 590f, 10f, 10f, IMAGE_TYPE.TEX_HELP_DOTS_SPRITE);
		// The three grey dots sit 15 units apart, at x = 460, 475 and 490. The marked dot is drawn
		// over one of them using DotPos.
		gui.DrawTexture(475f, 590f, 10f, 10f, IMAGE_TYPE.TEX_HELP_DOTS_SPRITE);
		gui.DrawTexture(490f, 590f, 10f, 10f, IMAGE_TYPE.TEX_HELP_DOTS_SPRITE);

		// playMode selection
		if (SwipeScrollableObjects.currentSelectedOption == 0) {
			// Option 0 lights child 1 of the first BatBowlSelection child, option 1 lights child
			// 0, and option 2 lights child 2. The other two are dimmed to the grey-brown colour.
			// If the option is outside 0..2, DotPos keeps its last value.
			DotPos = 460;
			GameObject.Find ("BatBowlSelection").transform.GetChild(0).gameObject.transform.GetChild (1).transform.GetComponent<Renderer> ().material.color = Color.white;
		} else {
			GameObject.Find ("BatBowlSelection").transform.GetChild(0).gameObject.transform.GetChild (1).transform.GetComponent<Renderer> ().material.color = new Color(0.4784f, 0.4352f, 0.4352f, 1f);
		}
		if (SwipeScrollableObjects.currentSelectedOption == 1) {
			DotPos = 475;
			GameObject.Find ("BatBowlSelection").transform.GetChild(0).gameObject.transform.GetChild (0).transform.GetComponent<Renderer> ().material.color = Color.white;
		} else {
			GameObject.Find ("BatBowlSelection").transform.GetChild(0).gameObject.transform.GetChild (0).transform.GetComponent<Renderer> ().material.color = new Color(0.4784f, 0.4352f, 0.4352f, 1f);
		}
		if (SwipeScrollableObjects.currentSelectedOption == 2) {
			DotPos = 490;
			GameObject.Find ("BatBowlSelection").transform.GetChild(0).gameObject.transform.GetChild (2).transform.GetComponent<Renderer> ().material.color = Color.white;
		} else {
			GameObject.Find ("BatBowlSelection").transform.GetChild(0).gameObject.transform.GetChild (2).transform.GetComponent<Renderer> ().material.color = new Color(0.4784f, 0.4352f, 0.4352f, 1f);
		}

		gui.DrawTexture(DotPos,590f, 10, 10,IMAGE_TYPE.TEX_HELP_DOTS);


		// Playmode page drawing ends


		//--------------------- Play MODE selections ----------------
		gui.DrawTexture(139f, 70f, 302f, 32f, IMAGE_TYPE.TEX_GAMEOPTIONS);

		// This is the currency strip shared with the tournament screens. The coin label shows the
		// balance after the current bet, e.g. 500 coins with a bet of 100 shows 400, so nothing is
		// deducted until Continue.
		gui.DrawTexture(498f, 0f, 681f, 42f, IMAGE_TYPE.TEX_STRIP_POWERUP);
		gui.Label(554f, 9f, 200f, 50f,""+Total_Runs	,20,Color.white);
		gui.Label(698f, 9f, 200f, 50f,""+SharedInstance.Total_PowerUp,20,Color.white);
		gui.Label(695f, -2, 250f, 50f,""+(Total_Coins- bet_QuickMatch[BetIndex]),20,Color.white,TextAnchor.MiddleCenter);
		gui.Label(931f, 9f, 250f, 50f,""+Total_level,20,Color.white);






		//----------------------------------- BUTTONS ---------------------------------
		//---------------- BACK BUTTON -----------
		if ( gui.Button( 113f, 530f, 163f, 68f ,IMAGE_TYPE.BTN_BACK_NORMAL , IMAGE_TYPE.BTN_BACK_ACTIVE, false, null  ,string.Empty ) ) {
			// The 3D selection object is hidden before the state changes, so it does not stay
			// visible on the previous screen.
			GameObject.Find ("BatBowlSelection").transform.GetChild(0).gameObject.SetActive (false);
			GameStates.SetCurrent_State_TO (GameStates.previousState);
		}
		#region ---------------- NEXT BUTTON -----------
		
		
		if(gui.Button(670f, 530f, 211f, 68f ,IMAGE_TYPE.BTN_CONTINUE_NORMAL , IMAGE_TYPE.BTN_CONTINUE_ACTIVE, false, null ,string.Empty ) ) {
			// Continue clears the tournament flag, so this match counts as a quick match.
			isPlayingTournament = false;
			GameObject.Find ("BatBowlSelection").transform.GetChild(0).gameObject.SetActive (false);
			isShowPowerTip = true;
			PlayerPrefs.SetInt (DataPrefix + "GroundIndex", GroundIndex);
			// Overs, limit, difficulty and bet are stored before BetDeduction and before the scene
			// loads, so the InGame scene can read them back from PlayerPrefs.
			PlayerPrefs.SetInt (DataPrefix + "TotalOversToPlay", overs [OverIndex]);
			OverLimit = OversLimit [OverIndex];
			PlayerPrefs.SetInt ("DifficultyIndex", DifficultyIndex);
			PlayerPrefs.SetInt (DataPrefix + "BetValue", bet_QuickMatch [BetIndex]);	// store the Amount of Bet that is placed
			BetDeduction ();
			// Option 2 stores batting only, option 0 stores bowling only, and option 1 stores
			// batting and bowling. In each branch the main-menu ad is removed before the InGame
			// scene loads.
			if (SwipeScrollableObjects.currentSelectedOption == 2) {
				PlayerPrefs.SetInt (DataPrefix + "isBattingOnly", 1);
				PlayerPrefs.SetInt (DataPrefix + "isBowlingOnly", 0);
				PlayerPrefs.SetInt (DataPrefix + "isBattingBowling", 0);
				PlayerPrefs.SetInt (DataPrefix + "isPlayerBatting", 1);
				GameStates.SetCurrent_State_TO (GAME_STATE.INGAME);
				FlurryIntegration.SharedInstance.LogEventsFlurry("" + ANALYTICS_EVENTS.QUICK_PLAY_BATTING);
				AdmobAdapter.Instance.DestroyMainMenu ();
				LoadLevel ("InGame");
			}
			else if (SwipeScrollableObjects.currentSelectedOption == 0) {
				PlayerPrefs.SetInt (DataPrefix + "isPlayerBatting", 0);
				PlayerPrefs.SetInt (DataPrefix + "isBattingOnly", 0);
				PlayerPrefs.SetInt (DataPrefix + "isBowlingOnly", 1);
				PlayerPrefs.SetInt (DataPrefix + "isBattingBowling", 0);
				GameStates.SetCurrent_State_TO (GAME_STATE.INGAME);
				FlurryIntegration.SharedInstance.LogEventsFlurry("" + ANALYTICS_EVENTS.QUICK_PLAY_BOWLING);
				AdmobAdapter.Instance.DestroyMainMenu ();
				LoadLevel ("InGame");
			}
			else if(SwipeScrollableObjects.currentSelectedOption == 1) {
				PlayerPrefs.SetInt (DataPrefix + "isBattingOnly", 0);
				PlayerPrefs.SetInt (DataPrefix + "isBowlingOnly", 0);
				PlayerPrefs.SetInt (DataPrefix + "isBattingBowling", 1);
				GameStates.SetCurrent_State_TO (GAME_STATE.INGAME);
				FlurryIntegration.SharedInstance.LogEventsFlurry("" + ANALYTICS_EVENTS.QUICK_PLAY_BATTINGBOWLING);
				AdmobAdapter.Instance.DestroyMainMenu ();
				LoadLevel ("InGame");
			}
		}
		#endregion
	}

	/// <summary>
	/// Runs every GUI pass during a match. It draws the pause HUD and pause button, then lets
	/// InGamecontroller advance its own state once per pass.
	/// </summary>
	void InGame()
	{
		// While the batting tutorial is shown, nothing is drawn and UpdateState is not called, so
		// the match is frozen for this pass.
		if(_IsBattingTutorialShown ){
			return;
		}
		
		// Time scale is set back to 1 on every pass, which undoes the 0 set when pausing once this
		// screen is active again.
		setTimeScale(1.0f);
		// The FistSaveData marker is written only the first time it reads 0. Unity returns 0 for a
		// key that was never set.
		if(PlayerPrefs.GetInt (DataPrefix + "FistSaveData") == 0){
			PlayerPrefs.SetInt(DataPrefix + "FistSaveData", 1);			
			
		}

		if(InGamecontroller.SharedInstance != null && InGamecontroller.SharedInstance.isDisplayHud){
			gui.DrawTexture(0f, 0f, 213f, 75f, IMAGE_TYPE.TEX_PAUSEHUD);	
			InGamecontroller.SharedInstance.isInGameSettingON = false;

		}

		// The pause button is not offered during the slow batsman animation or an umpire decision,
		// or when the HUD is hidden.
		if((InGamecontroller.SharedInstance != null && !Batsman_Slow_Animation.is_BatsmanSlow_Animation_Playing && InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION && InGamecontroller.SharedInstance.isDisplayHud)){

			/*pause button*/

			if(gui.Button(100f, 5f , 100f , 85f ,string.Empty,GUIStyle.none) || gui.Button(122f, 27f, 26f, 31f, IMAGE_TYPE.BTN_PAUSE_NORMAL, IMAGE_TYPE.BTN_PAUSE_ACTIVE, false, null ,string.Empty)){

				AdmobAdapter.Instance.ShowInterstitialAtPauseMenu ();

				// Time is stopped before the state changes to the pause menu. The return skips
				// UpdateState for this pass, so the controller does not advance after the pause.
				setTimeScale(0.0f);

				ispauseClicked = true;
			
				GameStates.SetCurrent_State_TO (GAME_STATE.PAUSE_MENU);
				return;
			}

		}
		if(InGamecontroller.SharedInstance != null)
			InGamecontroller.SharedInstance.UpdateState();
	}
	/// <summary>
	/// Modal prompt drawn over the group table while Tournament_PopUp_Flag is set. It asks whether
	/// to keep the saved tournament team, and both answers clear the flag.
	/// </summary>
	void Tournament_PopUp(){
		
		gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_QUIT_GAME_BG);
		gui.Label(300f, 210f, 350f, 250f, "Do You Want To Continue With Same TEAM ? ",34, Color.white, TextAnchor.UpperCenter);
		ResetBannerFlags();
		
		#region YES BUTTON
		// Yes sets ShowTournamentTeamSelectScreen to 1, which later makes Back on the group table
		// go to the main menu. Yes also restores both team indices from the tournament fields and
		// rebuilds the team info.
		if( !isPop && gui.Button( 525f, 350f, 121f, 67f ,IMAGE_TYPE.BTN_YES_NORMAL , IMAGE_TYPE.BTN_YES_ACTIVE, false ,null ,string.Empty  ) ) {
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);
			Tournament_PopUp_Flag = false;
			PlayerPrefs.SetInt(DataPrefix + "isBattingOnly",0);
			PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly",0);
			PlayerPrefs.SetInt(DataPrefix + "isBattingBowling",1);
			playerTeamIndex = TournamentplayerTeamIndex;
			opponentTeamIndex = TournamentOppenentTeamIndex;
			PlayerTeam = GetTeamInfo(playerTeamIndex);
			OpponentTeam = GetTeamInfo(opponentTeamIndex);
			
			setTournamentParameters();
			// Rounds 0 to 2 go back to the group standings. From round 3 onward the flow goes
			// straight to the match-up screen.
			if(SharedInstance.playerTournamentRoundIndex < 3)
			{
				GameStates.SetCurrent_State_TO (GAME_STATE.GROUP_POINTS_TABLE);
			}
			else
			{
				GameStates.SetCurrent_State_TO (GAME_STATE.TOUR_TEAMS_MATCH);
			}
		}
		#endregion
		
		#region NO BUTTON
		if( !isPop && gui.Button( 300f, 350f, 121f, 67f ,IMAGE_TYPE.BTN_NO_NORMAL , IMAGE_TYPE.BTN_NO_ACTIVE, false, null ,string.Empty ) ) {
			
			// No sets ShowTournamentTeamSelectScreen to 0 and sends the player to pick a team
			// again.
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
			Tournament_PopUp_Flag = false;
			GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM_TOUR);
			
		}
		#endregion
		
	}

	/// <summary>
	/// Team picker shared by tournament and quick challenges. isPlayingTournament selects the
	/// header, the strip and where Continue goes.
	/// </summary>
	void SelectTeamTour() {
		
		#region COMMON BACKGROUND
		gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_BG);		//draw background
		gui.DrawTexture(112f, 250f, 753f, 247f, IMAGE_TYPE.TEX_TOURNAMENT_SELECT_TEAM_BG);
		#endregion
		
		
		#region TOURNAMENT HEADER
		if(isPlayingTournament)
		{
			// The tournament header is drawn twice at the same place.
			gui.DrawTexture(121f,
			                70f,
			                502f,
			                62f,IMAGE_TYPE.TEX_TOURNAMENT_TEAM_TEXT);
			gui.DrawTexture(121f,
			                70f,
			                502f,
			                62f,IMAGE_TYPE.TEX_TOURNAMENT_TEAM_TEXT);
			
			gui.DrawTexture(498f, 0f, 681f, 42f, IMAGE_TYPE.TEX_STRIP_POWERUP);
			gui.Label(554f, 9f, 200f, 50f,""+Total_Runs	,20,Color.white);
			gui.Label(698f, 9f, 200f, 50f,""+SharedInstance.Total_PowerUp,20,Color.white);
			// In a tournament, the coin preview subtracts the tournament bet table at BetIndex
			// instead of the quick-match table.
			gui.Label(695f, -2, 250f, 50f,""+(Total_Coins- bet_Tournament[BetIndex]),20,Color.white,TextAnchor.MiddleCenter);
			gui.Label(931f, 9f, 250f, 50f,""+Total_level,20,Color.white);
		}
		else
		{
			gui.DrawTexture(121f,
			                70f,
			                502f,
			                62f,IMAGE_TYPE.TEX_QUICKCHALLENGES_TEAM_TEXT);
			
		}
		#endregion
		
		
		// TEAMS TO BE SELECTED CURRENTLY SELECTED IS OPEN
		gui.BeginGroup( 574f , 364f , 186f ,  21.75f , string.Empty);
		// The group is one 21.75-unit row of a 174-unit name strip, which holds 8 rows. The
		// texture is shifted up by index times 21.75, e.g. index 3 gives -65.25, so only that
		// team's name shows.
		gui.DrawTexture(0f , -21.75f * TournamentplayerTeamIndex  ,186f , 174f ,IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER );
		gui.EndGroup();
		
		
		#region Arrows For Selecting Different  Team
		//----------- LEFT ARROW------------
		if(gui.Button( 492f, 332f, 90, 90,IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL , IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE, false, null ,string.Empty  ) ){
			
			// Left and right wrap the index inside 0..7, so left from 0 gives 7 and right from 7
			// gives 0.
			if(TournamentplayerTeamIndex == 0){
				TournamentplayerTeamIndex = 7;
			}
			else
			{
				TournamentplayerTeamIndex--;
			}
		}
		
		//---------- RIGHT ARRROW ---------------
		
		if(gui.Button( 747f, 332f, 90, 90,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL , IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE ,false, null ,string.Empty ) ) {
			
			if(TournamentplayerTeamIndex == 7){
				TournamentplayerTeamIndex = 0; 
			}
			else
			{
				TournamentplayerTeamIndex++;
			}
		}
		#endregion
		
		
		#region ----------------- BUTTONS --------------------
		//---------------- BACK BUTTON -----------
		if ( gui.Button( 113f, 530f, 163f, 68f ,IMAGE_TYPE.BTN_BACK_NORMAL , IMAGE_TYPE.BTN_BACK_ACTIVE, true  , null,string.Empty )) {
			// Backing out of tournament team selection clears the tournament flag and the
			// tournament progress.
			if(isPlayingTournament){
				isPlayingTournament = false;
				resetTournament();
			}
			
			GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
			AdmobAdapter.Instance.CancelInterstitialAtQuickChallenge ();
		}
		
		
		//---------------- NEXT BUTTON -----------
		
		if ( gui.Button( 670f, 530f, 211f, 68f ,IMAGE_TYPE.BTN_CONTINUE_NORMAL , IMAGE_TYPE.BTN_CONTINUE_ACTIVE , false, null,string.Empty ) ) {
			AdmobAdapter.Instance.CancelInterstitialAtQuickChallenge ();
			if(isPlayingTournament)
			{
				// The tournament is reset before its parameters are set, so a new team starts with
				// fresh state before the group table opens.
				resetTournament();
				setTournamentParameters();
				GameStates.SetCurrent_State_TO (GAME_STATE.GROUP_POINTS_TABLE);
				
			}
			else
			{
				GameStates.SetCurrent_State_TO (GAME_STATE.QUICK_CHALLANGES);
				// Quick challenges open at their first option, with both swipe controls reset to
				// 0.
				SwipeControl2.SharedInstance.currentValue = 0;
				SwipeScrollableObjects1.currentSelectedOption = 0;
			}	
		}
		#endregion
		
	}

	/// <summary>
	/// Zeroes all 16 cells. Each row is a group slot, and the columns are won (0), lost (1), tied
	/// (2) and points (3), as labelled in GroupsPointTable.
	/// </summary>
	void ResetGroupsPointTable() {
		
		for (int i = 0; i < 4; i ++) {
			for (int j = 0; j < 4; j ++) {
				GroupTable[i,j] = 0;
			}
		}
	}
	
	void saveGroupTable() {
		for (int i = 0; i < 4; i++) {			
			for (int j = 0; j < 4; j++) {
				// The key joins the two indices with no separator, e.g. row 2, column 3 gives
				// "GroupTable23". All 16 keys are distinct because both indices stay below 10.
				string k = "GroupTable"+i+""+j+"";
				PlayerPrefs.SetInt (k, GroupTable[i,j]);
			}
		}
	}
	
	void getGroupTableData() {
		for (int i = 0; i < 4; i++) {			
			for (int j = 0; j < 4; j++) {
				string k = "GroupTable"+i+""+j+"";
				// A missing key reads back as 0, so loading before any save gives an empty table.
				GroupTable[i,j] = PlayerPrefs.GetInt (k);
			}
		}	
	}
	/// <summary>
	/// Draws the player's group as a 2x2 grid of team cards with their won, tied, lost and points
	/// values. It then handles Back and Continue, and draws the continue prompt on top if its flag
	/// is set.
	/// </summary>
	void GroupsPointTable() {
		
		gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(44f ,141f ,877f ,408f,IMAGE_TYPE.TEX_TOURNAMENT_GROUP);
		gui.DrawTexture(251f ,60f ,445f ,27f,IMAGE_TYPE.TEX_TOURNAMENT_GROUP_STANDINGS);
		gui.DrawTexture(498f, 0f, 681f, 42f, IMAGE_TYPE.TEX_STRIP_POWERUP);
		gui.Label(554f, 9f, 200f, 50f,""+Total_Runs	,20,Color.white);
		gui.Label(698f, 9f, 200f, 50f,""+SharedInstance.Total_PowerUp,20,Color.white);
		gui.Label(695f, -2, 250f, 50f,""+(Total_Coins- bet_Tournament[BetIndex]),20,Color.white,TextAnchor.MiddleCenter);
		gui.Label(931f, 9f, 250f, 50f,""+Total_level,20,Color.white);
		
		
		if(isPlayerInGroupA) {
			
			// The clip is half as wide as the 191-unit group-label texture. An offset of 0 shows
			// the left half here, and -95.5 below shows the right half.
			gui.BeginGroup( 430f , 105f , 95.5f ,  18f, string.Empty);
			gui.DrawTexture(0f , 0f  ,191f , 18f ,IMAGE_TYPE.TEX_GROUPS );
			gui.EndGroup();
			
			// The player's team is swapped into slot 0. For example, index 6 gives {6,5,4,7},
			// because team 4 moves into the slot where 6 was.
			int[] team = new int[4] {4,5,6,7};
			team[0] = TournamentplayerTeamIndex;
			int index = "4567".IndexOf("" + TournamentplayerTeamIndex);
			team[index] =  4;
			for (int j = 0; j < 4; j++) {
				if(j == 0) {
					xPosTeam = 80f;
					yPosTeam = 190f;
				}
				else if(j == 1) {
					xPosTeam = 535f;
					yPosTeam = 190f;
				}
				else if(j == 2) {
					xPosTeam = 80f;
					yPosTeam = 398f;
				}
				else if(j == 3) {
					xPosTeam = 534f;
					yPosTeam = 398f;
				}
				// The country-name texture is 255 tall, or 8 rows of 31.875. Each card shifts it
				// by team times 31.875 to show one name.
				gui.BeginGroup( xPosTeam , yPosTeam , 291f ,  31.875f, string.Empty);
				gui.DrawTexture(0f , -(31.875f  * team[j])  ,291f , 255f ,IMAGE_TYPE.TEX_COUNTRYNAME_INNINGS_LEFT );
				gui.EndGroup();
				// Teams 4..7 are stored in GroupTable rows 0..3, so the row is found by position
				// in "4567". Team 6 maps to row 2.
				int row = "4567".IndexOf("" + team[j]);
				gui.Label(xPosTeam - 2,yPosTeam + 60, 100f, 50f,"Won " + GroupTable[row, 0],24,Color.white);
				gui.Label(xPosTeam + 165f,yPosTeam + 60, 100f, 50f,"Tied " + GroupTable[row, 2],24,Color.white);
				gui.Label(xPosTeam - 2,yPosTeam + 103 , 100f, 50f,"Lost " + GroupTable[row, 1],24,Color.white);
				gui.Label(xPosTeam + 165,yPosTeam + 103, 100f, 50f,"Points " + GroupTable[row, 3],24,Color.white);
			}
		}
		else {
			
			gui.BeginGroup( 430f , 105f , 95.5f ,  18f, string.Empty);
			gui.DrawTexture(-95.5f , 0f  ,191f , 18f ,IMAGE_TYPE.TEX_GROUPS );
			gui.EndGroup();
			
			// In the other group, teams 0..3 are swapped the same way, and each team index is used
			// directly as the GroupTable row.
			int[] team = new int[4] {0,1,2,3};
			team[0] = TournamentplayerTeamIndex;
			int index = "0123".IndexOf("" + TournamentplayerTeamIndex);
			team[index] = 0;
			for (int j = 0; j < 4; j++) {
				// Slots 0 and 1 form the top row at y = 190 and slots 2 and 3 form the bottom row
				// at y = 398. Slot 0, the player's team, is top left.
				if(j == 0) {
					xPosTeam = 80f;
					yPosTeam = 190f;
				}
				else if(j == 1) {
					xPosTeam = 535f;
					yPosTeam = 190f;
				}
				else if(j == 2) {
					xPosTeam = 80f;
					yPosTeam = 398f;
				}
				else if(j == 3) {
					xPosTeam = 534f;
					yPosTeam = 398f;
				}
				
				gui.BeginGroup( xPosTeam , yPosTeam , 291f ,  31.875f, string.Empty);
				gui.DrawTexture(0f , -(31.875f * team[j])  ,291f , 255f ,IMAGE_TYPE.TEX_COUNTRYNAME_INNINGS_LEFT );
				gui.EndGroup();
				gui.Label(xPosTeam - 2,yPosTeam + 60, 100f, 50f,"Won " + GroupTable[team[j], 0],24,Color.white);
				gui.Label(xPosTeam + 165f,yPosTeam + 60, 100f, 50f,"Tied " + GroupTable[team[j], 2],24,Color.white);
				gui.Label(xPosTeam - 2,yPosTeam + 103 , 100f, 50f,"Lost " + GroupTable[team[j], 1],24,Color.white);
				gui.Label(xPosTeam + 165,yPosTeam + 103, 100f, 50f,"Points " + GroupTable[team[j], 3],24,Color.white);
			}
		}
		
		
		#region Navigation Buttons
		//---------------- BACK BUTTON -----------
		if ( !Tournament_PopUp_Flag && gui.Button(40f, 550f, 163f, 68f ,IMAGE_TYPE.BTN_BACK_NORMAL , IMAGE_TYPE.BTN_BACK_ACTIVE, false, null,string.Empty ) && !Tournament_PopUp_Flag && !Application.isLoadingLevel) {
			// Leaving the table clears the bet choice and the tournament-selected key.
			BetIndex = 0; // IF Back Button is Pressed on Next Button  Betting Intex is reset to Zero
			PlayerPrefs.SetInt ("TournamentSelected", 0);
			// If the team was just picked on the selection screen (key 0), Back returns there.
			// Otherwise the main-menu state is set and the MainMenu scene is loaded.
			if (PlayerPrefs.GetInt ("ShowTournamentTeamSelectScreen") == 0) {
				GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM_TOUR);
			} else {
				GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
				Application.LoadLevel ("MainMenu");
			}
		}
		
		
		//---------------- NEXT BUTTON -----------
		
		if ( !Tournament_PopUp_Flag && gui.Button(723f, 550f, 211f, 68f ,IMAGE_TYPE.BTN_CONTINUE_NORMAL , IMAGE_TYPE.BTN_CONTINUE_ACTIVE, false, null,string.Empty ) && !Tournament_PopUp_Flag && !Application.isLoadingLevel) {
			// Continue marks the session as a tournament and stores batting-and-bowling mode. It
			// copies the tournament team indices into the match indices before showing the
			// match-up.
			isPlayingTournament = true;
			PlayerPrefs.SetInt(DataPrefix + "isBattingOnly",0);
			PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly",0);
			PlayerPrefs.SetInt(DataPrefix + "isBattingBowling",1);
			playerTeamIndex = TournamentplayerTeamIndex;
			opponentTeamIndex = TournamentOppenentTeamIndex;
			PlayerTeam = GetTeamInfo(playerTeamIndex);
			OpponentTeam = GetTeamInfo(opponentTeamIndex);
			GameStates.SetCurrent_State_TO (GAME_STATE.TOUR_TEAMS_MATCH);

		}
		// The prompt is drawn after the table and buttons, so it appears on top of them.
		if (Tournament_PopUp_Flag) {
			Tournament_PopUp ();
		}
		#endregion
	}
}
