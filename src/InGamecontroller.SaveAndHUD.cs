/*
 * Runs the in-match GUI pass for a cricket game and the quick-challenge results that follow it.
 * UpdateState saves PlayerPrefs, runs the current state delegate and rebuilds the objective texts
 * from live counters. When the HUD is on, it then charges for a loft shot and draws the HUD.
 * checkForQuickChallenges turns the objective flags into 0 to 3 stars, and
 * Load_Star_For_Subchallenges keeps the best score per league and round in PlayerPrefs. All of
 * these share state through this partial class's fields and the GameManager.SharedInstance
 * singleton, and a separate pair of methods awards and shows gems for every 500 runs.
 */
using UnityEngine;

public partial class InGamecontroller : MonoBehaviour {

	public void SaveData_GameModeState()
	{
	}
	public void SetWeekleyTournament()
	{
	}
	
	public void SetIPL()
	{
	}
	
	/// <summary>
	/// Charges for one loft shot. isLaftShot comes from the toggle drawn in DisplayHUD on an
	/// earlier call, and isLaftButtonClicked stops a second charge while it stays set. The cost
	/// comes from the first source that applies: the IPL power-up when playing IPL, the weekly
	/// power-up when playing weekly, then the general power-up, and otherwise 50 coins. For
	/// example, with no power-ups and 120 coins, Total_Coins drops to 70 and is saved under
	/// "Initial_coin".
	/// </summary>
	public void DisplayCoins()
	{
		if(isLaftShot && !isLaftButtonClicked )
		{
			// The flag is set before any charge, so a player with no power-ups and under 50 coins
			// still uses up this shot's charge without paying.
			isLaftButtonClicked = true;

			// The first test looks at the IPL count in every mode. With IPL_Total_PowerUp above 0
			// outside IPL and the other counts at 0, control reaches the inner else and charges
			// coins.
			if((GameManager.SharedInstance.IPL_Total_PowerUp>0) || ((GameManager.SharedInstance.isPlayingWeekly_Tournament==false)?GameManager.SharedInstance.Total_PowerUp>0:GameManager.SharedInstance.Weekly_Total_PowerUp>0))
			{
				
				if(GameManager.SharedInstance.isPlayingIPL && GameManager.SharedInstance.IPL_Total_PowerUp > 0)
				{
					GameManager.SharedInstance.IPL_Total_PowerUp -=1;
					PlayerPrefs.SetInt("IPLTotal_PowerUp",GameManager.SharedInstance.IPL_Total_PowerUp);
				}
				else if(GameManager.SharedInstance.isPlayingWeekly_Tournament && GameManager.SharedInstance.Weekly_Total_PowerUp > 0)
				{
						GameManager.SharedInstance.Weekly_Total_PowerUp -=1;
						PlayerPrefs.SetInt("WPowerUp",GameManager.SharedInstance.Weekly_Total_PowerUp);
				}
				else if(GameManager.SharedInstance.Total_PowerUp > 0)
				{
					GameManager.SharedInstance.Total_PowerUp -=1;
					PlayerPrefs.SetInt("Total_PowerUp",GameManager.SharedInstance.Total_PowerUp);
				}
				else
				{
					// Coins are the fallback only when none of the three power-up branches
					// matched. Below 50 coins, nothing is deducted.
					if(GameManager.SharedInstance.Total_Coins >= 50)
					{
						GameManager.SharedInstance.Total_Coins -=50;
						PlayerPrefs.SetInt("Initial_coin",GameManager.SharedInstance.Total_Coins);
						
					}
				}
			}
			else
			{
						// This branch is reached when no power-up count is positive for the
						// current mode, so only the 50-coin charge is possible.
						if(GameManager.SharedInstance.Total_Coins >= 50)
						{
							GameManager.SharedInstance.Total_Coins -=50;
							PlayerPrefs.SetInt("Initial_coin",GameManager.SharedInstance.Total_Coins);
							
						}
			}
		}
	}
	
