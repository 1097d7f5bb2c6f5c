/*
 * Shows the popups that ask whether to resume a saved match or discard it, for quick match,
 * hit-and-score, tournament, weekly and IPL play, plus a logout confirmation. Saved state lives in
 * PlayerPrefs under key names built from a mode prefix (DataPrefix, "W" or "IPL") joined to a base
 * name. Each popup method is immediate-mode GUI: it is called on every GUI pass, draws its
 * background and labels, and runs a button's branch only on the pass where that button reports a
 * press. Choosing YES on a resume popup restores the match through GetData, W_GetData or
 * IPL_GetData. Choosing NO either discards the match, which banks the current match runs into the
 * saved totals, or moves to a second sure-quit popup. GetFBData splits a numeric score string from
 * the Facebook login into runs and coins.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

using LitJson;



public partial class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Plain pass-through to the static _currentPopUp field with no checks, so every instance reads
	/// and writes the same value.
	/// </summary>
	public static POP_TYPE currentPopUp {
		get {
			return _currentPopUp;
		}
		set {
			_currentPopUp = value;
		}
	}
	
	/// <summary>
	/// Restores a saved IPL match. It clears the other mode flags so only IPL is active, rebuilds
	/// both teams with GetTeamInfo from the saved team indices, and overwrites each player's stats
	/// from that player's saved string. Only after all fields are set does it switch to INGAME and
	/// load the "InGame" level.
	/// </summary>
	public void IPL_GetData(){
		Debug.Log("IPL _GetData>>>");
		ResetBannerFlags();
		string PP = string.Empty;
		PP = "IPL";

		IPL_Total_PowerUp = PlayerPrefs.GetInt("IPLTotal_PowerUp");
		// This flag is set back to 0 by IPL_Sure_Quit_Popup and LogOutPopUp when the IPL match is
		// given up.
		PlayerPrefs.SetInt("IPLisPlaying_IPLSET",1);
		
		isPlayingIPL = true;
		isPlayingWeekly_Tournament = false;
		PlayerPrefs.SetInt("isPlayingWeekly_Tournament",isPlayingWeekly_Tournament?1:0);
		
		
		isFunMode = false;
		isPlayingTournament = false;
		
		IPL_TotalRuns = PlayerPrefs.GetInt("IPL_TotalRuns");
		
		// The loops below run over the Count of the lists GetTeamInfo returns, so each index i
		// needs a matching "IPLplayer"+i string.
		PlayerTeam = GetTeamInfo(PlayerPrefs.GetInt(PP+"playerTeamIndexSET"));
		
		OpponentTeam = GetTeamInfo(PlayerPrefs.GetInt(PP+"opponentTeamIndexSET"));
		BatsManIndex = PlayerPrefs.GetInt(PP+"BatsmanIndexSET");
		
		RunnerIndex = PlayerPrefs.GetInt(PP+"RunnerIndexSET");
		BowlerIndex = PlayerPrefs.GetInt(PP+"BowlerIndexSET");
		
		
		// Each record is one '-'-separated string read by fixed position: 2 runs, 5 fours, 6
		// sixes, 7 balls, 8 and 9 booleans, 10 name, 11 out status, 15 bowler type, then 17 to 25
		// bowling figures. Positions 0, 1, 3, 4, 12 to 14, 16, 19 and 23 are never read. A missing
		// key gives an empty string, so Split returns one element and PlayerArr[10] throws
		// IndexOutOfRangeException. A non-numeric field makes int.Parse throw FormatException.
		for(int i=0 ; i < PlayerTeam.Count ; i++){ 
			string PlayerData = PlayerPrefs.GetString(PP+"player"+i);
			string[] PlayerArr = PlayerData.Split('-');
			PlayerTeam[i].Name = PlayerArr[10];
			
			PlayerTeam[i].BatsmanRuns = int.Parse(PlayerArr[2]);
			PlayerTeam[i].Fours = int.Parse(PlayerArr[5]);
			PlayerTeam[i].Sixes = int.Parse(PlayerArr[6]);
			PlayerTeam[i].BallsPlayed = int.Parse(PlayerArr[7]);
			PlayerTeam[i].isOut = bool.Parse(PlayerArr[8]);
			PlayerTeam[i].isAvailable = bool.Parse(PlayerArr[9]);
			PlayerTeam[i].outStatus = PlayerArr[11];
			
			BOWLER_TYPE tempBowlerType = BOWLER_TYPE.NONE;
			
			// Any text that matches no case leaves the type as NONE, the same result as an
			// explicit "NONE", so this step never throws.
			switch(PlayerArr[15]){
				case "FAST_BOWLER" : tempBowlerType = BOWLER_TYPE.FAST_BOWLER;
				break;
				case "MEDIUM_FAST_BOWLER" : tempBowlerType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
				break;
				case "SPIN_BOWLER" : tempBowlerType = BOWLER_TYPE.SPIN_BOWLER;
				break;
				case "NONE" : tempBowlerType = BOWLER_TYPE.NONE;
				break;
			}
			
			PlayerTeam[i].BowlerBowlingType = tempBowlerType;
			PlayerTeam[i].Wickets = int.Parse(PlayerArr[17]);
			PlayerTeam[i].Maidens = int.Parse(PlayerArr[18]);
			
			PlayerTeam[i].BowlerRuns = int.Parse(PlayerArr[20]);
			PlayerTeam[i].goodBallsThrown = int.Parse(PlayerArr[21]);
			PlayerTeam[i].Overs = int.Parse(PlayerArr[22]);
			PlayerTeam[i].OverCount = int.Parse(PlayerArr[24]);
			PlayerTeam[i].isBowlerAvailable = bool.Parse(PlayerArr[25]);
		}
		
		// Opponent records use the same field layout under "IPLopponent"+j.
		for (int j = 0; j < OpponentTeam.Count ; j++){ 
			string PlayerData = PlayerPrefs.GetString(PP+"opponent"+j); 
			string[] PlayerArr = PlayerData.Split('-');  
			
			OpponentTeam[j].BatsmanRuns = int.Parse(PlayerArr[2]);
			OpponentTeam[j].Fours = int.Parse(PlayerArr[5]);
			OpponentTeam[j].Sixes = int.Parse(PlayerArr[6]);
			OpponentTeam[j].BallsPlayed = int.Parse(PlayerArr[7]);
			OpponentTeam[j].isOut = bool.Parse(PlayerArr[8]);
			OpponentTeam[j].isAvailable = bool.Parse(PlayerArr[9]);
			OpponentTeam[j].Name = PlayerArr[10];
			OpponentTeam[j].outStatus = PlayerArr[11];
			
			BOWLER_TYPE tempBowlerType = BOWLER_TYPE.NONE;
			
			switch(PlayerArr[15]){
				case "FAST_BOWLER" : tempBowlerType = BOWLER_TYPE.FAST_BOWLER;
				break;
				case "MEDIUM_FAST_BOWLER" : tempBowlerType = BOWLER_TYPE.MEDIUM_FAST_BOWLER;
				break;
				case "SPIN_BOWLER" : tempBowlerType = BOWLER_TYPE.SPIN_BOWLER;
				break;
				case "NONE" : tempBowlerType = BOWLER_TYPE.NONE;
				break;
			}
			
			OpponentTeam[j].BowlerBowlingType = tempBowlerType;
			OpponentTeam[j].Wickets = int.Parse(PlayerArr[17]);
			OpponentTeam[j].Maidens = int.Parse(PlayerArr[18]);
			
			OpponentTeam[j].BowlerRuns = int.Parse(PlayerArr[20]);
			OpponentTeam[j].goodBallsThrown = int.Parse(PlayerArr[21]);
			OpponentTeam[j].Overs = int.Parse(PlayerArr[22]);
			OpponentTeam[j].OverCount = int.Parse(PlayerArr[24]);
			OpponentTeam[j].isBowlerAvailable = bool.Parse(PlayerArr[25]);
		}
		
		IngameFlag = true;
		GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
		AdmobAdapter.Instance.DestroyMainMenu();
		LoadLevel("InGame");
	}
	
	/// <summary>
	/// Resume prompt for whichever mode DataPrefix names. "H" shows "HIT AND SCORE", "T" shows
	/// "Tournament", and any other value, including an empty one, shows "Quick Match". Both buttons
	/// hide the loading overlays once a choice is made.
	/// </summary>
	public void GameDataSave_Popup(){
		gui.isBackKeyPressed = false;
		
		GUI.enabled = true;
		// Both textures cover the full 960x640 layout, and the second is drawn over the first.
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f, IMAGE_TYPE.TEX_QUIT_GAME_BG);
		IngameFlag = true;
		 
		if(DataPrefix.Equals("H")){
			lastPlayedString = "HIT AND SCORE";
		}else if(DataPrefix.Equals("T")){
			lastPlayedString = "Tournament";
		}else{
			lastPlayedString = "Quick Match";
		}
		
		
		// For DataPrefix "T", the label ends with "previous Tournament played?".
		gui.Label(285,140,390,280,"Do You Want to Continue with \n\n\n previous "+lastPlayedString+" played?",24,Color.white,TextAnchor.MiddleCenter);
		
		// YES
		if(gui.Button(420,345,152,68,IMAGE_TYPE.BTN_YES_NORMAL,IMAGE_TYPE.BTN_YES_NORMAL, false, null, string.Empty)){ 
			AdmobAdapter.Instance.DestroyMainMenu();
			GetData();
			// This clears the prefixed flag, for example "TisShowGameSaveDataPopup" when
			// DataPrefix is "T".
			PlayerPrefs.SetInt(DataPrefix+"isShowGameSaveDataPopup",0);
			
			if(IGameLoading._loadingmanager != null)
	    	IGameLoading._loadingmanager.SetLoaderForIPL(false);
			
			if(IGameLoading._loadingmanager != null)
	    	IGameLoading._loadingmanager.SetLoader(false);
		}
		// No
		if(gui.Button(420,415,152,68,IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false, null, string.Empty)){
			// NO shows an interstitial and then discards the saved match through ResetMatchData.
			AdmobAdapter.Instance.ShowInterstitialHitAndScoreRestart();
			
			  
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			ResetMatchData();
			
			if(IGameLoading._loadingmanager != null)
	    	IGameLoading._loadingmanager.SetLoaderForIPL(false);
			
			if(IGameLoading._loadingmanager != null)
	    	IGameLoading._loadingmanager.SetLoader(false);
			
		}
		
	}
	
	/// <summary>
	/// Discards the saved match for DataPrefix. Coins return to the stored "Initial_coin", and the
	/// unbanked match runs are added to Total_Runs first. After that the level, rewards and match
	/// prefs are reset, and then the mode-specific cleanup runs.
	/// </summary>
	public void ResetMatchData(){
		gui.isBackKeyPressed = false;
		gui.backKeycount = 0;
		Total_Coins = PlayerPrefs.GetInt("Initial_coin");
		// A missing CoinsAdded key also reads as 0, so in that case the runs are banked.
		if(PlayerPrefs.GetInt(DataPrefix+"CoinsAdded") == 0){
			GetTotal_Runs_InGame();
		}
		SetGameLevel();
		GetRewardCoinsInfo();
		ResetNormalMatchPrefs();
		PlayerPrefs.SetInt(DataPrefix+"isShowGameSaveDataPopup",0);
		// Tournament cleanup also resets the team-select screen flag and the chosen team index to
		// 0.
		if(DataPrefix.Equals("T")){
			PlayerPrefs.SetInt("isPlayingTournamentSET",0);
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",0);
			TournamentplayerTeamIndex = 0;
		}
		if(DataPrefix.Equals("H")){
			if(PlayerPrefs.GetInt("isFunModeSET") == 1){
				PlayerPrefs.SetInt("FunModeCurrentMatchRunsSET",0);
				PlayerPrefs.SetInt("no_FunBallsPlayedSET",0);
			}
		}
		// For "H", LoadSelectedPlayMode runs while "isFunModeSET" still holds its old value,
		// because that key is cleared only afterwards.
		LoadSelectedPlayMode();
		
		if(DataPrefix.Equals("H"))
			PlayerPrefs.SetInt("isFunModeSET",0);
		
		PlayerPrefs.SetInt("QuickMatchSelected",0);
		PlayerPrefs.SetInt("TournamentSelected",0);
	}
	
	/// <summary>
	/// Confirms starting a new match. Unlike ResetMatchData, this writes the unprefixed key
	/// "isFunModeSET" whatever DataPrefix is.
	/// </summary>
	public void Sure_Quit_Popup(){
		gui.isBackKeyPressed = false;
		GUI.enabled = true;
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f, IMAGE_TYPE.TEX_QUIT_GAME_BG);
		
		gui.Label(282,155,400,245,"You will lose all your previous data ?\n\n Do You Want To Start a \n New Match ?",24,Color.white,TextAnchor.MiddleCenter);
		// YES
		if(gui.Button(420,345,152,68,IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL, false, null, string.Empty)){ 
			// This branch follows the same sequence as ResetMatchData. It clears the fun-mode
			// counters and "isPlayingTournamentSET" without checking DataPrefix. It does not touch
			// "ShowTournamentTeamSelectScreen" or TournamentplayerTeamIndex.
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			Total_Coins = PlayerPrefs.GetInt("Initial_coin");
			if(PlayerPrefs.GetInt(DataPrefix+"CoinsAdded") == 0){
				GetTotal_Runs_InGame();	
			}
			SetGameLevel();
			GetRewardCoinsInfo();
			ResetNormalMatchPrefs();
			if(PlayerPrefs.GetInt("isFunModeSET") == 1){
				PlayerPrefs.SetInt("FunModeCurrentMatchRunsSET",0);
				PlayerPrefs.SetInt("no_FunBallsPlayedSET",0);
			}
			
			PlayerPrefs.SetInt(DataPrefix+"isShowGameSaveDataPopup",0);
			PlayerPrefs.SetInt("isPlayingTournamentSET",0);
			PlayerPrefs.SetInt("isFunModeSET",0);
			
			LoadSelectedPlayMode();
			
			PlayerPrefs.SetInt("QuickMatchSelected",0);
			PlayerPrefs.SetInt("TournamentSelected",0);
			
		}
		// No
		if(gui.Button(420,415,152,68,IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false, null, string.Empty)){
			
			// The flag written here is the unprefixed "isShowGameSaveDataPopup", not DataPrefix
			// plus that name.
			GetData();
			PlayerPrefs.SetInt("isShowGameSaveDataPopup",0);
		}
		
	}
	
	/// <summary>
	/// Weekly resume prompt. On YES it empties DataPrefix before W_GetData, so later
	/// DataPrefix-based keys resolve to their bare names. On NO it keeps the data and switches to
	/// the WEEKLY_SURE_QUIT_POPUP state.
	/// </summary>
	public void W_GameDataSave_Popup(){
		gui.isBackKeyPressed = false;
		GUI.enabled = true;
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f, IMAGE_TYPE.TEX_QUIT_GAME_BG);
		
		gui.Label(285,140,390,280,"Do You Want To Continue \n with previous WEEKLY Game?",24,Color.white,TextAnchor.MiddleCenter);
		// YES
		if(gui.Button(420,345,152,68,IMAGE_TYPE.BTN_YES_NORMAL,IMAGE_TYPE.BTN_YES_NORMAL, false, null, string.Empty)){ 
			DataPrefix="";
			W_GetData();
			PlayerPrefs.SetInt("WisShowGameSaveDataPopup",0);
		}
		// No
		if(gui.Button(420,415,152,68,IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false, null, string.Empty)){
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			GameStates.SetCurrent_State_TO(GAME_STATE.WEEKLY_SURE_QUIT_POPUP);
		}
		
	}
	
	
	public void IPL_GameDataSave_Popup(){
		gui.isBackKeyPressed = false;
		
		// Here the loading overlays are hidden on every pass that draws the popup, not only when a
		// button is pressed.
		if(IGameLoading._loadingmanager != null)
	    IGameLoading._loadingmanager.SetLoaderForIPL(false);
		
		if(IGameLoading._loadingmanager != null)
	    IGameLoading._loadingmanager.SetLoader(false);
		
		GUI.enabled = true;
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f, IMAGE_TYPE.TEX_QUIT_GAME_BG);
		
		gui.Label(285,140,390,280,"Do You Want To Continue \n with previous IPL  Game?",24,Color.white,TextAnchor.MiddleCenter);
		// YES
		if(gui.Button(420,345,152,68,IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL, false, null, string.Empty)){ 
			
			IPL_GetData();
			
			PlayerPrefs.SetInt("IPLisShowGameSaveDataPopup",0);
		}
		// No
		if(gui.Button(420,415,152,68,IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false, null, string.Empty)){
			
			// NO returns to MAIN_MENU and leaves "IPLisShowGameSaveDataPopup" and the saved IPL
			// data as they were.
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
		
	}
	
	/// <summary>
	/// Second confirmation for dropping a weekly match. YES banks the runs, resets the weekly
	/// prefs, clears both weekly flags and loads the weekly tournament. NO resumes through
	/// W_GetData.
	/// </summary>
	public void Weekly_Sure_Quit_Popup(){
		gui.isBackKeyPressed = false;
		GUI.enabled = true;
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f, IMAGE_TYPE.TEX_QUIT_GAME_BG);
		
		gui.Label(285,100,390,280,"You will lose all your previous data",24,Color.white,TextAnchor.MiddleCenter);
		
		
		gui.Label(285,160,390,280,"Do You Want To Start a \n\n New Match ?",24,Color.white,TextAnchor.MiddleCenter);
		// YES
		if(gui.Button(329,359,152,68,IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL, false, null, string.Empty)){ 
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			GetBatIcon();
			
			// With a stored total of 500 and "WCurrentMatchRunsSET" of 40, 540 is saved and the
			// match runs are zeroed. The CoinsAdded key uses whatever DataPrefix holds at that
			// moment.
			if(PlayerPrefs.GetInt(DataPrefix+"CoinsAdded") == 0){
				CurrentMatchRuns = PlayerPrefs.GetInt("WCurrentMatchRunsSET");
				Weekly_Tournament_TotalRuns = PlayerPrefs.GetInt("Weekly_Tournament_TotalRuns") + CurrentMatchRuns;
				PlayerPrefs.SetInt("Weekly_Tournament_TotalRuns",Weekly_Tournament_TotalRuns);
				PlayerPrefs.SetInt("WCurrentMatchRunsSET",0);
			}
			
			ResetWeeklyMatchPrefs();
			
			PlayerPrefs.SetInt("WisShowGameSaveDataPopup",0);
			PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET",0);
			
			LoadWeeklyTournament();
			
		}
		// No
		if(gui.Button(486,359,152,68,IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false, null, string.Empty)){
			
			W_GetData();
			PlayerPrefs.SetInt("WisShowGameSaveDataPopup",0);
		}
	}
	
	
	/// <summary>
	/// Second confirmation for dropping an IPL match. YES banks the runs with no CoinsAdded check,
	/// marks the current T20 as played, posts the IPL data, resets the prefs, sets ResetIpl, clears
	/// both IPL flags and loads the IPL tournament.
	/// </summary>
	public void IPL_Sure_Quit_Popup(){
		gui.isBackKeyPressed = false;
		GUI.enabled = true;
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f, IMAGE_TYPE.TEX_QUIT_GAME_BG);
		gui.Label(285,100,390,280,"You will lose all your previous data",24,Color.white,TextAnchor.MiddleCenter);
		gui.Label(285,160,390,280,"Do You Want To Start a \n\n New Match ?",24,Color.white,TextAnchor.MiddleCenter);
		// YES
		if(gui.Button(329,359,152,68,IMAGE_TYPE.BTN_YES_NORMAL,IMAGE_TYPE.BTN_YES_NORMAL, false, null, string.Empty)){ 
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			GetBatIcon();
			// For example, a stored "IPL_TotalRuns" of 1200 plus 35 current runs saves 1235.
			CurrentMatchRuns = PlayerPrefs.GetInt("IPLCurrentMatchRunsSET");
			IPL_TotalRuns = PlayerPrefs.GetInt("IPL_TotalRuns") + CurrentMatchRuns;
			PlayerPrefs.SetInt("IPL_TotalRuns",IPL_TotalRuns);
			PlayerPrefs.SetString("isPlayedCurrentT20","yes");
			PostIPLDataToServer();
			ResetWeeklyMatchPrefs();
			ResetIpl=true;
			PlayerPrefs.SetInt("IPLisShowGameSaveDataPopup",0);
			PlayerPrefs.SetInt("IPLisPlaying_IPLSET",0);
			
			LoadIPL_Tournament();
			
		}
		// No
		if(gui.Button(486,359,152,68,IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false, null, string.Empty)){
			IPL_GetData();
			PlayerPrefs.SetInt("IPLisShowGameSaveDataPopup",0);
		}
	}
	
	
	/// <summary>
	/// Logout confirmation. YES banks the IPL runs the same way as IPL_Sure_Quit_Popup but does not
	/// post them to the server. It then clears the IPL flags and the Facebook login prefs, marks
	/// the player as a first-time user, and returns to MAIN_MENU.
	/// </summary>
	private void LogOutPopUp(){
		gui.isBackKeyPressed = false;
		GUI.enabled = true;
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f, IMAGE_TYPE.TEX_FACEBOOK_BG);
		gui.DrawTexture(0.0f,0.0f,960.0f,640.0f, IMAGE_TYPE.TEX_QUIT_GAME_BG);
		gui.Label(285,100,390,280,"You will not allow to play IPL match for today ?",24,Color.white,TextAnchor.MiddleCenter);
		gui.Label(285,160,390,280,"Do You Want To LogOut ?",24,Color.white,TextAnchor.MiddleCenter);
		// YES
		if(gui.Button(329,359,152,68,IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL, false, null, string.Empty)){ 
			gui.isBackKeyPressed = false;
			gui.backKeycount = 0;
			GetBatIcon();
			CurrentMatchRuns = PlayerPrefs.GetInt("IPLCurrentMatchRunsSET");
			IPL_TotalRuns = PlayerPrefs.GetInt("IPL_TotalRuns") + CurrentMatchRuns;
			PlayerPrefs.SetInt("IPL_TotalRuns",IPL_TotalRuns);
			
			//Logout
			
			isPlayingIPL=false;
				
			PlayerPrefs.SetInt("IPLisShowGameSaveDataPopup",0);
			PlayerPrefs.SetInt("IPLisPlaying_IPLSET",0);
			
			PlayerPrefs.SetInt("isLoginAsFacebookUser",0);		
			PlayerPrefs.SetString("NewFacebookUser","yes");
			
			PlayerPrefs.SetString("isSucessfulLogin","no");
			PlayerPrefs.SetString("ServerLoginCredit","no");		
			PlayerPrefs.SetString("CheckFirstTimeForUser","no");		
			
			// The previous Facebook ID is stored as the string "0", not deleted.
			PlayerPrefs.SetString("PrevLoginFbID","0");		
			
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			issavedata=false;
			PlayerPrefs.SetString("firstTimeUser","yes");
			IngameFlag=false;
			ResetWeeklyMatchPrefs();
			isTryToConnectServer=false;
			GetRewardCoinsInfo();
			
		}
		// No
		if(gui.Button(486,359,152,68,IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false, null, string.Empty)){
			// NO leaves the IPL data as it is and clears only the popup flag.
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			PlayerPrefs.SetInt("IPLisShowGameSaveDataPopup",0);
		}
	}
	
	/// <summary>
	/// Unity calls this when the component is disabled, and the body does nothing.
	/// </summary>
	public void OnDisable(){
		
	}
	
	
	/// <summary>
	/// Adds the current match's runs to Total_Runs and then saves Total_Runs. Fun-mode
	/// hit-and-score uses "FunModeCurrentMatchRunsSET". Otherwise batting-only adds the prefixed
	/// match runs, bowling-only adds nothing, and batting-and-bowling adds them only while the
	/// player is batting. Each call adds again, and the callers shown call it only while DataPrefix
	/// plus "CoinsAdded" is 0.
	/// </summary>
	public void GetTotal_Runs_InGame(){
		if(DataPrefix.Equals("H") && PlayerPrefs.GetInt("isFunModeSET") == 1){
			Total_Runs += PlayerPrefs.GetInt("FunModeCurrentMatchRunsSET");
		}else{
			string PP = string.Empty;
			PP = DataPrefix;
			// Any non-zero stored value counts as true. If none of the three flags is set, nothing
			// is added.
			isBowlingOnly = PlayerPrefs.GetInt(PP+"isBowlingOnlySET") == 0 ? false : true;
			
			isBattingOnly = PlayerPrefs.GetInt(PP+"isBattingOnlySET") == 0 ? false : true;
			
			isBattingBowling = PlayerPrefs.GetInt(PP+"isBattingBowlingSET") == 0 ? false : true;
			
			
			if(isBattingOnly){
				Total_Runs += PlayerPrefs.GetInt(PP+"CurrentMatchRunsSET");
			}else{
				if(isBowlingOnly){}
				else{
					if(isBattingBowling){ 
						isPlayerBatting = PlayerPrefs.GetInt(PP+"isPlayerBattingSET") == 0 ? false : true;
						// Copies the loaded batting flag into DataPrefix plus "isPlayerBatting", a
						// key without the SET suffix.
						PlayerPrefs.SetInt(DataPrefix+"isPlayerBatting",isPlayerBatting?1:0);
						if(isPlayerBatting){
							Total_Runs += PlayerPrefs.GetInt(PP+"CurrentMatchRunsSET");
						}
					}
				}
			}
		}
		
		
		// Runs on every path, including those that add nothing.
		PlayerPrefs.SetInt("Total_Runs",Total_Runs);
	}

	/// <summary>
	/// Sets both indexes to 0 and stores the first entry of the tournament or quick-match bet
	/// table, chosen by isPlayingTournament at call time, under DataPrefix plus "BetValue".
	/// </summary>
	public void ResetBets(){
		BetIndex = 0;
		OverIndex = 0;
		
		if(isPlayingTournament){
			PlayerPrefs.SetInt(DataPrefix+"BetValue",bet_Tournament[BetIndex]);
		}else{
			PlayerPrefs.SetInt(DataPrefix+"BetValue",bet_QuickMatch[BetIndex]);
		}
	}
	/// <summary>
	/// Does anything only for a Facebook user. The string "0" marks a new user, who gets 2000 coins
	/// and 0 runs. Otherwise, for lengths 8 to 10 the last six digits are coins and the digits
	/// before them are runs. "0123001500" gives runs 123 and coins 1500. For any other length the
	/// whole string is taken as runs and coins keep "1000".
	/// </summary>
	public void GetFBData(string score1){
	     
	    if(SharedInstance.isLoginAsFacebookUser){
			int x = 0;
			
			Total_Coins = 2000;
			
			Total_Runs =0 ;
			string TotalRuns_Str = "0";
			string Coins_Str = "1000"; 
			
			
			if(score1 == "0"){
				Total_Coins =2000;
				PlayerPrefs.SetInt("Initial_coin",Total_Coins);
				Total_Runs =0 ;
				PlayerPrefs.SetInt("Total_Runs",Total_Runs);
				SharedInstance.SetGameLevel();
				
				PlayerPrefs.SetString("NewFacebookUser","no");
				return;
			}else{
				// These provisional values, 2000 coins and 0 runs, are saved before parsing and
				// are overwritten by the block below.
				PlayerPrefs.SetInt("Initial_coin",Total_Coins);
				PlayerPrefs.SetInt("Total_Runs",Total_Runs);
			}
			
			// The length checks keep every Substring within range, so this block throws only when
			// score1 is null. In that case both blocks give 1000 coins and 0 runs.
			try{
				
				if(score1.Length == 10 ){
				   TotalRuns_Str = score1.Substring(0,4);
				}else if(score1.Length == 9){
					TotalRuns_Str = score1.Substring(0,3);
				}else if(score1.Length == 8){
					TotalRuns_Str = score1.Substring(0,2);
				}else {
					TotalRuns_Str = score1.ToString();
				}
				
				if(score1.Length == 10 ){
				    Coins_Str = score1.Substring(4,6);
				}else if(score1.Length == 9){
					Coins_Str = score1.Substring(3,6);  
				}else if(score1.Length == 8){
					Coins_Str = score1.Substring(2,6);  
				}
			
			}catch{
				Total_Coins = int.TryParse(Coins_Str ,out x)?x:0;
			
				PlayerPrefs.SetInt("Initial_coin",Total_Coins);
				Total_Runs = int.TryParse(TotalRuns_Str ,out x)?x:0;
				PlayerPrefs.SetInt("Total_Runs",Total_Runs);
				SharedInstance.SetGameLevel();
			}
			     
			try{
				
				// A coin string that fails to parse falls back to 2000 here, while runs fall back
				// to 0.
				Total_Coins = int.TryParse(Coins_Str ,out x)?x:2000;
			
				PlayerPrefs.SetInt("Initial_coin",Total_Coins);
				Total_Runs = int.TryParse(TotalRuns_Str ,out x)?x:0;
				PlayerPrefs.SetInt("Total_Runs",Total_Runs);
				SharedInstance.SetGameLevel();
				
			}catch{
				// If this block throws, coins become 2000, runs 0, and the game returns to the
				// main menu.
				PlayerPrefs.SetInt("Initial_coin",Total_Coins);
				
 				Total_Coins	=	2000;
				Total_Runs 	= 	0;
			

				PlayerPrefs.SetInt("Initial_coin",Total_Coins);
				PlayerPrefs.SetString("NewFacebookUser","no"); 
				SharedInstance.SetGameLevel();
				SharedInstance.SetToMainmenu();
			}
		}
	}
	
	/// <summary>
	/// This method has an empty body, so the calls to it from ResetMatchData, Sure_Quit_Popup and
	/// LogOutPopUp have no effect.
	/// </summary>
	public void GetRewardCoinsInfo(){
	}
	
	/// <summary>
	/// Checkconnection, GetFbDataformServer and GetDataFromServerForSignUpValidity also have empty
	/// bodies and return at once.
	/// </summary>
	public void Checkconnection(){
	}
	
	public void GetFbDataformServer(){
	}
	public void GetDataFromServerForSignUpValidity(){
	}
}
