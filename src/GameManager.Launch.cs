/*
 * Runs the launch sequence for the GameManager. Start requests a banner ad and increments a saved
 * session counter. It then loads the static team, roster, fixture and ground tables through
 * setGameData, puts the game on the tribute screen, and schedules the main menu five seconds
 * later. Delayed state changes go through setGameStateAfter and the StateDelay coroutine, which
 * share the stopAllCoroutine flag with GoTOMainMenu so that a pending change can be dropped once
 * the MainMenu scene is loading. GoTO_Main_Menu_Popup draws a yes/no confirmation that either
 * saves progress and reloads MainMenu or closes the popup, and most persistent values pass through
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GoogleMobileAds.Api;
using CyvoTro.Common;

public partial class GameManager : MonoBehaviour
{
	#region Start

	void Start ()
	{

		AdmobAdapter.Instance.RequestBanner();

	
		// These first icons are forced to 1 on every launch, so they stay unlocked even after
		// saved data has been removed; setGameData's editor reset sets them to 1 again for the
		// same reason.
		PlayerPrefs.SetInt ( QuickChallengeIconsDetail_Prefs [0], 1 );
		// make first Icon of Sub Challenge One Unlock
		PlayerPrefs.SetInt ( SubChallengeOneIcons [0], 1 );

		// The counter is read, incremented and saved each launch; on a fresh install GetInt
		// returns 0, so the first session counts as 1.
		UniqueSessionCount = PlayerPrefs.GetInt ("UniqueSessionAnalytics", 0);
		UniqueSessionCount++;
		PlayerPrefs.SetInt ("UniqueSessionAnalytics", UniqueSessionCount);
		// The id joins a yyyyMMddHHmmss timestamp, the device identifier and the counter, so a
		// third session started at 14:05:09 ends with 140509, then the device id, then 3.
		UniquesessionId = DateTime.Now.ToString ("yyyyMMddHHmmss") + SystemInfo.deviceUniqueIdentifier + UniqueSessionCount;


		// GetInt returns 0 when the key has never been saved.
		SelectedGroup = PlayerPrefs.GetInt ( "SelectedGroup" );

		// Builds a word-wrapped white style; the `as Font` cast leaves the font null if the
		// resource is not found.
		t20DescriptionStyle = new GUIStyle ();
		t20DescriptionStyle.wordWrap = true;
		t20DescriptionStyle.normal.textColor = Color.white;
		t20DescriptionStyle.font = Resources.Load ("Font/Graduate-Regular") as Font;


		// setGameData runs before any state is scheduled, so coins, settings and tournament fields
		// are filled from PlayerPrefs first.
		setGameData ();
		StartTime = Time.time;
		RegisterGameStates ();
		CyvoTro.GooglePlayGameServices.GameSocialAdapter.Instance.Login (false, false);

		// FirstTimeSplash stays 0 until this branch stores 1, so GAMEINSTALL is logged on the
		// first launch only. Both branches show the tribute screen, queue MAIN_MENU after 5
		// seconds and show the launch interstitial. Only the later-launch branch clears
		// isTryToConnectServer.
		if (PlayerPrefs.GetInt ("FirstTimeSplash") == 0) {
			GameStates.SetCurrent_State_TO (GAME_STATE.TRIBUTE_SCREEN);
			setGameStateAfter (GAME_STATE.MAIN_MENU, 5f);
			AdmobAdapter.Instance.ShowInterstitialAtLaunch ();
			AnalyticsCheck.Instance.LogEvent ("GAMEINSTALL", "GAMEINSTALL", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
			AnalyticsCheck.Instance.LogEvent ("GAMELAUNCH", "GAMELAUNCH", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
	
			PlayerPrefs.SetInt ("FirstTimeSplash", 1);

		} else {
			GameStates.SetCurrent_State_TO (GAME_STATE.TRIBUTE_SCREEN);
			
			setGameStateAfter (GAME_STATE.MAIN_MENU, 5f);
			AdmobAdapter.Instance.ShowInterstitialAtLaunch ();
			isTryToConnectServer = false;
			AnalyticsCheck.Instance.LogEvent ("GAMELAUNCH", "GAMELAUNCH", "", "", "", "", "", "", "", "", "", "", "", "", "", "");

		}

		// Creates the senddata key if it is absent, so later reads always find it present.
		if (!PlayerPrefs.HasKey ("senddata")) {
			PlayerPrefs.SetString ("senddata", "");
		}
		StartCoroutine (InitializeFb ( 8.0f));
		// The flag keeps CheckForOfflineEntry from running again for as long as
		// issentOnceAnalyticsData remains true.
		if (!issentOnceAnalyticsData) {
			issentOnceAnalyticsData = true;
			AnalyticsCheck.Instance.CheckForOfflineEntry ();
		}
	}

	IEnumerator CallAnalyticsEvent ()
	{
		yield return new WaitForSeconds (12f);

	
	}

	IEnumerator CallAnalyticsEventOn2ndLaunch ()
	{
		yield return new WaitForSeconds (12f);


	}

	#endregion

	#region Set Game State

	/// <summary>
	/// Clearing stopAllCoroutine lets this change apply even after an earlier GoTOMainMenu set the
	/// flag. It also re-enables any other StateDelay coroutine still waiting.
	/// </summary>
	public void setGameStateAfter (GAME_STATE state, float sec)
	{
		stopAllCoroutine = false;
		StartCoroutine (StateDelay (state, sec));
	}

	IEnumerator InitializeFb (float t)
	{
		yield return new WaitForSeconds (t);
	}

	/// <summary>
	/// Waits, then performs the state switch. GROUP_POINTS_TABLE gets setTournamentParameters
	/// before the state changes. A target of MAIN_MENU also loads the scene.
	/// </summary>
	IEnumerator StateDelay (GAME_STATE state, float sec)
	{
		yield return new WaitForSeconds (sec);
		if (state == GAME_STATE.GROUP_POINTS_TABLE)
		{
			setTournamentParameters();
		}
		if (InGamecontroller.SharedInstance != null ) 
		{
		
			// The in-game controller is reset when either the current state or the target is one
			// of the three player-select screens. It goes to player selection when
			// showPlayerSelectScreenAtStart is true, otherwise to computer-created bowler and
			// batsman.
			if(GameStates.currentState == GAME_STATE.BATSMAN_SELECT_SCREEN ||
			   GameStates.currentState == GAME_STATE.BOWLER_SELECT_SCREEN ||
			   state == GAME_STATE.BATSMAN_SELECT_SCREEN ||
			   state == GAME_STATE.BOWLER_SELECT_SCREEN ||
			   state == GAME_STATE.START_BATSMAN_SELECT_SCREEN ||
			   GameStates.currentState == GAME_STATE.START_BATSMAN_SELECT_SCREEN )
			{
				selectBatsman = 	selectBowler = true;
					// The nested checks skip the controller call while a level is loading, and
					// also if the controller has gone since the outer check.
					if(!Application.isLoadingLevel)
					if(InGamecontroller.SharedInstance != null) 
					{
						InGamecontroller.SharedInstance.setCurrentInGameStateTo(InGamecontroller.SharedInstance.showPlayerSelectScreenAtStart == true ? INGAME_STATES.PLAYER_SELECTION_PLAYING:INGAME_STATES.CREATE_BOWLER_AND_BATSMAN_ON_COMPUTERS);
					}
			}
		}
		// The target is not applied if the game sits in GAME_DECISION, or if stopAllCoroutine was
		// set during the wait, for example by GoTOMainMenu.
		if(GameStates.currentState != GAME_STATE.GAME_DECISION && stopAllCoroutine == false)GameStates.SetCurrent_State_TO (state);

		// MAIN_MENU loads the scene even when the state set above was skipped. StopAllCoroutines
		// then cancels every other pending delay on this behaviour.
		if (state == GAME_STATE.MAIN_MENU) {
			stopAllCoroutine = true;
			Application.LoadLevel ("MainMenu");
			StopAllCoroutines ();
		}

	}

	#endregion

	#region For Popups

	/// <summary>
	/// Restores normal time scale, since the popup may have paused the game. It then saves through
	/// W_SaveData for weekly or IPL play and SaveData otherwise, in both cases flagging the
	/// save-data popup under DataPrefix.
	/// </summary>
	public void GoTOMainMenu ()
	{
		setTimeScale (1.0f);
		isPop = false;
		try{
		if (isPlayingWeekly_Tournament || isPlayingIPL) {
			PlayerPrefs.SetInt (DataPrefix + "isShowGameSaveDataPopup", 1);
			W_SaveData ();
		}else
		{	PlayerPrefs.SetInt (DataPrefix + "isShowGameSaveDataPopup", 1);
			SaveData ();
		}
		}catch{}
		gui.isBackKeyPressed = false;

		// Setting the flag before stopping coroutines means a StateDelay that somehow resumes will
		// not overwrite MAIN_MENU.
		stopAllCoroutine = true;
		StopAllCoroutines ();
		GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
		// Removes a leftover ImageDisplay clone, looked up by name, before the scene reload.
		if (GameObject.Find ("ImageDisplay(Clone)") != null)
			Destroy (GameObject.Find ("ImageDisplay(Clone)"));
		Application.LoadLevel ("MainMenu");

	}
	public void BackToLeader(){
		GameStates.SetCurrent_State_TO (GAME_STATE.T20_LEADERBOARD);
	}

	/// <summary>
	/// An immediate-mode popup that must be drawn on every GUI pass while it is open; isPop marks
	/// it as showing.
	/// </summary>
	public void GoTO_Main_Menu_Popup ()
	{
		isPop = true;
		GUI.enabled = true;
		gui.DrawTexture (0f, 0f, 960, 640, IMAGE_TYPE.TEX_QUIT_GAME_BG);
		gui.Label (285, 140, 390, 280, "DO YOU WANT TO RETURN \nTO\nMAIN MENU?", 24, Color.white, TextAnchor.MiddleCenter);

		// Yes hands over to GoTOMainMenu, which saves and reloads MainMenu.
		if (gui.Button (420, 345, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL, false)) {
			GUI.depth = -120;
			GoTOMainMenu ();

		}

		// No, or a second back-key press, closes the popup. It resets the back-key count and time
		// scale, and re-applies the current state rather than changing it.
		if (gui.Button (420, 415, 152, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false) || gui.backKeycount >= 2) {
			GUI.depth = -120;
			setTimeScale (1.0f);
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			GameStates.SetCurrent_State_TO (GameStates.currentState);
			isPop = false;
		}
	}

	#endregion
	#region For Setting data

	/// <summary>
	/// Scrolls all six score and player lists back to their top.
	/// </summary>
	void SetScroll_Position ()
	{
		scrollPosition.y = 0f;
		scrollPosition_Player.y = 0f;
		scrollPosition_PlayerAfterOut.y = 0f;
		scrollPosition_PlayerBowling.y = 0f;
		scrollPosition_PlayerScoreCard.y = 0f;
		scrollPosition_PlayerScoreCardBowling.y = 0f;

	}

	/// <summary>
	/// Seeds defaults on first run, fills the static lookup tables, and then copies saved values
	/// into fields. The tables are appended to, so every call adds its entries again.
	/// </summary>
	public void setGameData ()
	{
		// Runs once per install: it logs out of settings and clears the saved login string, then
		// stores 1 so it is skipped afterwards.
		if (PlayerPrefs.GetInt ("checkForLeaderBoard") == 0) {
			settingsLogOut();
			PlayerPrefs.SetString ("isSucessfulLogin", "");
			PlayerPrefs.SetInt ("checkForLeaderBoard", 1);
		}

		// Runs while FirstTime is 0, which covers a fresh install and the launch after an editor
		// reset. It starts the player with 4000 coins, no power-ups and only Bat0 unlocked.
		if (PlayerPrefs.GetInt ("FirstTime") == 0) {
			GroupATeamTime = "24";
			GroupBTeamTime = "24";

			PlayerPrefs.SetString ("WeeklyTournamentNo", "1");


			PlayerPrefs.SetInt ("Initial_coin", 4000);
			PlayerPrefs.SetInt ("Total_PowerUp", 0);
			PlayerPrefs.SetString ("previousDayRegisteredTeam", "no");
			Total_level = 1;

	

			// Bat unlocks are stored as the strings "true" and "false", not as ints.
			PlayerPrefs.SetString ("Bat0", "true");
			PlayerPrefs.SetString ("Bat1", "false");
			PlayerPrefs.SetString ("Bat2", "false");

			PlayerPrefs.SetInt ("FirstTime", 1);
			PlayerPrefs.SetInt ("LiveScoreON", 0);
			// Reset Bool, as this is new installation
			PlayerPrefs.SetInt ("QCoinsAdded", 0);
		
			PlayerPrefs.SetInt ("TCoinsAdded", 0);
			PlayerPrefs.SetInt ("HCoinsAdded", 0);
			PlayerPrefs.SetString ("WeeklyTournamentStatus", "DeActive");
			PlayerPrefs.SetInt ("CoinToWinnerSupporter", 500);

		} else {
	
		}
	
		// Starting indices for the bowler and batsman picks, with opener selection pending.
		BowlerIndex = 0;
		BatsManIndex = 2;
		selectOpener = true;
		// Colors Used To Display 
		myBlueColor = new Color ( 0.42f, 0.9058f, 0.9176f);
		myOrangeColor = new Color ( 0.96f , 0.51f  , 0.149f);
		myYellowColor = new Color (0.8588235f, 0.7294118f, 0.2f);
		myGrayColor = new Color (0.5294118f, 0.5333334f, 0.5607843f);

	
		//  Saving data in the Array list -Team , with 8 teams name in it.
		TEAMS.Add ("INDIA");
		TEAMS.Add ("PAKISTAN");
		TEAMS.Add ("SOUTH AFRICA");
		TEAMS.Add ("SRI LANKA");
		TEAMS.Add ("AUSTRALIA");
		TEAMS.Add ("ENGLAND");
		TEAMS.Add ("NEW ZEALAND");
		TEAMS.Add ("WEST INDIES");

		//	Shown in GUI when team is highlighted in TEAM SELECT SCREEN
		Team.Add ("INDIA", "M. RAJ #V. KRISHNA#H. KAUR#S. PANDEY#M. MESHRAM#D. SHARMA#S. VERMA#M. JOSHI#P. YADAV#R. GAYAKWAD#E. BISHT");
		Team.Add ("ENGLAND", "C. EDWARDS#H. KNIGHT#K. BRUNT#R. GRUNDY#A. JONES#L. MARSH#S. TAYLOR#L. WINFIELD#K. CROSS#G. ELWISS#L. GREENWAY");
		Team.Add ("AUSTRALIA", "M. LAGGING#A. BLACKWELL#K. BEAMS#N. BOLTON#S. COYTE#R. FARELL#H. FERLING#G. HARRIS#E. PERRY#M. SCHUTT#J. JONASSEN");
		Team.Add ("SRI LANKA", "C. ATTAPATTU#N. HANSIKA#D. MANODARA#P. WEERAKKODY#I. RANAWEERA#H. MANDAVI#H. PARERA#U. PRABODHINI#I. PRIYA#S. KUMARI#M. SHEHANI");
		Team.Add ("PAKISTAN", "A. RIAZ#A. ZAFAR#J. KHAN#N. KHAN#R. SHAH#A. AMIN#B. MAROOF#S. MIR#G. FATIMA#M. TARIQ#N. SANDHU");
		Team.Add ("SOUTH AFRICA", "T. CHETTY#M. DU PREEZ#L. WOLVAARDT#M. DANIELS#L. GOODALL#M. KAPP#S. LUUS#L. LEE#Y. FOURIE#A. KHAKA#M. LETSOALO");
		Team.Add ("NEW ZEALAND", "S. BATES#S. DEVINE#N. BROWNE#S. CURTIES#M. GREEN#G. GUY#H. HUDDLESTON#H. JENSEN#F. MACKAY#M. NIELSEN#K. PERKINS");
		Team.Add ("WEST INDIES", "S. TAYLOR#S. SELMAN#M. AQUILLEIRA#S. CAMPBAELLE#S. CONNELL#B. COOPER#D. DOTTIN#K. KNIGHT#H. MATTHEWS#A. MOHAMMED#T. SMARTT");

		//	Shown in Group A for Weekly Tournament
		
		Group_A.Add ("AUSTRALIA");
		Group_A.Add ("ENGLAND");
		Group_A.Add ("NEW ZEALAND");
		Group_A.Add ("WEST INDIES");
		
		Group_B.Add ("INDIA");
		Group_B.Add ("PAKISTAN");
		Group_B.Add ("SOUTH AFRICA");
		Group_B.Add ("SRI LANKA");

		BatsMan_Type.Add ("INDIA", "RH#RH#RH#RH#RH#LH#RH#RH#RH#LH#LH");
		BatsMan_Type.Add ("ENGLAND", "RH#RH#RH#LH#RH#RH#RH#RH#RH#RH#LH");
		BatsMan_Type.Add ("AUSTRALIA", "RH#RH#RH#LH#RH#RH#RH#RH#RH#RH#RH");
		BatsMan_Type.Add ("SRI LANKA", "LH#LH#RH#LH#LH#LH#LH#RH#RH#LH#RH");
		BatsMan_Type.Add ("PAKISTAN", "RH#RH#RH#RH#LH#RH#LH#RH#RH#RH#LH");
		BatsMan_Type.Add ("SOUTH AFRICA", "RH#RH#RH#LH#RH#RH#RH#RH#RH#RH#RH");
		BatsMan_Type.Add ("NEW ZEALAND", "RH#RH#RH#RH#RH#RH#RH#RH#RH#RH#RH");
		BatsMan_Type.Add ("WEST INDIES", "RH#RH#RH#RH#RH#RH#RH#RH#RH#RH#LH");
		// Run_Rate holds the same string for every team, and the values still carry a trailing f
		// as text.
		Run_Rate.Add ("INDIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");

		Run_Rate.Add ("ENGLAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add ("AUSTRALIA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add ("SRI LANKA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add ("PAKISTAN", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add ("SOUTH AFRICA", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add ("NEW ZEALAND", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add ("WEST INDIES", "37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");

		Bowler_Type.Add ("INDIA", "Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Left-Hand");
		Bowler_Type.Add ("ENGLAND", "Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add ("AUSTRALIA", "Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add ("SRI LANKA", "Left-Hand#Left-Hand#Right-Hand#Left-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Left-Hand#Right-Hand");
		Bowler_Type.Add ("PAKISTAN", "Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand");
		Bowler_Type.Add ("SOUTH AFRICA", "Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add ("NEW ZEALAND", "Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand");
		Bowler_Type.Add ("WEST INDIES", "Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");

		Bowler_Bowling_Type.Add ("INDIA", "Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Fast#Fast#Fast#Medium Fast");
		Bowler_Bowling_Type.Add ("ENGLAND", "Medium Fast#Medium Fast#Fast#Spin#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Fast#Fast#Medium Fast");
		Bowler_Bowling_Type.Add ("AUSTRALIA", "Medium Fast#Medium Fast#Spin#Spin#Medium Fast#Fast#Fast#Medium Fast#Medium Fast#Medium Fast#Spin");
		Bowler_Bowling_Type.Add ("SRI LANKA", "Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Fast#Fast");
		Bowler_Bowling_Type.Add ("PAKISTAN", "Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Fast#Medim#Fast#Fast");
		Bowler_Bowling_Type.Add ("SOUTH AFRICA", "Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast");
		Bowler_Bowling_Type.Add ("NEW ZEALAND", "Medium Fast#Medium Fast#Spin#Spin#Spin#Medium Fast#Fast#Medium Fast#Spin#Medium Fast#Medium Fast");
		Bowler_Bowling_Type.Add ("WEST INDIES", "Medium Fast#Medium Fast#Medium Fast#Fast#Fast#Medium Fast#Fast#Medium Fast#Medium Fast#Fast#Medium Fast");
		// GroundIndex goes back to 0 on every call, not just on first run.
		PlayerPrefs.SetInt ("GroundIndex", 0);
		// Grounds saving in Array list
		GROUND.Add ("BRIT OVAL");
		GROUND.Add ("EDGBASTON");
		GROUND.Add ("SWALEC");

		// Each value lists three opponents and then three grounds. For INDIA, position one pairs
		// PAKISTAN with BRIT OVAL, and PAKISTAN's entry likewise lists INDIA first with BRIT OVAL.
		Matches.Add ("INDIA", "PAKISTAN#SRI LANKA#SOUTH AFRICA#BRIT OVAL#EDGBASTON#EDGBASTON");
		Matches.Add ("PAKISTAN", "INDIA#SOUTH AFRICA#SRI LANKA#BRIT OVAL#BRIT OVAL#SWALEC");
		Matches.Add ("SOUTH AFRICA", "SRI LANKA#PAKISTAN#INDIA#EDGBASTON#BRIT OVAL#EDGBASTON");
		Matches.Add ("SRI LANKA", "SOUTH AFRICA#INDIA#PAKISTAN#EDGBASTON#EDGBASTON#SWALEC");
		Matches.Add ("AUSTRALIA", "NEW ZEALAND#WEST INDIES#ENGLAND#BRIT OVAL#EDGBASTON#BRIT OVAL");
		Matches.Add ("ENGLAND", "WEST INDIES#NEW ZEALAND#AUSTRALIA#EDGBASTON#SWALEC#BRIT OVAL");
		Matches.Add ("NEW ZEALAND", "AUSTRALIA#ENGLAND#WEST INDIES#BRIT OVAL#SWALEC#SWALEC");
		Matches.Add ("WEST INDIES", "ENGLAND#AUSTRALIA#NEW ZEALAND#EDGBASTON#EDGBASTON#SWALEC");




		// Editor-only wipe: DeleteAll, then reseeding. Because FirstTime and FirstTimeSplash are
		// set back to 0, the next launch repeats the first-install paths.
		if (ResetDataBase == true && Application.isEditor) {
			PlayerPrefs.DeleteAll ();
			PlayerPrefs.SetInt ("SPRING BAT", 0);
			PlayerPrefs.SetInt ("VAMPIRE BATSMAN", 0);
			PlayerPrefs.SetInt ("BAT MAD UMPIRE", 0);
			PlayerPrefs.SetInt ("FIRE BALL", 0);
			PlayerPrefs.SetInt ("SPEED BALL", 0);
			PlayerPrefs.SetInt ("BALL MAD UMPIRE", 0);
	
			
			PlayerPrefs.SetInt ("TournamentplayerTeamIndex", 0);
		
			PlayerPrefs.SetInt ("ShowTournamentTeamSelectScreen", 0);
			PlayerPrefs.SetInt ("playerTournamentRoundIndex", 0);
			PlayerPrefs.SetInt ("playerTournamentWinCount", 0);
			for (int i = 0; i < AchievementIcons.Length; i++) {
				PlayerPrefs.SetInt (AchievementIcons [i], 0);
			}
			// Quick-challenge and sub-challenge-one loops start at index 1 because index 0 is set
			// to 1 right after. SubChallengeTwoIcons index 0 is not written, so after DeleteAll it
			// reads as 0.
			for(int i =1 ; i < QuickChallengeIconsDetail_Prefs.Length ; i++){
		
				PlayerPrefs.SetInt (QuickChallengeIconsDetail_Prefs [i],  0 );
			}
			// By default Unlock First Icon 
			PlayerPrefs.SetInt (QuickChallengeIconsDetail_Prefs[0], 1 );


			for(int i =1 ; i < SubChallengeOneIcons.Length ; i++){
				
				PlayerPrefs.SetInt (SubChallengeOneIcons [i],  0 );
			}

			// By default Unlock First Icon 
			PlayerPrefs.SetInt (SubChallengeOneIcons[0], 1 );

			for(int i =1 ; i < SubChallengeTwoIcons.Length ; i++){
				
				PlayerPrefs.SetInt (SubChallengeTwoIcons [i],  0 );
			}

			for(int i =0 ; i < StoreProducts.Length; i++){
				
				PlayerPrefs.SetInt (StoreProducts [i],  0 );
			}

			PlayerPrefs.SetInt ("TotalCoinsEarned", 0);
			// Clears the group points table, then saves the cleared table.
			ResetGroupsPointTable ();
			saveGroupTable ();

			PlayerPrefs.SetInt ("showBowlingTutorial", 0);
			PlayerPrefs.SetInt ("showBattingtutorial", 0);
			PlayerPrefs.SetInt ("showFunModeTutorial", 0);
			
			PlayerPrefs.SetInt ("no_oldMatchRuns", 0);
			PlayerPrefs.SetInt ("no_oldFunBallPlayed", 0);
	
			PlayerPrefs.SetInt ("cameraCount", 0);
			PlayerPrefs.SetInt ("controlCount", 1);
			
			PlayerPrefs.SetInt ("LiveScoreON", 0);
			PlayerPrefs.SetInt ("FirstTime", 0);
			PlayerPrefs.SetInt ("Initial_coin", 4000);
			PlayerPrefs.SetInt ("PowerUp", 0);
			PlayerPrefs.SetInt ("Total_Runs", 0);
			PlayerPrefs.SetInt ("Match_Runs", 0);
			PlayerPrefs.SetInt ("FirstTimeSplash", 0);
			PlayerPrefs.SetInt ("FirstTimeHITMode", 0);

			Total_level = 1;

			PlayerPrefs.SetString ("Bat0", "true");
			PlayerPrefs.SetString ("Bat1", "false");
			PlayerPrefs.SetString ("Bat2", "false");

			PlayerPrefs.SetInt ("WTotal_PowerUp", 0);
			PlayerPrefs.SetInt ("Total_PowerUp", 0);
		}

		// Loads the saved tournament progress into fields. Keys that were never saved come back as
		// 0.
		getGroupTableData ();
		TournamentplayerTeamIndex=PlayerPrefs.GetInt("TournamentplayerTeamIndex");
		playerTournamentRoundIndex=PlayerPrefs.GetInt("playerTournamentRoundIndex");
		// A stored 0, or a missing key, places the player in group A.
		isPlayerInGroupA= PlayerPrefs.GetInt("isPlayerInGroupA")==0? true:false;
		playerTournamentWinCount=PlayerPrefs.GetInt("playerTournamentWinCount");
		TotalCoinsEarned=PlayerPrefs.GetInt("TotalCoinsEarned");
		battingScreenCount = 1;
		bowlingScreenCount = 6;

		if (!PlayerPrefs.HasKey ("controlCount"))
			PlayerPrefs.SetInt ("controlCount", 1);

		// cameraCount is stored 1-based and clamped to at least 1. Stored 1 gives field 0 and
		// front view; stored 2 gives 1, so isBackview is true.
		if(PlayerPrefs.GetInt ("cameraCount") <= 0)
		   PlayerPrefs.SetInt ("cameraCount", 1);

		cameraCount = PlayerPrefs.GetInt ("cameraCount") - 1;
		isBackview = cameraCount == 0 ? false : true;
		controlCount = PlayerPrefs.GetInt ("controlCount");
		// soundON and commentaryON use 0 for on. A missing key therefore gives a count of 1, and
		// any other value gives 0.
		soundCount = PlayerPrefs.GetInt ("soundON") == 0 ? 1 : 0;
		commentraryCount = PlayerPrefs.GetInt ("commentaryON") == 0 ? 1 : 0;
		// The coin balance is kept under the Initial_coin key, so it is both the starting amount
		// and the running total.
		Total_Coins = PlayerPrefs.GetInt ("Initial_coin");
		Total_PowerUp = PlayerPrefs.GetInt ("Total_PowerUp");
		Total_Runs = PlayerPrefs.GetInt ("Total_Runs");

		Match_Runs = PlayerPrefs.GetInt ("Match_Runs");
		Bat0 = PlayerPrefs.GetString ("Bat0");
		Bat1 = PlayerPrefs.GetString ("Bat1");
		Bat2 = PlayerPrefs.GetString ("Bat2");
	
		Weekly_Total_PowerUp = PlayerPrefs.GetInt ("WTotal_PowerUp");
		Weekly_Tournament_TotalRuns = PlayerPrefs.GetInt("Weekly_Tournament_TotalRuns");
		// Writes back the value it just read, so the key exists afterwards, holding 0 if it was
		// missing.
		QuickChallengeIconsDetail_2 = PlayerPrefs.GetInt ( QuickChallengeIconsDetail_Prefs [1] );
		// To store temporary level data
		PlayerPrefs.SetInt (QuickChallengeIconsDetail_Prefs[1], QuickChallengeIconsDetail_2 );
    
	}
	#endregion
}
