/*
 * Draws the screens and skip buttons for several in-match states and acts when a gui.Button call
 * returns true, moving play on through setCurrentInGameStateTo or GameStates.SetCurrent_State_TO.
 * The fun-mode result screen adds the innings runs to GameManager.Total_Runs and clears the
 * fun-mode counters. It then either restarts fun mode or returns to the main menu.
 * SaveIngameMatchPrefs writes the live match counters to PlayerPrefs under a key prefix, and
 * OnApplicationQuit calls it for non-guest players before flushing PlayerPrefs. LoadStadium loads
 * a stadium scene additively and makes it the active scene once loading finishes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class InGamecontroller : MonoBehaviour
{
	/// <summary>
	/// Signature for a parameterless handler of one in-game state.
	/// </summary>
	public delegate void CurrentState();
	/// <summary>
	/// Signature for listeners told of a state change, given the previous and the new state.
	/// </summary>
	public delegate void OnStateChanged(INGAME_STATES prevState_,INGAME_STATES currState_);

	private static InGamecontroller _instance = null;

	/// <summary>
	/// Fun-mode result screen. Time scale is held at 0 while it shows, and the Yes and No buttons
	/// both set it back to 1 before leaving. While facebookpostflag is set, a score panel comes
	/// first. Clearing the flag switches the next draw to the summary with the best score and
	/// Yes/No.
	/// </summary>
	public void resetFunMode ()
	{
		GameManager.SharedInstance.setTimeScale(0f);
		Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
		if (!facebookpostflag) {
			gui.DrawTexture (74, 20, 814, 525, IMAGE_TYPE.TEXT_HITPLAY_BG);
			gui.DrawTexture (144, 225, 670, 72, IMAGE_TYPE.TEX_HITPLAY_BACKSTRIP);

			// Counts of 0 or 1 read singular; for example, 1 run in 3 balls gives " 1 RUN IN 3
			// BALLS ".
			gui.Label (92, 100, 806, 50, " " + CurrentMatchRuns + (CurrentMatchRuns <= 1 ? " RUN IN " : " RUNS IN ") + no_FunBallsPlayed + (no_FunBallsPlayed <= 1 ? " BALL " : " BALLS "), 28, fumModeColor, TextAnchor.MiddleCenter);

			gui.Label (300, 40, 400, 300, "BEST SCORE", 60, GameManager.SharedInstance.myOrangeColor, TextAnchor.MiddleCenter);
			gui.Label (250, 225, 250, 80, string.Empty + no_oldMatchRuns + (no_oldMatchRuns <= 1 ? " RUN " : " RUNS "), 28, Color.white, TextAnchor.MiddleCenter);
			gui.Label (345, 225, 250, 80, "IN", 40, GameManager.SharedInstance.myOrangeColor, TextAnchor.MiddleCenter);
			gui.Label (440, 225, 250, 80, string.Empty + no_oldFunBallPlayed + (no_oldFunBallPlayed <= 1 ? " BALL " : " BALLS "), 28, Color.white, TextAnchor.MiddleCenter);

			// Coins are runs times the bat power multiplier; for example, 25 runs at multiplier 3
			// reads "Coins Earned : 25 X 3 = 75".
			gui.Label (240, 260, 500, 100, "Coins Earned : " + CurrentMatchRuns + " X " + GameManager.SharedInstance.BatPowerMultiplier + " = " + CurrentMatchRuns * GameManager.SharedInstance.BatPowerMultiplier, 26, Color.white, TextAnchor.MiddleCenter);
			gui.Label (240, 290, 500, 100, "You Can Do Much Better", 26, Color.white, TextAnchor.MiddleCenter);
			gui.Label (240, 340, 500, 100, "Try Again ?", 26, Color.white, TextAnchor.MiddleCenter);
			// Yes banks the runs into the running total and recomputes the level. It zeroes the
			// fun-mode counters both in memory and in PlayerPrefs, then re-enters SET_FUN_MODE.
			if (gui.Button (291, 405, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE)) {
				GameManager.SharedInstance.setTimeScale(1f);
				GameManager.SharedInstance.Total_Runs += CurrentMatchRuns;
				PlayerPrefs.SetInt("Total_Runs", GameManager.SharedInstance.Total_Runs);
				GameManager.SharedInstance.SetGameLevel();
				no_FunBallsPlayed = 0;
				CurrentMatchRuns = 0;
				PlayerPrefs.SetInt("FunModeCurrentMatchRunsSET", 0);
				PlayerPrefs.SetInt("no_FunBallsPlayedSET", 0);
				PlayerPrefs.SetInt(DataPrefix + "CoinsAdded", 0);

				// The out flag is kept under the data prefix for normal-group or IPL play, and
				// under the W-prefixed key otherwise. This is the same W prefix
				// SaveIngameMatchPrefs uses for weekly tournaments.
				if (PlayerPrefs.GetInt("GroupNormal") == 1 || DataPrefix.Equals("IPL")) {
					PlayerPrefs.SetInt(DataPrefix + "isBatsManOutSET", 0);
				} else {
					PlayerPrefs.SetInt("WisBatsManOutSET", 0);
				}
				setCurrentInGameStateTo(INGAME_STATES.SET_FUN_MODE);
			}
			// No logs the match end with the coins earned and the starting coins, banks the runs,
			// and clears the fun-mode and in-game flags. It then returns to the main menu.
			if (gui.Button (535, 405, 151, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE)) {
				// Same product as the "Coins Earned" label, computed before CurrentMatchRuns is
				// zeroed below.
				int _coins = CurrentMatchRuns * GameManager.SharedInstance.BatPowerMultiplier;
				int _initialCoins = PlayerPrefs.GetInt ("Initial_coin");
				AnalyticsCheck.Instance.LogEvent("MATCH_END","HIT_N_SCORE","","","","","","","","","","Source","1",_coins.ToString(),"",_initialCoins.ToString());

				GameManager.SharedInstance.setTimeScale(1f);
				GameManager.SharedInstance.Total_Runs += CurrentMatchRuns;
				PlayerPrefs.SetInt("Total_Runs", GameManager.SharedInstance.Total_Runs);
				GameManager.SharedInstance.SetGameLevel();
				PlayerPrefs.SetInt(DataPrefix + "isShowGameSaveDataPopup", 0);
				GameManager.SharedInstance.isFunMode = false;
				GameManager.SharedInstance.IngameFlag = false;
				no_FunBallsPlayed = 0;
				CurrentMatchRuns = 0;
				if (PlayerPrefs.GetInt("GroupNormal") == 1 || DataPrefix.Equals("IPL")) {
					PlayerPrefs.SetInt(DataPrefix + "isBatsManOutSET", 0);
				} else {
					PlayerPrefs.SetInt("WisBatsManOutSET", 0);
				}
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
				setCurrentInGameStateTo(INGAME_STATES.MATCH_END);
			}
		} else {
			// Full-screen score panel; it stays up until facebookpostflag is cleared.
			gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEXT_HITPLAY_BG);
			gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_FUNGAME_HIGHSCORE);
			gui.DrawTexture (265, 65, 425, 158, IMAGE_TYPE.TEX_FUNGAME_HIGHSCORE1);

			// Color takes 0 to 1 components, so the 0 to 255 values are divided by 255f.
			Color c = new Color(219 / 255f, 186 / 255f, 51 / 255f);
			gui.Label (50, 400, 806, 50, " " + CurrentMatchRuns + (CurrentMatchRuns <= 1 ? " RUN IN " : " RUNS IN ") + no_FunBallsPlayed + (no_FunBallsPlayed <= 1 ? " BALL " : " BALLS "), 32, c, TextAnchor.MiddleCenter);

			// Without a Facebook login only OK is offered. OK or No clears facebookpostflag, so
			// the next draw shows the summary.
			if (PlayerPrefs.GetInt ("isLoginAsFacebookUser") == 0) {
				if (gui.Button (390, 480, 151, 68, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE)) {
					facebookpostflag = false;
				}
			} else {
				gui.Label (334, 475, 600, 300, "Post your score on facebook? ", 24, Color.white);
				if (gui.Button (307, 480, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE)) {
				}
				if (gui.Button (490, 480, 151, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE)) {
					facebookpostflag = false;
				}
			}
		}

	}
	/// <summary>
	/// Skip button during the walk-on. It sets stopAllCoroutine, stops GameManager's coroutines,
	/// flags bowler selection, opens that screen and silences the crowd.
	/// </summary>
	public void EnteringGroundState()
	{ 
		// Drops any pending back-key press while this state is drawn.
		gui.isBackKeyPressed = false;
		if(gui.Button(73, 563, 150, 68, IMAGE_TYPE.BTN_SKIP_NORMAL, IMAGE_TYPE.BTN_SKIP_ACTIVE)){
			GameManager.SharedInstance.stopAllCoroutine=true;
			GameManager.SharedInstance.StopAllCoroutines();
            GameManager.SharedInstance.selectBowler = true;
			GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM, transform);
		}
	}

	/// <summary>
	/// Skip button while the batsman leaves. It resets him to the idle stance and stops
	/// GameManager's coroutines. Outside weekly tournament and IPL play, it also opens batsman
	/// selection.
	/// </summary>
	private void ExitGround()
	{
		if(gui.Button(73, 563, 150, 68, IMAGE_TYPE.BTN_SKIP_NORMAL, IMAGE_TYPE.BTN_SKIP_ACTIVE)){
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
			GameManager.SharedInstance.selectBatsman = true;
			GameManager.SharedInstance.stopAllCoroutine=true;
			GameManager.SharedInstance.StopAllCoroutines();
			if (!GameManager.SharedInstance.isPlayingWeekly_Tournament && !GameManager.SharedInstance.isPlayingIPL)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.BATSMAN_SELECT_SCREEN);
			}
			// Hands off to CheckGameStatus when the over changed, all overs are bowled, ten
			// wickets are down, or the target is reached once inningChange is set.
			if(GameManager.SharedInstance.OverChange || NoOfOversDone >= TotalOversToPlay  || WicketCount >=10 || ((inningChange) && CurrentMatchRuns >=TargetRuns))
			{	
				// A reached target clears MatchEnd before CheckGameStatus runs.
				if (inningChange && CurrentMatchRuns >=TargetRuns)
				{
					MatchEnd = false;
				}   
				CheckGameStatus();
			}


		}
	}
	/// <summary>
	/// Skip button during the cheer celebration. It stops this controller's and GameManager's
	/// coroutines and the cheer sound, then branches on whether the batsman is out.
	/// </summary>
	private void showCheerGirls()
	{
		if(gui.Button(73, 563,150,68, IMAGE_TYPE.BTN_SKIP_NORMAL, IMAGE_TYPE.BTN_SKIP_ACTIVE)){
			stopCoroutine = true;
			if(BatsmanScript.SharedInstance.isBatsManOut == true)
			{
				StopAllCoroutines();
				MySound.StopSound(SOUND_CLIP.CHEER_GIRLS,CheerGirls.SharedInstance.transform);
				GameManager.SharedInstance.stopAllCoroutine=true;
				GameManager.SharedInstance.StopAllCoroutines();
				// Only the exact "Bowled out" string picks the bowled state; any other status
				// takes the caught path. Both paths then move straight on to BATSMAN_EXIT_GROUND
				// in the same call.
				if (BatsmanScript.SharedInstance.BatsmanObject.outStatus == "Bowled out")
				{
					SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_BOWLED_OUT);    
				}
				else
				{
					SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_CAUGTH_OUT);   
				}
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
			}
			else
			{
				// Not out: play carries on with BOWLER_RETURN_BACK.
				StopAllCoroutines();
				MySound.StopSound(SOUND_CLIP.CHEER_GIRLS,CheerGirls.SharedInstance.transform);
				GameManager.SharedInstance.stopAllCoroutine=true;
				GameManager.SharedInstance.StopAllCoroutines();
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_RETURN_BACK);
			}	  
		}
	}
	/// <summary>
	/// Skip clears the on-screen effect and moves to BATSMAN_EXIT_GROUND; this button is drawn
	/// smaller than the other skip buttons.
	/// </summary>
	private void dissapointMent()
		{
		if(gui.Button(73, 563,116,53, IMAGE_TYPE.BTN_SKIP_NORMAL, IMAGE_TYPE.BTN_SKIP_ACTIVE)){
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
		}
	}

	private void bowlerSelectScreen()
	{
		gui.isBackKeyPressed = false;
	}
	private void batsmanSelectScreen()
	{
	}
	private void inningEnd()
	{
	}
	private void matchEnd()
	{
	}
	private void bowlingTutorial()
	{
		// helpCount selects what GameManager.help shows: 2 here for bowling, 1 for batting.
		GameManager.SharedInstance.helpCount = 2;
		GameManager.SharedInstance.help();
	}
	private void battingTutorial()
	{
		GameManager.SharedInstance.helpCount=1;
		GameManager.SharedInstance.help();
	}

	/// <summary>
	/// Pages through the tip images at TEX_TIPS1 + battingScreenCount, centred on a 960x640 layout.
	/// Back keeps the offset at 1 or more. Next leaves once the offset reaches 6, and so does
	/// Close; both restore the time scale and show the pitch.
	/// </summary>
	void PopupShowinfoFunMode()
	{
		
		// Centred on point (480, 320); for example, a 600x400 tip gives panelX 180 and panelY 120.
		float panelX = 480 - (Images.getTexture(IMAGE_TYPE.TEX_TIPS1 + GameManager.SharedInstance.battingScreenCount)).width / 2;
		float panelY = 320 - (Images.getTexture(IMAGE_TYPE.TEX_TIPS1 + GameManager.SharedInstance.battingScreenCount)).height / 2;
	    float panelWidth = (Images.getTexture(IMAGE_TYPE.TEX_TIPS1 + GameManager.SharedInstance.battingScreenCount)).width;
		float panelheight = (Images.getTexture(IMAGE_TYPE.TEX_TIPS1 + GameManager.SharedInstance.battingScreenCount)).height;
		gui.DrawTexture (panelX + 8, panelY, panelWidth, panelheight, IMAGE_TYPE.TEX_TIPS1 + GameManager.SharedInstance.battingScreenCount);
		// Back and Next sit 295 and 160 px in from the panel's right edge, and 88 px up from its
		// bottom.
		if (gui.Button(panelX + panelWidth - 295, panelY + panelheight - 88, 125, 53, IMAGE_TYPE.BTN_BACK_HELP_NORMAL, IMAGE_TYPE.BTN_BACK_HELP_ACTIVE)) {
			GameManager.SharedInstance.battingScreenCount--;
			if (GameManager.SharedInstance.battingScreenCount <= 1) {
				GameManager.SharedInstance.battingScreenCount = 1;
			}
		}
		if (gui.Button (panelX + panelWidth - 160, panelY + panelheight - 88, 125, 53, IMAGE_TYPE.BTN_NEXT_NORMAL, IMAGE_TYPE.BTN_NEXT_ACTIVE)) {
			GameManager.SharedInstance.battingScreenCount++;
			if (GameManager.SharedInstance.battingScreenCount >= 6) {
				GameManager.SharedInstance.setTimeScale (1f);
				setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
			}
		}
		// 480 + panelWidth/2 is the panel's right edge, so the 67 px close button sits flush in
		// its top-right corner.
		if (gui.Button (480 + panelWidth/2 - 67 , panelY, 67, 69, IMAGE_TYPE.BTN_CLOSE_NORMAL, IMAGE_TYPE.BTN_CLOSE_ACTIVE)) {
			GameManager.SharedInstance.setTimeScale (1f);
			setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
		}

	}
	/// <summary>
	/// Single guide page; OK restores time scale 1 and shows the pitch.
	/// </summary>
	public void funModeTutorial()
	{
		gui.DrawTexture (74, 48, 814, 558, IMAGE_TYPE.TEXT_HITPLAY_BG);
		gui.DrawTexture (160, 130, 670, 386, IMAGE_TYPE.TEX_GUIDE_10);
		if (gui.Button (399, 486, 162, 79, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE)) {
			GameManager.SharedInstance.setTimeScale (1f);
			setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
		}
	}

	/// <summary>
	/// Writes the match counters to PlayerPrefs under a prefix. The prefix is W for a weekly
	/// tournament outside the normal group, otherwise the stored DataPrefix. Most values are
	/// written twice, plain and with a SET suffix. Several SET copies are read back from the plain
	/// keys just written, so both match after this call.
	/// </summary>
	public void SaveIngameMatchPrefs()
	{
		string DataPrefix_ = string.Empty;
		// setOverDetails runs only when all these singletons and the bowler object exist;
		// otherwise saving goes on with the fields as they stand.
		if (BowlerScript.SharedInstance != null && GameManager.SharedInstance != null && BatsmanScript.SharedInstance != null && Achievement.SharedInstance != null && BowlerScript.SharedInstance.BowlerObject != null)
		{
			setOverDetails ();
		}
		// The weekly path does not write the batting flag or the over-count keys.
		if (PlayerPrefs.GetInt ("WisPlayingWeekly_TournamentSET") == 1 && PlayerPrefs.GetInt ("GroupNormal") == 0 && PlayerPrefs.GetInt ("isPlayingWeekly_Tournament") == 1) {
			DataPrefix_ = "W";
		} else {
			DataPrefix_ = PlayerPrefs.GetString ("DataPrefix");
			PlayerPrefs.SetInt (DataPrefix_ + "isPlayerBattingSET", isPlayerBatting ? 1 : 0);
			PlayerPrefs.SetInt (DataPrefix_ + "TotalOversToPlay", TotalOversToPlay);
			PlayerPrefs.SetInt (DataPrefix_ + "TotalOversToPlaySET", TotalOversToPlay);
		}
		PlayerPrefs.SetInt (DataPrefix_ + "CurrentMatchRuns", CurrentMatchRuns);
		PlayerPrefs.SetInt (DataPrefix_ + "CurrentMatchRunsSET", CurrentMatchRuns);
		PlayerPrefs.SetInt (DataPrefix_ + "TargetRuns", TargetRuns);
		PlayerPrefs.SetInt (DataPrefix_ + "TargetRunsSET", TargetRuns);
		PlayerPrefs.SetInt (DataPrefix_ + "WicketCount", WicketCount);
		PlayerPrefs.SetInt (DataPrefix_ + "WicketCountSET", WicketCount);
		PlayerPrefs.SetInt (DataPrefix_ + "TotalWicketCountSET", WicketCount);
		PlayerPrefs.SetInt (DataPrefix_ + "TotalGameExtras", TotalGameExtras);
		PlayerPrefs.SetInt (DataPrefix_ + "NoOfOversDone", NoOfOversDone);
		PlayerPrefs.SetInt (DataPrefix_ + "goodBallCnt", goodBallCnt);
		PlayerPrefs.SetInt (DataPrefix_ + "NoOfBallsThrown", NoOfBallsThrown);
		// Convert.ToInt32 stores the bool as 1 or 0.
		PlayerPrefs.SetInt (DataPrefix_ + "inningChange", Convert.ToInt32 (inningChange));

		PlayerPrefs.SetInt (DataPrefix_ + "OverExtras", OverExtras);
		PlayerPrefs.SetFloat (DataPrefix_ + "RunRate", RunRate);
		PlayerPrefs.SetInt (DataPrefix_ + "runsRequireToWin", runsRequireToWin);
		PlayerPrefs.SetInt (DataPrefix_ + "ballsRemaining", ballsRemaining);
		// Ball types are stored as one int per index plus a count key; for example, three entries
		// write indices 0, 1 and 2 and a count of 3. The key text contains the literal
		// "BallsTypeList.ToString()", so any reader must use the same text.
		for (int i = 0; i < BallsTypeList.Count; i++) {
			PlayerPrefs.SetInt (DataPrefix_ + "BallsTypeList.ToString()" + i, (int)BallsTypeList [i]);
		}
		PlayerPrefs.SetInt (DataPrefix_ + "BallsTypeList.Count", BallsTypeList.Count);

		PlayerPrefs.SetInt (DataPrefix_ + "TotalGameExtrasSET", PlayerPrefs.GetInt (DataPrefix_ + "TotalGameExtras"));
		PlayerPrefs.SetInt (DataPrefix_ + "NoOfOversDoneSET", PlayerPrefs.GetInt (DataPrefix_ + "NoOfOversDone"));
		PlayerPrefs.SetInt (DataPrefix_ + "goodBallCntSET", PlayerPrefs.GetInt (DataPrefix_ + "goodBallCnt"));
		PlayerPrefs.SetInt (DataPrefix_ + "NoOfBallsThrownSET", PlayerPrefs.GetInt (DataPrefix_ + "NoOfBallsThrown"));
		PlayerPrefs.SetInt (DataPrefix_ + "OverExtrasSET", PlayerPrefs.GetInt (DataPrefix_ + "OverExtras"));
		PlayerPrefs.SetFloat (DataPrefix_ + "RunRateSET", PlayerPrefs.GetFloat (DataPrefix_ + "RunRate"));
		PlayerPrefs.SetInt (DataPrefix_ + "runsRequireToWin", PlayerPrefs.GetInt (DataPrefix_ + "runsRequireToWin"));

		PlayerPrefs.SetInt (DataPrefix_ + "isBattingOnlySET", isBattingOnly ? 1 : 0);
		PlayerPrefs.SetInt (DataPrefix_ + "isBowlingOnlySET", isBowlingOnly ? 1 : 0);
		PlayerPrefs.SetInt (DataPrefix_ + "isBattingBowlingSET", isBattingBowling ? 1 : 0);
		// Fun-mode counters use unprefixed keys and are written only for the H prefix with the fun
		// mode and normal group flags set. resetFunMode's Yes branch zeroes two of them.
		if (DataPrefix_.Equals ("H") && PlayerPrefs.GetInt ("isFunModeSET") == 1 && PlayerPrefs.GetInt ("GroupNormal") == 1) {
			PlayerPrefs.SetInt ("FunModeCurrentMatchRunsSET", CurrentMatchRuns);
			PlayerPrefs.SetInt ("no_FunBallsPlayedSET", no_FunBallsPlayed);
			PlayerPrefs.SetInt ("no_oldFunBallPlayedSET", no_oldFunBallPlayed);
			PlayerPrefs.SetInt ("no_oldMatchRunsSET", no_oldMatchRuns);
		}
	}

	/// <summary>
	/// Guest sessions save nothing on quit; others save match and manager data, then
	/// PlayerPrefs.Save writes it all to disk.
	/// </summary>
	void OnApplicationQuit()
	{
		if (PlayerPrefs.GetInt ("isLoginAsGuest") == 0) {
			SaveIngameMatchPrefs ();
			GameManager.SharedInstance.SaveInGameData ();
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Coroutine that loads scenename_ additively, polling once per frame until done. It then makes
	/// that scene active so newly created objects are placed in it.
	/// </summary>
	IEnumerator LoadStadium(string scenename_)
	{
		bool prefab = false;
		AsyncOperation async = null;

		if (prefab) {
			Instantiate (Resources.Load ("Prefabs/Stadium/" + scenename_) as GameObject);
		} else {
			async = SceneManager.LoadSceneAsync (scenename_, LoadSceneMode.Additive);
		}
		Debug.LogError ("LoadStadium Called");
		while (!async.isDone)
		{
			Debug.LogError ("Stadium Loading");
			yield return null;
		}
		SceneManager.SetActiveScene(SceneManager.GetSceneByName(scenename_));
		yield return null;
	}

}