	/// <summary>
	/// The order of steps matters. The state delegate runs first, so the objective texts rebuilt
	/// afterwards show the counters it just changed. Then the HUD draws from those values.
	/// </summary>
	public void UpdateState () 
	{
		
		PlayerPrefs.Save();
		
		if(_currentState != null)
			_currentState();
		
		// This is rebuilt on every call, so each "needed" entry is the target minus the current
		// counter. For example, 1 four hit against a target of 2 shows "4's Needed = 1". A sized
		// array with an initializer must list exactly 15 entries, and two entries share one source
		// line here.
		ObjectiveTexts_First = new string[15]
		{
			"4's Needed = " + (2 - fourHitCount_SC_FIRST) +"\r\n\n 6's Needed = " + (2 - sixHitCount_SC_FIRST),
			"4's Needed = " + (4 - fourHitCount_SC_FIRST) +"\r\n\n 6's Needed = " + (3 - sixHitCount_SC_FIRST),
			"4's Needed = " + (5 - fourHitCount_SC_FIRST) +"\r\n\n 6's Needed = " + (3 - sixHitCount_SC_FIRST),
			"Hattrick of 4's = " + FourHatrickCount + " / 1" + "\r\n\n Partnership Runs = "  + MatchPartnerShip+" / 45" ,
			"Hattrick of 6's = " + SixHatrickCount + " / 1" + "\r\n\n Partnership Runs = " + MatchPartnerShip +" / 50",
			"Hattrick of 4's = " + FourHatrickCount +" / 1" +"\r\n\n Hattrick of 6's = " + SixHatrickCount+" / 1",
			"Hattrick of 4's = " + FourHatrickCount + " / 2"+"\r\n\n Partnership Runs = "  + MatchPartnerShip+" / 50" , "Hattrick of 6's = " + SixHatrickCount+ " / 2" +"\r\n\n Individual Batsman Run = 50",
			"Individual Batsman Run = 50"+"\r\n\nPartnership Runs = "+MatchPartnerShip + " / 60",
			"4's Needed = "+ (10 - fourHitCount_SC_FIRST)+ "\r\n\n Individual Batsman Run = 50",
			"Hattrick of 4's = "+ FourHatrickCount +" / 3" +"\r\n\n Individual Batsman Run = 50" ,
			"Hattrick of 4's = "+FourHatrickCount+" /1"+"\r\n\n Hattrick of 6's = "+ SixHatrickCount+" / 3",
			"6's Needed = "+ (10-sixHitCount_SC_FIRST)+"\r\n\n Individual Batsman Run = 50",
			"2 Batsman Score = 25 each" +"\r\n\n Individual Batsman Run = 50",
			"Six 6's in One Over" +"\r\n\n Partnership Runs = " +MatchPartnerShip +" / 75"
		};
		// This is the second league's table, with the same 15-entry rule. It reads the same
		// _SC_FIRST hit counters and the same hattrick and partnership counters as the first
		// table.
		ObjectiveTexts_Second = new string[15]
		{
			"4's Needed = " + (4 - fourHitCount_SC_FIRST) +"\r\n\n 6's Needed = " + (2 - sixHitCount_SC_FIRST),
			"4's Needed = " + (5 - fourHitCount_SC_FIRST) +"\r\n\n 6's Needed = " + (2 - sixHitCount_SC_FIRST), 
			"4's Needed = " + (5 - fourHitCount_SC_FIRST) +"\r\n\n 6's Needed = " + (3 - sixHitCount_SC_FIRST),
			"4's Needed = " + (5 - fourHitCount_SC_FIRST) +"\r\n\n 6's Needed = " + (5 - sixHitCount_SC_FIRST),
			"Hattrick of 4's = " + FourHatrickCount + " / 1" + "\r\n\n 6's Needed = " + (3 - sixHitCount_SC_FIRST), 
			"Hattrick of 6's = " + SixHatrickCount + " / 1" + "\r\n\n 25 Runs in One Over",
			"Hattrick of 4's = " + FourHatrickCount + " / 2" + "\r\n\n 6's Needed = " + (4 - sixHitCount_SC_FIRST),
			"Hattrick of 6's = " + SixHatrickCount + " / 2" + "\r\n\nPartnership Runs = "+MatchPartnerShip+" / 55",
			"30 Runs in One Over"+"\r\n\n Individual Batsman Run = 50", 
			"4's Needed = "+ (12 - fourHitCount_SC_FIRST)+ "\r\n\n Individual Batsman Run = 55",
			"Hattrick of 4's = "+ FourHatrickCount +" / 3" +"\r\n\n Individual Batsman Run = 60" ,  	
			"Hattrick of 4's = "+FourHatrickCount+" / 1"+"\r\n\n Hattrick of 6's = "+ SixHatrickCount+" / 3",  
			"6's Needed = "+ (12-sixHitCount_SC_FIRST)+ "\r\n\n Individual Batsman Run = 65", 
			"3 Batsman Score = 25 each" + "\r\n\n 25 Runs in one Over",
			"1 Run per ball One Over"+ "\r\n\n Partnership Runs = "+MatchPartnerShip+" / 78"
		};
        
		// DisplayCoins runs before DisplayHUD, so it acts on the loft toggle value that the
		// previous draw left in isLaftShot.
		if(isDisplayHud)
		{
			DisplayCoins();
			DisplayHUD();
			
			GameManager.SharedInstance.GetBatIcon();
			// The batsman, effects and achievement GUIs are drawn only when their singletons
			// exist, so a scene without them still renders the HUD.
			if(BatsmanScript.SharedInstance != null)
			{
				BatsmanScript.SharedInstance.BatsManOnGUI();
			}
		}
		
		if( Effects.SharedInstance != null && Effects.SharedInstance.showEffect == true)
		{
			Effects.SharedInstance.EffectsGUI();
		}
		
		// Achievement popups are drawn only outside fun mode.
		if(GameManager.SharedInstance.isFunMode == false)
		{
			if(Achievement.SharedInstance != null &&  Achievement.SharedInstance.showAchievement==true)
			{
				Achievement.SharedInstance.AchievementsGUI();
			}
		}
		// This is an exact equality, so it fires only at 45 stars. While the total stays at 45, it
		// writes the pref and repeats the league-two round-one unlock on every call.
		if(GameManager.SharedInstance.QC_Total_Star_First == 45)
		{
			PlayerPrefs.SetInt( GameManager.SharedInstance.QuickChallengeIconsDetail_Prefs[1],1);
			SubChallenges_Unlock.SharedInstance.UnLock_Second(SUBCHALLENGE_TWO.ROUND_01);
		}
	
	}//end of Function UpdateState
	/// <summary>
	/// Slides the live-score banner out by 4 per call, holds it for 3 seconds, then slides it back.
	/// With PlateMovement at 100, the offset climbs 0, 4, … to 104, where reverse is set and
	/// StartTime is noted. After 3 seconds it falls back to -4. On the next call it resets to 0 and
	/// clears isshowLiveScore, but only if that flag is still set.
	/// </summary>
	public void moveBannerLiveMatchScore()
	{
		if(PlateOffset <= PlateMovement && !reverse)
		{
			PlateOffset +=4;
		}
		else
		{
			if(!reverse)
			{
				reverse = true;
				StartTime =Time.time;
			}
		}
		
		// Decrementing while the offset is still at 0 takes it to -4. That lets the else branch
		// see a value of 0 or less and finish the cycle.
		if(reverse && PlateOffset >= 0 && (Time.time - StartTime) >=3)
		{
			PlateOffset -=4;
		}
		else if(reverse && PlateOffset <= 0 && isshowLiveScore )
		{
			isshowLiveScore = false;
			reverse = false;
			PlateOffset =0;
		}
	}
	/// <summary>
	/// Keeps the best star count per round. The round index (0 to 14) picks the key suffix (1 to
	/// 15), and the stored value is replaced only when the new counter is higher.
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a first result of 0 stars writes nothing.
	/// Any league number other than 1 or 2, or an index outside 0 to 14, writes nothing at all.
	/// </summary>
	public void Load_Star_For_Subchallenges()
	{
		if(GameManager.SharedInstance.LeagueSelectedNo ==1)
		{
			switch(SwipeScrollableObjects2.currentSelectedOption)
			{
			case 0:
				if(PlayerPrefs.GetInt("SC_First_StarCount1") < SharedInstance.SC1_First_StarCounter)
				{
					PlayerPrefs.SetInt("SC_First_StarCount1" ,SharedInstance.SC1_First_StarCounter);
				}
				Debug.Log ("CurrentStarCount  Load for SubChallenges >>>." + SC1_First_StarCounter);
				break;
			case 1:
				if(PlayerPrefs.GetInt("SC_First_StarCount2") < SharedInstance.SC1_Second_StarCounter)
				{
					PlayerPrefs.SetInt("SC_First_StarCount2" ,SharedInstance.SC1_Second_StarCounter);
				}
				Debug.Log ("CurrentStarCount  Load for SubChallenges >>>." + SC1_Second_StarCounter);
				break;
			case 2:
				if(PlayerPrefs.GetInt("SC_First_StarCount3") < SharedInstance.SC1_Third_StarCounter)
				{
					PlayerPrefs.SetInt("SC_First_StarCount3" ,SharedInstance.SC1_Third_StarCounter);
				}
				Debug.Log ("CurrentStarCount  Load for SubChallenges >>>." + CurrentStarCount);
				break;
			case 3:
				if(PlayerPrefs.GetInt("SC_First_StarCount4") < SharedInstance.SC1_Four_StarCounter)
				{
					Debug.Log ("4 0th Load star for Challenges CurrentStarCount  >>>."+ CurrentStarCount);
					PlayerPrefs.SetInt("SC_First_StarCount4" ,SharedInstance.SC1_Four_StarCounter);
				}
				Debug.Log ("4 1th Load star for Challenges CurrentStarCount  >>>."+ SC1_Four_StarCounter);
				break;
			case 4:
				if(PlayerPrefs.GetInt("SC_First_StarCount5") < SharedInstance.SC1_Five_StarCounter)
				{
					PlayerPrefs.SetInt("SC_First_StarCount5" ,SharedInstance.SC1_Five_StarCounter);
				}
				break;
			case 5:
				if(PlayerPrefs.GetInt("SC_First_StarCount6") < SharedInstance.SC1_Six_StarCounter)
				{
					PlayerPrefs.SetInt("SC_First_StarCount6" ,SharedInstance.SC1_Six_StarCounter);
				}
				break;
			case 6:
				if(PlayerPrefs.GetInt("SC_First_StarCount7") < SharedInstance.SC1_Seven_StarCounter)
				{
					PlayerPrefs.SetInt("SC_First_StarCount7" ,SharedInstance.SC1_Seven_StarCounter);
				}
				break;
			case 7:
				if(PlayerPrefs.GetInt("SC_First_StarCount8") < SharedInstance.SC1_Eight_StarCounter)
				{
					PlayerPrefs.SetInt("SC_First_StarCount8" ,SharedInstance.SC1_Eight_StarCounter);
				}
				break;
			case 8:
				if(PlayerPrefs.GetInt("SC_First_StarCount9") < SharedInstance.SC1_Nine_StarCounter)
				{
					PlayerPrefs.SetInt("SC_First_StarCount9" ,SharedInstance.SC1_Nine_StarCounter);
				}
				break;
			case 9:
				if(PlayerPrefs.GetInt("SC_First_StarCount10") < SharedInstance.SC1_Ten_StarCounter)
				{
					PlayerPrefs.SetInt("SC_First_StarCount10" ,SharedInstance.SC1_Ten_StarCounter);
				}
				break;
			case 10:
				if(PlayerPrefs.GetInt("SC_First_StarCount11") < SharedInstance.SC1_Eleven_StarCounter)
				{
					PlayerPrefs.SetInt("SC_First_StarCount11" ,SharedInstance.SC1_Eleven_StarCounter);
				}
				break;
			case 11:
				if(PlayerPrefs.GetInt("SC_First_StarCount12") < SharedInstance.SC1_Tweleve_StarCounter)
				{
					PlayerPrefs.SetInt("SC_First_StarCount12" ,SharedInstance.SC1_Tweleve_StarCounter);
				}
				break;
			case 12:
				if(PlayerPrefs.GetInt("SC_First_StarCount13") < SharedInstance.SC1_Thirteen_StarCounter)
				{
					PlayerPrefs.SetInt("SC_First_StarCount13" ,SharedInstance.SC1_Thirteen_StarCounter);
				}
				break;
			case 13:
				if(PlayerPrefs.GetInt("SC_First_StarCount14") < SharedInstance.SC1_Fourteen_StarCounter)
				{
					PlayerPrefs.SetInt("SC_First_StarCount14" ,SharedInstance.SC1_Fourteen_StarCounter);
				}
				break;
			case 14:
				if(PlayerPrefs.GetInt("SC_First_StarCount15") < SharedInstance.SC1_Fifteen_StarCounter)
				{
					PlayerPrefs.SetInt("SC_First_StarCount15" ,SharedInstance.SC1_Fifteen_StarCounter);
				}
				break;
			}

		}
		// League two writes the "SC_Second_StarCount" keys but reads the same SC1_* counters as
		// league one. Those counters hold only the most recent round's result.
		if(GameManager.SharedInstance.LeagueSelectedNo ==2)
		{
			Debug.Log("2nd option");
			switch(SwipeScrollableObjects2.currentSelectedOption)
			{
			case 0:
				if(PlayerPrefs.GetInt("SC_Second_StarCount1") < SharedInstance.SC1_First_StarCounter)
				{
					PlayerPrefs.SetInt("SC_Second_StarCount1" ,SharedInstance.SC1_First_StarCounter);
				}
				Debug.Log (" 2 CurrentStarCount  Load for SubChallenges >>>." + SC1_First_StarCounter);
				break;
			case 1:
				if(PlayerPrefs.GetInt("SC_Second_StarCount2") < SharedInstance.SC1_Second_StarCounter)
				{
					PlayerPrefs.SetInt("SC_Second_StarCount2" ,SharedInstance.SC1_Second_StarCounter);
				}
				Debug.Log ("CurrentStarCount  Load for SubChallenges >>>." + SC1_Second_StarCounter);
				break;
			case 2:
				if(PlayerPrefs.GetInt("SC_Second_StarCount3") < SharedInstance.SC1_Third_StarCounter)
				{
					PlayerPrefs.SetInt("SC_Second_StarCount3" ,SharedInstance.SC1_Third_StarCounter);
				}
				Debug.Log ("CurrentStarCount  Load for SubChallenges >>>." + CurrentStarCount);
				break;
			case 3:
				if(PlayerPrefs.GetInt("SC_Second_StarCount4") < SharedInstance.SC1_Four_StarCounter)
                {
					Debug.Log ("4 0th Load star for Challenges CurrentStarCount  >>>."+ CurrentStarCount);
					PlayerPrefs.SetInt("SC_Second_StarCount4" ,SharedInstance.SC1_Four_StarCounter);
				}
				Debug.Log ("4 1th Load star for Challenges CurrentStarCount  >>>."+ SC1_Four_StarCounter);
				break;
			case 4:
				if(PlayerPrefs.GetInt("SC_Second_StarCount5") < SharedInstance.SC1_Five_StarCounter)
				{
					PlayerPrefs.SetInt("SC_Second_StarCount5" ,SharedInstance.SC1_Five_StarCounter);
				}
				break;
			case 5:
				if(PlayerPrefs.GetInt("SC_Second_StarCount6") < SharedInstance.SC1_Six_StarCounter)
				{
					PlayerPrefs.SetInt("SC_Second_StarCount6" ,SharedInstance.SC1_Six_StarCounter);
				}
				break;
			case 6:
				if(PlayerPrefs.GetInt("SC_Second_StarCount7") < SharedInstance.SC1_Seven_StarCounter)
				{
					PlayerPrefs.SetInt("SC_Second_StarCount7" ,SharedInstance.SC1_Seven_StarCounter);
					Debug.Log ("CurrentStarCount  2nd 7th Lebel >>>." + SC1_Seven_StarCounter);
				}
				break;
			case 7:
				if(PlayerPrefs.GetInt("SC_Second_StarCount8") < SharedInstance.SC1_Eight_StarCounter)
				{
					PlayerPrefs.SetInt("SC_Second_StarCount8" ,SharedInstance.SC1_Eight_StarCounter);
					Debug.Log ("CurrentStarCount  2nd 8th Lebel >>>." + SC1_Eight_StarCounter);
				}
				break;
			case 8:
				if(PlayerPrefs.GetInt("SC_Second_StarCount9") < SharedInstance.SC1_Nine_StarCounter)
				{
					PlayerPrefs.SetInt("SC_Second_StarCount9" ,SharedInstance.SC1_Nine_StarCounter);
				}
				break;
			case 9:
				if(PlayerPrefs.GetInt("SC_Second_StarCount10") < SharedInstance.SC1_Ten_StarCounter)
				{
					PlayerPrefs.SetInt("SC_Second_StarCount10" ,SharedInstance.SC1_Ten_StarCounter);
				}
				break;
			case 10:
				if(PlayerPrefs.GetInt("SC_Second_StarCount11") < SharedInstance.SC1_Eleven_StarCounter)
				{
					PlayerPrefs.SetInt("SC_Second_StarCount11" ,SharedInstance.SC1_Eleven_StarCounter);
				}
				break;
			case 11:
				if(PlayerPrefs.GetInt("SC_Second_StarCount12") < SharedInstance.SC1_Tweleve_StarCounter)
				{
					PlayerPrefs.SetInt("SC_Second_StarCount12" ,SharedInstance.SC1_Tweleve_StarCounter);
				}
				break;
			case 12:
				if(PlayerPrefs.GetInt("SC_Second_StarCount13") < SharedInstance.SC1_Thirteen_StarCounter)
				{
					PlayerPrefs.SetInt("SC_Second_StarCount13" ,SharedInstance.SC1_Thirteen_StarCounter);
				}
				break;
			case 13:
				if(PlayerPrefs.GetInt("SC_Second_StarCount14") < SharedInstance.SC1_Fourteen_StarCounter)
				{
					PlayerPrefs.SetInt("SC_Second_StarCount14" ,SharedInstance.SC1_Fourteen_StarCounter);
				}
				break;
			case 14:
				if(PlayerPrefs.GetInt("SC_Second_StarCount15") < SharedInstance.SC1_Fifteen_StarCounter)
				{
					PlayerPrefs.SetInt("SC_Second_StarCount15" ,SharedInstance.SC1_Fifteen_StarCounter);
				}
				break;
			}

		}
	}

