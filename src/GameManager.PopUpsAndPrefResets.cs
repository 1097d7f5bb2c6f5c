/*
 * Draws and dismisses the IMGUI pop-up messages, saves progress when the app quits or is killed,
 * clears per-mode match progress held in PlayerPrefs, awards coins for challenge stars and
 * switches the game into the chosen play mode. Most keys are a mode prefix ("Q", "T", "H", "W" or
 * "IPL") joined to a shared key name, such as "TTargetRuns". The reset methods and
 * OnApplicationKill must therefore use the same prefix as the data they target. PopUpManager and
 * WelcomeScreen use GUI calls, so they run inside Unity's OnGUI pass, once per GUI event.
 */
using System;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Runs on every GUI event while a pop-up is active. It draws a full-screen backdrop and the
	/// message for _currentPopUp, then handles the OK button, which either closes the pop-up or
	/// starts a guest login.
	/// </summary>
	public void PopUpManager()
	{
		// With no pop-up, return before anything is drawn, so no OK button exists and no state
		// changes.
		if (currentPopUp == POP_TYPE.NONE)
		{

			return;
		}
		// Turns the loading indicator off while a message is on screen.
		if (IGameLoading._loadingmanager != null)
			IGameLoading._loadingmanager.SetLoader(false);
		// A lower GUI.depth draws on top of OnGUI scripts with a higher depth, so the pop-up
		// covers the rest of the interface.
		GUI.depth = -90;
		GUI.enabled = true;
		// All positions in this method are in this 960x640 space. Each message label uses the same
		// 390x280 box, centred at x 285.
		gui.DrawTexture((float)0.0, (float)0.0, (float)(960), (float)(640), IMAGE_TYPE.TEX_QUIT_GAME_BG);
		switch (_currentPopUp)
		{
			// Each message case sets isPop to true while the message is drawn. PUSHMESSAGE is the
			// only message case that leaves isPop as it is.
			case POP_TYPE.NONETWORK:
				isPop = true;
				gui.Label(285, 140, 390, 280, "Network Error occur", 24, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.NOTACESSTOFB:
				isPop = true;
				gui.Label(285, 140, 390, 280, "No Access to Facebook Server", 24, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.SERVERERROR:
				isPop = true;
				gui.Label(285, 140, 390, 280, "Server not Responding", 24, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.WRONGSYSTEMDATE:
				isPop = true;
				gui.Label(285, 140, 390, 280, "Please Check Sytem Time ", 24, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.ALREADY_EXIST_USER:
				isPop = true;
				gui.Label(285, 140, 390, 280, "User  with Same id already Exist", 24, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.PASSWORDMISMATCH:
				isPop = true;
				gui.Label(285, 140, 390, 280, "Password  didn't Match", 24, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.NONE:
				isPop = false;
				break;
			case POP_TYPE.USERNAMENULL:
				isPop = true;
				gui.Label(285, 140, 390, 280, "UserName/ID can not be blank", 24, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.PASSWORDNULL:
				isPop = true;
				gui.Label(285, 140, 390, 280, "Password can not be blank", 24, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.EMAILISINVALID:
				isPop = true;
				gui.Label(285, 140, 390, 280, "Please Enter Valid EmailId", 24, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.USERNOTAUTHENTIATION:
				// The stored login flag is set to "no" on every GUI event while this pop-up is
				// shown, not only once.
				PlayerPrefs.SetString("ServerLoginCredit", "no");
				isPop = true;
				gui.Label(285, 140, 390, 280, "Authentication Fail", 24, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.USERNAMEALREADYEXIST:
				PlayerPrefs.SetString("ServerLoginCredit", "no");
				isPop = true;
				gui.Label(285, 140, 390, 280, "UserName Already Exist", 24, Color.white, TextAnchor.MiddleCenter);
				break;
			// From here on, labels start 20 units higher and use a larger 32-point font.
			case POP_TYPE.GAMEEXIT:
				isPop = true;
				gui.Label(285, 120, 390, 280, " Do you want to Exit?", 32, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.PUSHMESSAGE:
				// Shows the text held in pushMessage rather than a fixed string.
				gui.Label(285, 120, 390, 280, pushMessage, 32, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.ALREADYPLAYEDTODAYIPL:
				isPop = true;
				gui.Label(285, 120, 390, 280, "Today your not able to Play IPL ", 32, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.ISSUEINFBCONNECTIVITY:
				isPop = true;
				gui.Label(285, 120, 390, 280, "Issue With FB Connectivity Login As Guest ", 32, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.ISSUEWITHLOGINWITHSERVER:
				isPop = true;
				gui.Label(285, 120, 390, 280, "Issue With Network Connectivity Login As Guest ", 32, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.FACEBOOKLOGIN:
				isPop = true;
				gui.Label(285, 120, 390, 280, " Login  using Facebook to Challenge/Invite friends ", 32, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.GUESTLOGIN_FACEBOOKPOPUP:
				isPop = true;
				gui.Label(285, 120, 390, 280, " Login  using Facebook/Server to proceed ", 32, Color.white, TextAnchor.MiddleCenter);
				break;
			case POP_TYPE.LIVEMATCH_MESSAGE:
				isPop = true;
				gui.Label(285, 120, 390, 280, " Coming Soon ", 32, Color.white, TextAnchor.MiddleCenter);
				break;

			// noADsAvailable is cleared while this message is displayed.
			case POP_TYPE.NOADSAVAILABLE:
				gui.Label(285, 120, 390, 280, "No Ads Available For Now ", 32, Color.white, TextAnchor.MiddleCenter);
				noADsAvailable = false;
				isPop = true;
				break;

		}
		GUI.enabled = true;
		// A push message also closes on any left click or touch-down anywhere on screen, not only
		// through the OK button.
		if (_currentPopUp == POP_TYPE.PUSHMESSAGE && Input.GetMouseButtonDown(0))
		{
			isTryToConnectServer = false;
			currentPopUp = POP_TYPE.NONE;
			if (IGameLoading._loadingmanager != null)
				IGameLoading._loadingmanager.SetLoader(false);
			isPop = false;
		}
		// The two connectivity messages get a differently placed OK button. It logs the player in
		// as a guest instead of just closing.
		if (_currentPopUp == POP_TYPE.ISSUEINFBCONNECTIVITY || _currentPopUp == POP_TYPE.ISSUEWITHLOGINWITHSERVER)
		{
			if (gui.Button(503f, 377f, 152.0f, 68.0f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false, null, string.Empty) == true)
			{
				// The loader is shown while the guest defaults are applied and hidden again at the
				// end of this block.
				if (IGameLoading._loadingmanager != null)
					IGameLoading._loadingmanager.SetLoader(true);
				// Guest login overwrites the in-memory totals and also writes them to PlayerPrefs,
				// so the same starting values are read back on the next launch.
				PlayerPrefs.SetInt("isLoginAsGuest", 1);
				isAllowWeeklyTornament = false;
				IngameFlag = false;
				Total_PowerUp = 0;
				Total_Coins = 989898989;
				Total_Runs = 0;
				Total_level = 1;
				Weekly_Total_PowerUp = 0;
				PlayerPrefs.SetInt("Initial_coin", 989898989);
				PlayerPrefs.SetInt("Total_PowerUp", 0);
				PlayerPrefs.SetInt("Total_Runs", 0);
				PlayerPrefs.SetInt("WTotal_PowerUp", 0);

				// The state moves to the main menu before the pop-up is cleared, so the next frame
				// opens on the menu with no message.
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
				PushWeekly_TournamentMessage();
				isTryToConnectServer = false;
				currentPopUp = POP_TYPE.NONE;
				if (IGameLoading._loadingmanager != null)
					IGameLoading._loadingmanager.SetLoader(false);
				isPop = false;
			}
		}
		else if (gui.Button(407.6f, 359f, 152.0f, 68.0f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false, null, string.Empty) == true)
		{

			// Every other pop-up, PUSHMESSAGE included, closes through this OK button at (407.6,
			// 359). It clears the pop-up type, the server-connect flag, the loader and isPop
			// together.
			isTryToConnectServer = false;
			currentPopUp = POP_TYPE.NONE;
			if (IGameLoading._loadingmanager != null)
				IGameLoading._loadingmanager.SetLoader(false);
			isPop = false;
		}
	}

	public void PushWeekly_TournamentMessage()
	{
	}

	/// <summary>
	/// Unity calls this on quit. The level and group table are stored first, then PlayerPrefs.Save
	/// writes all pending keys to disk.
	/// </summary>
	void OnApplicationQuit()
	{
		SetGameLevel();
		saveGroupTable();
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Saves the level and group table, then records which mode was active. The "save data" pop-up
	/// flag is set under that mode's prefix, so the matching mode can offer to resume.
	/// </summary>
	void OnApplicationKill()
	{
		SetGameLevel();
		saveGroupTable();
		PlayerPrefs.Save();

		// Order matters: weekly tournament is checked before IPL, then tournament, then fun mode,
		// and anything else counts as quick match ("Q"). GroupNormal is 0 for weekly and IPL, and
		// 1 for the rest.
		if (SharedInstance.isPlayingWeekly_Tournament)
		{
			PlayerPrefs.SetInt("WisShowGameSaveDataPopup", 1);
			PlayerPrefs.SetInt("GroupNormal", 0);
		}
		else if (SharedInstance.isPlayingIPL)
		{
			PlayerPrefs.SetInt("IPLisShowGameSaveDataPopup", 1);
			PlayerPrefs.SetInt("GroupNormal", 0);
		}
		else if (SharedInstance.isPlayingTournament)
		{
			PlayerPrefs.SetInt("TisShowGameSaveDataPopup", 1);
			PlayerPrefs.SetInt("isPlayingTournamentSET", 1);
			PlayerPrefs.SetInt("GroupNormal", 1);
		}
		else if (SharedInstance.isFunMode)
		{
			PlayerPrefs.SetInt("HisShowGameSaveDataPopup", 1);
			PlayerPrefs.SetInt("isFunModeSET", 1);
			PlayerPrefs.SetInt("GroupNormal", 1);
		}
		else
		{
			PlayerPrefs.SetInt("QisShowGameSaveDataPopup", 1);
			PlayerPrefs.SetInt("GroupNormal", 1);
		}
		// This second chain reads this instance's own flags, and IPL is checked before weekly.
		// Both of those modes save through W_SaveData. All other modes use DataPrefix as the
		// prefix and save through SaveData.
		string pre = string.Empty;
		if (isPlayingIPL)
		{
			pre = "IPL";
			PlayerPrefs.SetInt(pre + "isShowGameSaveDataPopup", 1);
			W_SaveData();
		}
		else if (isPlayingWeekly_Tournament)
		{
			pre = "W";
			PlayerPrefs.SetInt(pre + "isShowGameSaveDataPopup", 1);
			W_SaveData();
		}
		else
		{
			pre = DataPrefix;
			PlayerPrefs.SetInt(pre + "isShowGameSaveDataPopup", 1);

			this.SaveData();
		}
		// Copies the current batting or bowling choice from the DataPrefix keys into the pre keys.
		// For example, with DataPrefix "T" in a normal tournament, the value of "TisBattingOnly"
		// is written to "TisBattingOnlySET".
		PlayerPrefs.SetInt(pre + "isBattingOnlySET", PlayerPrefs.GetInt(DataPrefix + "isBattingOnly"));
		PlayerPrefs.SetInt(pre + "isBowlingOnlySET", PlayerPrefs.GetInt(DataPrefix + "isBowlingOnly"));
		PlayerPrefs.SetInt(pre + "isBattingBowlingSET", PlayerPrefs.GetInt(DataPrefix + "isBattingBowling"));
		PlayerPrefs.SetInt(pre + "isPlayerBattingSET", PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting"));

	}

	/// <summary>
	/// For a guest, or when IngameFlag is false, the progress of all three normal modes (Q, T, H)
	/// is cleared. Otherwise only the mode in DataPrefix is cleared.
	/// </summary>
	public void ResetNormalMatchPrefs()
	{
		string pre = DataPrefix;
		if (PlayerPrefs.GetInt("isLoginAsGuest") == 1 || !IngameFlag)
		{
			// i values 1, 2 and 3 map to the prefixes "Q", "T" and "H" in turn.
			for (int i = 1; i <= 3; i++)
			{
				switch (i)
				{
					case 1:
						pre = "Q";
						break;
					case 2:
						pre = "T";
						break;
					case 3:
						pre = "H";
						break;
				}
				resetnormalPrefs(pre);
				PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
			}
		}
		else
		{
			resetnormalPrefs(pre);
		}
	}
	/// <summary>
	/// Sets every match-progress value for the given prefix to zero, along with its companion "SET"
	/// key, and deletes the stored ball list.
	/// </summary>
	void resetnormalPrefs(string append)
	{
		PlayerPrefs.SetInt(append + "isShowGameSaveDataPopup", 0);
		PlayerPrefs.SetInt(append + "FistSaveData", 0);
		PlayerPrefs.SetInt(append + "isPlayerBattingSET", 0);
		PlayerPrefs.SetInt(append + "TotalOversToPlay", 0);
		PlayerPrefs.SetInt(append + "TotalOversToPlaySET", 0);
		PlayerPrefs.SetInt(append + "CurrentMatchRuns", 0);
		PlayerPrefs.SetInt(append + "CurrentMatchRunsSET", 0);
		PlayerPrefs.SetInt(append + "TargetRuns", 0);
		PlayerPrefs.SetInt(append + "TargetRunsSET", 0);
		PlayerPrefs.SetInt(append + "WicketCount", 0);
		PlayerPrefs.SetInt(append + "WicketCountSET", 0);
		PlayerPrefs.SetInt(append + "TotalWicketCountSET", 0);
		PlayerPrefs.SetInt(append + "TotalGameExtras", 0);
		PlayerPrefs.SetInt(append + "NoOfOversDone", 0);
		PlayerPrefs.SetInt(append + "goodBallCnt", 0);
		PlayerPrefs.SetInt(append + "NoOfBallsThrown", 0);
		PlayerPrefs.SetInt(append + "inningChange", 0);
		PlayerPrefs.SetInt(append + "MatchEnd", 0);
		PlayerPrefs.SetInt(append + "OverExtras", 0);
		PlayerPrefs.SetFloat(append + "RunRate", 0);
		PlayerPrefs.SetInt(append + "runsRequireToWin", 0);
		PlayerPrefs.SetInt(append + "ballsRemaining", 0);
		// The count must be read before it is zeroed below, or the stored entries could no longer
		// be found. Each entry key is the prefix plus the literal text "BallsTypeList.ToString()"
		// plus the index, such as "QBallsTypeList.ToString()0".
		for (int i = 0; i < PlayerPrefs.GetInt(append + "BallsTypeList.Count"); i++)
		{
			PlayerPrefs.DeleteKey(append + "BallsTypeList.ToString()" + i);
		}
		PlayerPrefs.SetInt(append + "BallsTypeList.Count", 0);
		PlayerPrefs.SetInt(append + "TotalGameExtrasSET", 0);
		PlayerPrefs.SetInt(append + "NoOfOversDoneSET", 0);
		PlayerPrefs.SetInt(append + "goodBallCntSET", 0);
		PlayerPrefs.SetInt(append + "NoOfBallsThrownSET", 0);
		PlayerPrefs.SetInt(append + "InningChange", 0);
		PlayerPrefs.SetInt(append + "OverExtrasSET", 0);
		PlayerPrefs.SetFloat(append + "RunRateSET", 0);
		PlayerPrefs.SetInt(append + "runsRequireToWin", 0);
		PlayerPrefs.SetInt(append + "isBattingOnlySET", 0);
		PlayerPrefs.SetInt(append + "isBowlingOnlySET", 0);
		PlayerPrefs.SetInt(append + "isBattingBowlingSET", 0);
	}
	/// <summary>
	/// Clears the match progress for "W" when a weekly tournament is being played, and for "IPL"
	/// otherwise. CurrentMatchRuns is cleared only for "W". Unlike resetnormalPrefs, the save
	/// pop-up flag, FistSaveData, isPlayerBattingSET and the TotalOversToPlay keys are left as they
	/// are.
	/// </summary>
	public void ResetWeeklyMatchPrefs()
	{
		string pre;
		if (isPlayingWeekly_Tournament)
		{
			pre = "W";
			PlayerPrefs.SetInt(pre + "CurrentMatchRuns", 0);
			PlayerPrefs.SetInt(pre + "CurrentMatchRunsSET", 0);
		}
		else
		{
			pre = "IPL";
		}

		PlayerPrefs.SetInt(pre + "TargetRuns", 0);
		PlayerPrefs.SetInt(pre + "TargetRunsSET", 0);
		PlayerPrefs.SetInt(pre + "WicketCount", 0);
		PlayerPrefs.SetInt(pre + "WicketCountSET", 0);
		PlayerPrefs.SetInt(pre + "TotalWicketCountSET", 0);
		PlayerPrefs.SetInt(pre + "TotalGameExtras", 0);
		PlayerPrefs.SetInt(pre + "NoOfOversDone", 0);
		PlayerPrefs.SetInt(pre + "goodBallCnt", 0);
		PlayerPrefs.SetInt(pre + "NoOfBallsThrown", 0);
		PlayerPrefs.SetInt(pre + "inningChange", 0);
		PlayerPrefs.SetInt(pre + "OverExtras", 0);
		PlayerPrefs.SetFloat(pre + "RunRate", 0);
		PlayerPrefs.SetInt(pre + "runsRequireToWin", 0);
		PlayerPrefs.SetInt(pre + "ballsRemaining", 0);
		// As in resetnormalPrefs, the numbered ball entries are deleted before their count is set
		// to zero.
		for (int i = 0; i < PlayerPrefs.GetInt(pre + "BallsTypeList.Count"); i++)
		{
			PlayerPrefs.DeleteKey(pre + "BallsTypeList.ToString()" + i);
		}
		PlayerPrefs.SetInt(pre + "BallsTypeList.Count", 0);
		PlayerPrefs.SetInt(pre + "TotalGameExtrasSET", 0);
		PlayerPrefs.SetInt(pre + "NoOfOversDoneSET", 0);
		PlayerPrefs.SetInt(pre + "goodBallCntSET", 0);
		PlayerPrefs.SetInt(pre + "NoOfBallsThrownSET", 0);
		PlayerPrefs.SetInt(pre + "InningChange", 0);
		PlayerPrefs.SetInt(pre + "OverExtrasSET", 0);
		PlayerPrefs.SetFloat(pre + "RunRateSET", 0);
		PlayerPrefs.SetInt(pre + "runsRequireToWin", 0);
		PlayerPrefs.SetInt(pre + "isBattingOnlySET", 0);
		PlayerPrefs.SetInt(pre + "isBowlingOnlySET", 0);
		PlayerPrefs.SetInt(pre + "isBattingBowlingSET", 0);
	}


	void RefreshRewardManager()
	{
	}

	/// <summary>
	/// Each call grows a GUI group. The width, incPosy, rises by 5 until it reaches 400. The
	/// height, incrementWelcomePos, rises by 0.5 until the height is at least 80 and the width at
	/// least 400.
	/// </summary>
	void WelcomeScreen()
	{
		if (incPosy < 400f)
		{
			incPosy += 5;
		}
		// Starting from 0, the width reaches 400 after 80 calls and the height reaches 80 after
		// 160 calls. The following call unsubscribes from OnWelcome and resets only the height.
		if (incrementWelcomePos < 80 || incPosy < 400f)
		{
			incrementWelcomePos += 0.5f;
		}
		else
		{
			GUIManager.OnWelcome -= WelcomeScreen;
			incrementWelcomePos = 0;
		}
		GUI.BeginGroup(new Rect(59.21f, 0.0f, incPosy, incrementWelcomePos));
		GUI.EndGroup();
	}

	/// <summary>
	/// Checks "Bat0", "Bat1" and "Bat2" in that order, and the first one stored as "true" wins,
	/// giving multipliers 2, 4 or 8. If none is "true", BatPowerMultiplier and BatNo keep their
	/// previous values.
	/// </summary>
	public void CalculateBatPowerMultiplier()
	{
		if (PlayerPrefs.GetString("Bat0") == "true")
		{
			BatPowerMultiplier = 2;
			BatNo = 0;
		}
		else if (PlayerPrefs.GetString("Bat1") == "true")
		{
			BatPowerMultiplier = 4;
			BatNo = 1;

		}
		else if (PlayerPrefs.GetString("Bat2") == "true")
		{
			BatPowerMultiplier = 8;
			BatNo = 2;
		}
	}

	public void ResetBannerFlags()
	{
		isInsufficientBal = false;
		isInsufficientBal1 = false;
		isInsufficientBal2 = false;
	}

	/// <summary>
	/// Activates the title stars on the challenge entry at child position index of the current
	/// league's challenge object. Only LeagueSelectedNo values 1 and 2 have any effect.
	/// </summary>
	void SetStar(int starValue, int index)
	{
		if (starObject == null)
		{
			switch (LeagueSelectedNo)
			{
				case 1:
					starObject = GameObject.Find("SubChallanges1/BackGround/Objects");
					break;

				case 2:
					starObject = GameObject.Find("SubChallanges2/BackGround/Objects");
					break;
			}

		}

		int i, j;
		TotalStar = starValue;
		// Only a starValue of 1 to 3 matches a j. For example, starValue 2 with index 4 turns on
		// "titleStar1" and "titleStar2" under that entry's "Lock" child. The outer loop repeats
		// the same activation 15 times.
		for (i = 0; i < 15; i++)
		{
			for (j = 1; j < 4; j++)
			{
				if (TotalStar == j)
				{
					for (int l = 1; l <= j; l++)
						switch (LeagueSelectedNo)
						{
							case 1:

								subChallange1Object.transform.GetChild(index).transform.Find("Lock").transform.Find("titleStar" + l).gameObject.SetActive(true);
								break;
							case 2:

								subChallange2Object.transform.GetChild(index).transform.Find("Lock").transform.Find("titleStar" + l).gameObject.SetActive(true);
								break;
						}
				}
			}
		}
	}

	/// <summary>
	/// The selected challenge option picks the reward tier. Options 0-2 use group 1, 3-8 use group
	/// 2 and 9-14 use group 3; any other option adds no star bonus.
	/// </summary>
	public void Quick_Challenge_CoinsEarned()
	{
		switch (SwipeScrollableObjects2.currentSelectedOption)
		{
			case 0:
			case 1:
			case 2: Group_1_SubChallenges();
				break;
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
				Group_2_SubChallenges();
				break;
			case 9:
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
				Group_3_SubChallenges();
				break;

		}
		// Adds 10 coins for each remaining ball beyond the first. For example, 6 balls remaining
		// add 50 coins, while 0 remaining takes away 10. The total is then stored and read back
		// from "Initial_coin".
		Total_Coins = Total_Coins + ((InGamecontroller.SharedInstance.ballsRemaining - 1) * 10);
		PlayerPrefs.SetInt("Initial_coin", Total_Coins);
		Total_Coins = PlayerPrefs.GetInt("Initial_coin", 0);
	}
	/// <summary>
	/// The first tier that matches wins, checked as 1 star, then 2, then 3. If any counter equals
	/// 1, the bonus is 250 even when another counter equals 3.
	/// </summary>
	void Group_1_SubChallenges()
	{
		if (InGamecontroller.SharedInstance.SC1_First_StarCounter == 1 || InGamecontroller.SharedInstance.SC1_Second_StarCounter == 1 || InGamecontroller.SharedInstance.SC1_Third_StarCounter == 1)
		{
			Total_Coins += 250;

		}
		else if (InGamecontroller.SharedInstance.SC1_First_StarCounter == 2 || InGamecontroller.SharedInstance.SC1_Second_StarCounter == 2 || InGamecontroller.SharedInstance.SC1_Third_StarCounter == 2)
		{
			Total_Coins += 500;
		}
		else if (InGamecontroller.SharedInstance.SC1_First_StarCounter == 3 || InGamecontroller.SharedInstance.SC1_Second_StarCounter == 3 || InGamecontroller.SharedInstance.SC1_Third_StarCounter == 3)
		{
			Total_Coins += 750;
		}
		// Only met objectives set their coin field. Fields for unmet objectives keep whatever
		// value they had before.
		if (InGamecontroller.SharedInstance.primaryObj)
			primaryCoins = 250;
		if (InGamecontroller.SharedInstance.secondaryObj1)
			secondary1Coins = 250;
		if (InGamecontroller.SharedInstance.secondaryObj2)
			secondary2Coins = 250;
	}
	/// <summary>
	/// Same tier rule as group 1, with 500, 1000 and 1500 coins, and 500 for each objective met.
	/// </summary>
	void Group_2_SubChallenges()
	{
		if (InGamecontroller.SharedInstance.SC1_Four_StarCounter == 1 || InGamecontroller.SharedInstance.SC1_Five_StarCounter == 1 || InGamecontroller.SharedInstance.SC1_Six_StarCounter == 1 || InGamecontroller.SharedInstance.SC1_Seven_StarCounter == 1 || InGamecontroller.SharedInstance.SC1_Eight_StarCounter == 1 || InGamecontroller.SharedInstance.SC1_Nine_StarCounter == 1)
		{
			Total_Coins += 500;

		}
		else if (InGamecontroller.SharedInstance.SC1_Four_StarCounter == 2 || InGamecontroller.SharedInstance.SC1_Five_StarCounter == 2 || InGamecontroller.SharedInstance.SC1_Six_StarCounter == 2 || InGamecontroller.SharedInstance.SC1_Seven_StarCounter == 2 || InGamecontroller.SharedInstance.SC1_Eight_StarCounter == 2 || InGamecontroller.SharedInstance.SC1_Nine_StarCounter == 2)
		{
			Total_Coins += 1000;
		}
		else if (InGamecontroller.SharedInstance.SC1_Four_StarCounter == 3 || InGamecontroller.SharedInstance.SC1_Five_StarCounter == 3 || InGamecontroller.SharedInstance.SC1_Six_StarCounter == 3 || InGamecontroller.SharedInstance.SC1_Seven_StarCounter == 3 || InGamecontroller.SharedInstance.SC1_Eight_StarCounter == 3 || InGamecontroller.SharedInstance.SC1_Nine_StarCounter == 3)
		{
			Total_Coins += 1500;
		}
		if (InGamecontroller.SharedInstance.primaryObj)
			primaryCoins = 500;
		if (InGamecontroller.SharedInstance.secondaryObj1)
			secondary1Coins = 500;
		if (InGamecontroller.SharedInstance.secondaryObj2)
			secondary2Coins = 500;
	}
	/// <summary>
	/// Same tier rule, with 1000, 2000 and 3000 coins, and 1000 for each objective met.
	/// </summary>
	void Group_3_SubChallenges()
	{
		if (InGamecontroller.SharedInstance.SC1_Ten_StarCounter == 1 || InGamecontroller.SharedInstance.SC1_Eleven_StarCounter == 1 || InGamecontroller.SharedInstance.SC1_Tweleve_StarCounter == 1 || InGamecontroller.SharedInstance.SC1_Thirteen_StarCounter == 1 || InGamecontroller.SharedInstance.SC1_Fourteen_StarCounter == 1 || InGamecontroller.SharedInstance.SC1_Fifteen_StarCounter == 1)
		{
			Total_Coins += 1000;

		}
		else if (InGamecontroller.SharedInstance.SC1_Ten_StarCounter == 2 || InGamecontroller.SharedInstance.SC1_Eleven_StarCounter == 2 || InGamecontroller.SharedInstance.SC1_Tweleve_StarCounter == 2 || InGamecontroller.SharedInstance.SC1_Thirteen_StarCounter == 2 || InGamecontroller.SharedInstance.SC1_Fourteen_StarCounter == 2 || InGamecontroller.SharedInstance.SC1_Fifteen_StarCounter == 2)
		{
			Total_Coins += 2000;
		}
		else if (InGamecontroller.SharedInstance.SC1_Ten_StarCounter == 3 || InGamecontroller.SharedInstance.SC1_Eleven_StarCounter == 3 || InGamecontroller.SharedInstance.SC1_Tweleve_StarCounter == 3 || InGamecontroller.SharedInstance.SC1_Thirteen_StarCounter == 3 || InGamecontroller.SharedInstance.SC1_Fourteen_StarCounter == 3 || InGamecontroller.SharedInstance.SC1_Fifteen_StarCounter == 3)
		{
			Total_Coins += 3000;
		}
		Debug.Log(" **********Group_3_SubChallengess");
		if (InGamecontroller.SharedInstance.primaryObj)
			primaryCoins = 1000;
		if (InGamecontroller.SharedInstance.secondaryObj1)
			secondary1Coins = 1000;
		if (InGamecontroller.SharedInstance.secondaryObj2)
			secondary2Coins = 1000;
	}

	/// <summary>
	/// Does something only when DataPrefix already names a mode and that mode's selection flag is
	/// set in PlayerPrefs. In every other case the state and flags are left untouched.
	/// </summary>
	public void LoadSelectedPlayMode()
	{
		if (DataPrefix.Equals("Q") && PlayerPrefs.GetInt("QuickMatchSelected") == 1)
		{
			DataPrefix = "Q";
			isInsufficientBal2 = false;
			IngameFlag = false;
			isVunglePlayedForFreeCoins = false;
			isFunMode = false;
			isPlayingWeekly_Tournament = false;
			PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
			isPlayingIPL = false;
			// A quick match needs at least 100 coins to reach team selection. With fewer coins the
			// game returns to the main menu.
			if (Total_Coins >= 100)
			{

				GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
			}
			else
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			}
		}
		else if (DataPrefix.Equals("T") && PlayerPrefs.GetInt("TournamentSelected") == 1)
		{
			DataPrefix = "T";
			isInsufficientBal2 = false;
			IngameFlag = false;
			isVunglePlayedForFreeCoins = false;
			isPlayingWeekly_Tournament = false;
			isFunMode = false;
			PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
			isPlayingIPL = false;
			ResetBets();

			// A tournament needs at least 1000 coins. It is always played as batting and bowling,
			// shown by the three mode keys written below.
			if (Total_Coins >= 1000)
			{

				isPlayingTournament = true;
				PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 0);
				PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
				PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 1);
				PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
				// This check reads back the 0 written just above, so it leads to tournament team
				// selection.
				if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
				{
					Tournament_PopUp_Flag = false;
					GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
				}
				else
				{
					if (Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
					{
						setJumpToSemiFinal_From_Menu();
					}
					setTournamentParameters();
					Tournament_PopUp_Flag = true;
					// Round indexes 0 to 2 show the group points table. Index 3 and up go straight
					// to the tournament match screen.
					if (SharedInstance.playerTournamentRoundIndex < 3)
					{
						GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
					}
					else
					{
						GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);

					}
				}
			}
			else
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			}
		}
		else if (DataPrefix.Equals("H") && PlayerPrefs.GetInt("isFunModeSET") == 1)
		{
			// Fun mode has no coin check and takes its settings from setFunModeParameters.
			DataPrefix = "H";
			isVunglePlayedForFreeCoins = false;
			isPlayingWeekly_Tournament = false;
			PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
			isPlayingTournament = false;
			isPlayingIPL = false;
			isInsufficientBal2 = false;
			IngameFlag = false;
			setFunModeParameters();
		}
	}
	/// <summary>
	/// Switches to the weekly tournament under prefix "W" and saves that choice in PlayerPrefs. The
	/// tournament needs at least 5000 coins. With enough coins, isAcceptedTerms is cleared, so the
	/// terms screen must be accepted again on every entry.
	/// </summary>
	public void LoadWeeklyTournament()
	{
		DataPrefix = "W";
		isVunglePlayedForFreeCoins = false;
		IngameFlag = false;
		isFunMode = false;
		isPlayingTournament = false;
		isPlayingWeekly_Tournament = true;
		PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
		isPlayingIPL = false;
		if (Total_Coins >= 5000)
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.TERMS);
			isAcceptedTerms = false;
		}
		else
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
	}
}