	/// <summary>
	/// Quick-challenge result, taken once on the decision screen before the coins are counted. The
	/// objectives are checked a last time; the primary one (the target runs in time) wins the
	/// round, and each objective met on a win is a star. The stars go to the round's counter and
	/// are saved, and a win clears the way to the next round.
	/// </summary>
	public void checkForQuickChallenges()
	{
		// The league number picks which achievement check runs before the flags are read. Any
		// other league number runs neither check, and the flags keep whatever values they already
		// had.
		if (GameManager.SharedInstance.LeagueSelectedNo == 1)
			isChallengesAchieved_1 ();
		if (GameManager.SharedInstance.LeagueSelectedNo == 2)
			isChallengesAchieved_2 ();
		GameManager.SharedInstance.isQuickChallengeWin = primaryObj;
		// Stars are 0 without the primary objective. With it, the count is 1 plus one for each
		// secondary objective met. For example, primary and one secondary give 2, while both
		// secondaries without the primary give 0.
		CurrentStarCount = primaryObj ? 1 + (secondaryObj1 ? 1 : 0) + (secondaryObj2 ? 1 : 0) : 0;
		// The result goes only into the counter for the selected round. An index outside 0 to 14
		// leaves every counter unchanged.
		switch(SwipeScrollableObjects2.currentSelectedOption)
		{
		case 0: SC1_First_StarCounter = CurrentStarCount; break;
		case 1: SC1_Second_StarCounter = CurrentStarCount; break;
		case 2: SC1_Third_StarCounter = CurrentStarCount; break;
		case 3: SC1_Four_StarCounter = CurrentStarCount; break;
		case 4: SC1_Five_StarCounter = CurrentStarCount; break;
		case 5: SC1_Six_StarCounter = CurrentStarCount; break;
		case 6: SC1_Seven_StarCounter = CurrentStarCount; break;
		case 7: SC1_Eight_StarCounter = CurrentStarCount; break;
		case 8: SC1_Nine_StarCounter = CurrentStarCount; break;
		case 9: SC1_Ten_StarCounter = CurrentStarCount; break;
		case 10: SC1_Eleven_StarCounter = CurrentStarCount; break;
		case 11: SC1_Tweleve_StarCounter = CurrentStarCount; break;
		case 12: SC1_Thirteen_StarCounter = CurrentStarCount; break;
		case 13: SC1_Fourteen_StarCounter = CurrentStarCount; break;
		case 14: SC1_Fifteen_StarCounter = CurrentStarCount; break;
		}
		// This must run after the counter is set, because it reads the counters to decide what to
		// save.
		Load_Star_For_Subchallenges ();
		// Index 14 is the last round, so only earlier rounds unlock a successor. Winning index 2
		// casts 3 to the enum and unlocks that round.
		if (primaryObj && SwipeScrollableObjects2.currentSelectedOption < 14)
		{
			if (GameManager.SharedInstance.LeagueSelectedNo == 1)
				SubChallenges_Unlock.SharedInstance.UnLock ((SUBCHALLENGE_ONE)(SwipeScrollableObjects2.currentSelectedOption + 1));
			if (GameManager.SharedInstance.LeagueSelectedNo == 2)
				SubChallenges_Unlock.SharedInstance.UnLock_Second ((SUBCHALLENGE_TWO)(SwipeScrollableObjects2.currentSelectedOption + 1));
		}
	}
	
	public void DisplayHUD()
	{
		
		
		if(currentState!=INGAME_STATES.UMPIRE_DECISION)
		{
			// An invisible 95×82 hit area and the visible settings icon both open settings. The
			// whole block is skipped during the umpire decision.
			if(gui.Button(0,0,95,82,string.Empty,GUIStyle.none) ||
				gui.Button(26,20,41,41,IMAGE_TYPE.BTN_SETTING_INGAME_NORMAL,IMAGE_TYPE.BTN_SETTING_INGAME_ACTIVE,false,null,string.Empty))
			{
				if(currentState != INGAME_STATES.UMPIRE_DECISION)
				{
					// A press only pauses the game (time scale 0) and opens settings on the pitch
					// view or in fun mode. In any other state it does nothing.
					if(currentState == INGAME_STATES.SHOW_PITCH || GameManager.SharedInstance.isFunMode)
					{
						GameManager.SharedInstance.setTimeScale(0);
						GameStates.SetCurrent_State_TO(GAME_STATE.SETTINGS);
						isInGameSettingON = true;
					}
				}
			}
		}
		
		if(isShowTapToPlay)
		{
			gui.DrawTexture(781,560 ,179,80,IMAGE_TYPE.TEX_TAP_TO_PLAY);
		}
		
		if(currentState!=INGAME_STATES.UMPIRE_DECISION)
		{
			BallIndicatorScript.SharedInstance.DisplayIndicator();//Ball type Indicator
		}
		
		
		// Fun mode shows only balls and runs. The best line appears only when both stored best
		// values are positive.
		if(GameManager.SharedInstance.isFunMode)
		{
			gui.Label(630,45 ,500,200,"CURRENT : "+no_FunBallsPlayed +"/"+CurrentMatchRuns, 20);

			if(no_oldFunBallPlayed > 0 && no_oldMatchRuns > 0)
				gui.Label(630,20 ,500,200,"YOUR BEST :  "+ no_oldFunBallPlayed +"/"+ no_oldMatchRuns, 20);


		}
		else
		{ 	
			// The score-board labels add this to their x position. For example, 174 + 466 puts the
			// team label at 640.
			int Offset  = 174;
			if(isPlayerBatting && showLaftButton)
			{
				// This counts calls, not time. The loft controls appear once more than 40 calls
				// have passed while batting with showLaftButton set.
				waitforsometime ++;
				if(waitforsometime > 40)
				{		
					showStrokeButton = true;
					if(GameManager.SharedInstance.isJoyStickMode)
					{
						gui.DrawTexture(778,560,181,79,IMAGE_TYPE.TEX_STROKE_POWER_BG);
					}
					// The last group, coins ≥ 50 or a general power-up, stands on its own. The
					// loft control therefore shows in any mode when either holds, and the IPL and
					// weekly parts only add their own counts.
					if((GameManager.SharedInstance.isPlayingIPL && (GameManager.SharedInstance.IPL_Total_PowerUp >0 || GameManager.SharedInstance.Total_Coins>=50)) || ( GameManager.SharedInstance.isPlayingWeekly_Tournament && (GameManager.SharedInstance.Weekly_Total_PowerUp>0 || GameManager.SharedInstance.Total_Coins>=50 )||  ((GameManager.SharedInstance.Total_Coins >= 50) || (GameManager.SharedInstance.Total_PowerUp > 0))))
					{
						gui.DrawTexture(778,560,181,79,IMAGE_TYPE.TEX_STROKE_POWER_BG);
						
						if(GameManager.SharedInstance.isShowPowerTip)
						{
							gui.DrawTexture(680,490,250,83,IMAGE_TYPE.TEX_POWER_TIP);
						}
						
						// In joystick mode the toggle is not drawn here, so isLaftShot can only
						// change elsewhere.
						if(!GameManager.SharedInstance.isJoyStickMode)
						{
							isLaftShot = gui.ToggleButton(790,552,82,84,IMAGE_TYPE.BTN_LOFT_NORMAL,IMAGE_TYPE.BTN_LOFT_ACTIVE,isLaftShot);
							
						}
						
						
						// playSoundOnce limits the cue to one play per loft activation, and it is
						// cleared when the loft controls are not in use. The cue is chosen by
						// Total_PowerUp alone, whatever the mode.
						if(isLaftShot && !playSoundOnce)
						{
							playSoundOnce = true;
							if((GameManager.SharedInstance.Total_PowerUp>0))
							{
								MySound.playSoundOneShot(SOUND_CLIP.SC_POWERUSED);
							}
							else
							{
								MySound.playSoundOneShot(SOUND_CLIP.SC_LOFT_CLICKED);
							}
						}
					}
				}
			}
			else
			{
				playSoundOnce = false;
			}
			// While bowling, the side toggle appears more than 10 calls after the conditions first
			// hold, and only while GameManager.moveOut is -1.
			if(!isPlayerBatting && showSideSelectionBtn && GameManager.SharedInstance.moveOut == -1)
			{
				
				waittoChangeSide ++;
				if(waittoChangeSide > 10)
				{
					isLeftSideBowler = gui.ToggleButton(795,560,341,80,IMAGE_TYPE.BTN_RIGHT_SIDE_ACTIVE,IMAGE_TYPE.BTN_LEFT_SIDE_ACTIVE,isLeftSideBowler);	
				}
			}
			
			// The run-rate plate moves 2 per call. It goes down until it passes
			// runrateplatemovement, or up until it drops below -2.
			if(moveDown && runRateOffset <= runrateplatemovement)
			{
				runRateOffset +=2;
			}
			else if(!moveDown && runRateOffset >= -2)
			{
				runRateOffset -=2;
			}
			
			gui.DrawTexture(608,0,352,120,IMAGE_TYPE.TEX_HUD_SCORE_BOARD);
			
			gui.Label(Offset + 466,9,238,150,GameManager.SharedInstance.isPlayingWeekly_Tournament || GameManager.SharedInstance.isPlayingIPL ? "Score ":"" +CountryNames[((isPlayerBatting)?GameManager.SharedInstance.playerTeamIndex:GameManager.SharedInstance.opponentTeamIndex)],20,GameManager.SharedInstance.myOrangeColor);
			gui.Label(Offset + 546,12,238,90,string.Empty +(CurrentMatchRuns)+"/"+WicketCount,20,Color.white);
			// Overs show as completed overs and good balls, so 3 overs and 4 balls read "3.4".
			gui.Label(Offset + 741,12,238,65,string.Empty +NoOfOversDone+"."+goodBallCnt,20,Color.white);

			// The group is 22 wide and the bat sprite 66 wide. Shifting the sprite left by 22 ×
			// BatNo brings frame BatNo (0, 1 or 2) into the group's window.
			gui.BeginGroup(Offset + 464 ,50,22 ,27);
				gui.DrawTexture( -22*GameManager.SharedInstance.BatNo,0,66,27 ,IMAGE_TYPE.TEX_SPRITE_BAT);
			gui.EndGroup();
			
			// The right-hand slot shows a fixed 6 in IPL and a fixed 10 in quick challenges, and
			// Total_level otherwise.
			if(GameManager.SharedInstance.isPlayingIPL)
			{
			gui.Label(Offset + 520 ,91,200,50,string.Empty + GameManager.SharedInstance.IPL_Total_PowerUp,20,Color.white);
			gui.Label(Offset + 761 ,91,250,50,"6",20,Color.white); 
			}
			else
			{
				gui.Label(Offset + 510 ,91,200,50,string.Empty +( (GameManager.SharedInstance.isPlayingWeekly_Tournament)?(GameManager.SharedInstance.Weekly_Total_PowerUp):GameManager.SharedInstance.Total_PowerUp),20,Color.white);
				if(GameManager.SharedInstance.isPlayingQuickChallenges )
				{
					gui.Label(Offset + 761 ,91,250,50,"10",20,Color.white); 
		
				}
				else
				{		
					gui.Label(Offset + 761 ,91,250,50,string.Empty + (GameManager.SharedInstance.Total_level),20,Color.white); 
				}
				
			}
			
			gui.Label(Offset + 506,81,250,50,string.Empty + (GameManager.SharedInstance.Total_Coins),20,Color.white,TextAnchor.MiddleCenter);
				
			// Target and balls remaining show only outside weekly and IPL play, and only in a
			// chase or a single-role match.
			if(!GameManager.SharedInstance.isPlayingWeekly_Tournament && !GameManager.SharedInstance.isPlayingIPL)
			{
			if((inningChange && isBattingBowling) || isBattingOnly || isBowlingOnly)
			{
				// For example, a 5-over match with 3 overs and 4 balls done gives (5 - 3) × 6 - 4
				// = 8.
				ballsRemaining = (TotalOversToPlay - NoOfOversDone)*6 - goodBallCnt;
				// When either figure exceeds 99, the labels sit 2 units higher (y 55 instead of
				// 57).
				if(ballsRemaining>99 || (TargetRuns-CurrentMatchRuns) > 99)
				{
					// Once runs pass the target it shows "0". Equal runs also give 0, through the
					// subtraction.
					gui.Label(Offset + 652 ,55,172,40,(((CurrentMatchRuns-TargetRuns) > 0)?"0":string.Empty +(TargetRuns-CurrentMatchRuns)),20,Color.white);
					gui.Label(Offset + 731 ,55,172,40," "+ ballsRemaining,20,Color.white);
				}
				else
				{
					gui.Label(Offset + 652 ,57,172,40,(((CurrentMatchRuns-TargetRuns) > 0)?"0":string.Empty +(TargetRuns-CurrentMatchRuns)),20,Color.white);
					gui.Label(Offset + 731 ,57,172,40," "+ ballsRemaining,20,Color.white);
				}
			}
			}
			if(!isPlayerBatting && isEnableFieldingSelection)
			{
				if(GameManager.SharedInstance.isFunMode == false)
				{
					gui.DrawTexture(856,426,107,73,IMAGE_TYPE.TEX_GROUNDSELECTIONBG);
				}
				gui.Label(885,448,100,100,FieldingType[FieldingIndex],16,Color.white);
				// Each press moves to the next fielding layout and respawns the fielders. It wraps
				// at half of FieldingPositions.Length, so a length of 8 cycles through indices 0
				// to 3.
				if(gui.Button(767,412,100,100,string.Empty,GUIStyle.none))
				{
					FieldingIndex ++;
					if(FieldingIndex>=FieldingPositions.Length/2)
					{
						FieldingIndex = 0;
					}
					spawnFielders();
				}
			}
			displayStorePowersBtn();
		}
		
		
	}//end of function DisplayHUD
	
	
	/// <summary>
	/// Shows the gem total saved under "Runs_GemCount". OK hides the popup and marks it closed, so
	/// callers can tell a dismissed popup from one never shown.
	/// </summary>
	void ShowGemsPopUp()
	{
		gui.DrawTexture(110,210,745,345,IMAGE_TYPE.TEX_PAUSE_FUN_BG);
		
		gui.DrawTexture(420,305,103,89,IMAGE_TYPE.TEX_QUICKCHALLENGE_LEVEL_COMPLETE_GEM);
		gui.Label(360,255,212,200," You Have Received \n\n\n\n\n\n\n                  "+PlayerPrefs.GetInt("Runs_GemCount") ,24,Color.white);
		if(gui.Button(400,445,162,79,IMAGE_TYPE.BTN_OK_NORMAL,IMAGE_TYPE.BTN_OK_ACTIVE,false,null,string.Empty))
		{
			isGemsPopupShown = false;
			isGemsPopupClosed = true;
		}
	}
	/// <summary>
	/// Integer division means a gem is due once at least 500 runs have accrued since the
	/// "Previous_Runs" baseline. With Total_Runs 1200, match runs 80 and Previous_Runs 700, 580 /
	/// 500 = 1, so the check passes. The baseline then becomes 1280, and Runs_GemCount is set to
	/// 1280 / 500 = 2, which is the whole running total divided by 500, not the number of new gems.
	/// </summary>
	void Total_Runs_GemsCount()
	{
		Debug.Log("Previous_Runs "+Previous_Runs +":: Current Match Runs "+ CurrentMatchRuns);
		if((PlayerPrefs.GetInt("Total_Runs") + CurrentMatchRuns - PlayerPrefs.GetInt("Previous_Runs"))/500 >=1)
		{
			isGemsPopupShown = true;
			isGemsPopupClosed = false;
			PlayerPrefs.SetInt("Previous_Runs" , PlayerPrefs.GetInt("Total_Runs") + CurrentMatchRuns);
			Runs_GemCount = ((PlayerPrefs.GetInt("Total_Runs") + CurrentMatchRuns)/500);
			PlayerPrefs.SetInt("Runs_GemCount" ,Runs_GemCount ) ;
		}
	}
	
}//end of class InGameController
