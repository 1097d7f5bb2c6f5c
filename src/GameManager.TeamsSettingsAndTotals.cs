/*
 * Tournament progress, the settings screen and end-of-match coin and run totals for the game
 * manager, with most state persisted through PlayerPrefs so it survives restarts.
 * setTournamentParameters reads the saved round, works out the player's group, and then asks
 * GetTournamentOpponentTeam for the opponent, which also sets the ground and stores semifinal and
 * final picks. The settings screen is redrawn by settings() on every GUI pass; its arrow buttons
 * change counters, Cancel reloads them from PlayerPrefs, and Save applies and stores them before a
 * short coroutine restores sound and the game state. GetBatCoins and GetTotalRuns add a finished
 * match's rewards to the saved totals.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameManager : MonoBehaviour
{

	/// <summary>
	/// Builds one Player_Details per name in the team's '#'-separated roster, taking the same
	/// position from the batsman, bowling-style and bowling-hand strings of that team. Those three
	/// strings must hold at least as many entries as the name string, or indexing them throws.
	/// </summary>
	private List<Player_Details> GetTeamInfo (int TeamIndex)
	{
		List<Player_Details> _Players = new List<Player_Details>();
		
		//---------------------------------------

		char[] delimiterChars = {'#'};
		
		// TEAMS holds team names, so the cast turns an index into the key shared by all four
		// dictionaries.
		string _infostr = Team[(string)TEAMS[TeamIndex]];

		string[] _names = _infostr.Split(delimiterChars);
		
		_infostr = BatsMan_Type[(string)TEAMS[TeamIndex]];
		
		string[] _Batsman_Type = _infostr.Split(delimiterChars);

		_infostr = Bowler_Bowling_Type[(string)TEAMS[TeamIndex]];
		
		string[] _Bowler_Bowling_Type = _infostr.Split(delimiterChars);
		
		_infostr = Bowler_Type[(string)TEAMS[TeamIndex]];
		
		string[] _Bowler_Type = _infostr.Split(delimiterChars);
		
		//----------------------------------------

		for(int i=0; i<_names.Length; i++)
		{
			
			Player_Details _tempplayer = new Player_Details();
			
			// PlayerId is the player's position in the roster string, not a global id.
			_tempplayer.PlayerId = i;
			_tempplayer.Name = _names[i];
			
			_tempplayer.BatsmanTypeLabel = _Batsman_Type[i];
			
			// Only the exact label "RH" maps to value 0; any other label, including a blank one,
			// maps to 1.
			_tempplayer.batsManType = (BATSMAN_TYPE)(_tempplayer.BatsmanTypeLabel.Equals("RH")? 0 : 1);

			_tempplayer.BowlerBowlingTypeLabel = _Bowler_Bowling_Type[i];

			// A bowling label other than these three leaves BowlerBowlingType at whatever
			// Player_Details sets by default.
			switch(_Bowler_Bowling_Type[i])
			{

				case "Fast"			:	_tempplayer.BowlerBowlingType = BOWLER_TYPE.FAST_BOWLER; 			break;
				case "Medium Fast"	:	_tempplayer.BowlerBowlingType = BOWLER_TYPE.MEDIUM_FAST_BOWLER; 	break;
				case "Spin"			:	_tempplayer.BowlerBowlingType = BOWLER_TYPE.SPIN_BOWLER; 			break;
			}
			

			// As with the batsman type, only "Right-Hand" gives 0 and every other label gives 1.
			_tempplayer.BowlerHandType = (BOWLER_HAND_TYPE)( _Bowler_Type[i].Equals("Right-Hand")? 0 : 1 );
			
			_Players.Add(_tempplayer);
		}
		
		return (_Players);
		
	}

	/// <summary>
	/// Must run before a match starts, since it restores the round from PlayerPrefs and the
	/// opponent lookup depends on both that round and isPlayerInGroupA.
	/// </summary>
	public void setTournamentParameters()
	{
		playerTournamentRoundIndex = PlayerPrefs.GetInt ("playerTournamentRoundIndex");
		playerTournamentWinCount = PlayerPrefs.GetInt ("playerTournamentWinCount");
		
		PlayerPrefs.SetInt("TournamentplayerTeamIndex", TournamentplayerTeamIndex);
		
		// A team absent from Group_A is looked up in Group_B; if it is in neither, IndexOf gives
		// -1.
		if(Group_A.Contains(TEAMS[TournamentplayerTeamIndex]) )
		{
			isPlayerInGroupA = true;
			PlayerPrefs.SetInt("isPlayerInGroupA", 0);
			playerTeamGroupIndex = Group_A.IndexOf(TEAMS[TournamentplayerTeamIndex]);
		}
		else
		{			
			isPlayerInGroupA = false;
			PlayerPrefs.SetInt("isPlayerInGroupA", 1);
			playerTeamGroupIndex = Group_B.IndexOf(TEAMS[TournamentplayerTeamIndex]);
		}
		
		TournamentOppenentTeamIndex  =  GetTournamentOpponentTeam((string)TEAMS[TournamentplayerTeamIndex]);
		
		// Saved only after GetTournamentOpponentTeam, because that call is what sets
		// TourGroundIndex for the current round.
		PlayerPrefs.SetInt (DataPrefix + "GroundIndex",TourGroundIndex);
		
		PlayerPrefs.SetInt("TournamentOppenentTeamIndex", TournamentOppenentTeamIndex);
	}
	
	/// <summary>
	/// Rounds 0 to 2 are group matches read from the fixture string, round 3 is the semifinal,
	/// round 4 the final, and any later round resets the tournament. Relies on isPlayerInGroupA
	/// already being set.
	/// </summary>
	private int GetTournamentOpponentTeam(string Player)
	{		
		// Semifinal and final opponents come from the other group, by position 0 to 3 within it.
		ArrayList _opponentGroup = (isPlayerInGroupA)? Group_B:Group_A;
		
		if(playerTournamentRoundIndex <= 2)
		{
			//Get Opponenets
			string[] _opponents = Matches[Player].Split('#');
			// The fixture string holds three opponents in entries 0 to 2 and their grounds in
			// entries 3 to 5, so round 1 plays _opponents[1] at the ground named in _opponents[4].
			TourGroundIndex = GROUND.IndexOf(_opponents[playerTournamentRoundIndex + 3]);
			
			ArrayList _playerTeamGroup = ( isPlayerInGroupA) ?Group_A :Group_B;

			opponentTeamGroupindex =  _playerTeamGroup.IndexOf(_opponents[playerTournamentRoundIndex]);
			
			//Get Other Teams which Plying in player team group
			switch(playerTournamentRoundIndex)
			{
				
				case 0	:otherGroupTeam_1 = _playerTeamGroup.IndexOf(_opponents[1]);otherGroupTeam_2 = _playerTeamGroup.IndexOf(_opponents[2]); break;
				case 1	:otherGroupTeam_1 = _playerTeamGroup.IndexOf(_opponents[2]);otherGroupTeam_2 = _playerTeamGroup.IndexOf(_opponents[0]); break;
				case 2	:otherGroupTeam_1 = _playerTeamGroup.IndexOf(_opponents[0]);otherGroupTeam_2 = _playerTeamGroup.IndexOf(_opponents[1]); break;				
			}
			
			// Clearing both picks during the group stage makes the semifinal and final choose a
			// fresh opponent later.
			PlayerPrefs.SetInt ("SemiFinalTeamIndex",-1);
			PlayerPrefs.SetInt ("FinalTeamIndex",-1);
			
			return TEAMS.IndexOf(_opponents[playerTournamentRoundIndex]);
			
		}
		else if (playerTournamentRoundIndex == 3)
		{
			// -1 means no semifinal opponent chosen yet; once chosen it is saved, so reloading the
			// round gives the same team.
			if(PlayerPrefs.GetInt ("SemiFinalTeamIndex") == -1)
			{
				FlurryIntegration.SharedInstance.LogEventsFlurry(""+ANALYTICS_EVENTS.SEMIFINAL);
				
				// Random.Range with ints excludes 100, so 51 of its 100 values pass this test.
				if(Random.Range(0,100)<=50)
				{
					selectFromPart1(_opponentGroup);
				}
				else
				{
					selectFromPart2(_opponentGroup);
				}
				
				// Opponent positions 0 and 1 play at ground 0, positions 2 and 3 at ground 2.
				if(PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
				{
					TourGroundIndex = 0;
				}
				else
				{
					TourGroundIndex = 2;
				}
				
				return TEAMS.IndexOf(_opponentGroup[PlayerPrefs.GetInt ("SemiFinalTeamIndex")]);
			}
			else
			{
				if(PlayerPrefs.GetInt("SemiFinalTeamIndex") <= 1)
				{
					TourGroundIndex = 0;
				}
				else
				{
					TourGroundIndex = 2;
				}
				
				return TEAMS.IndexOf(_opponentGroup[PlayerPrefs.GetInt ("SemiFinalTeamIndex")]);	
			}	
		}
		else if(playerTournamentRoundIndex == 4)
		{
			// The final is always played at ground 1.
			TourGroundIndex = 1;
			if(PlayerPrefs.GetInt ("FinalTeamIndex") == -1)
			{
				//Get Random team from one part from semifinal
				
				if(PlayerPrefs.GetInt ("SemiFinalTeamIndex") <= 1 )
				{
					selectFromFinalPart2();
				}
				else
				{			
					SelectFromFinalPart1();
				}
				
				return TEAMS.IndexOf(_opponentGroup[PlayerPrefs.GetInt ("FinalTeamIndex")]);
			}
			else
			{				
				return TEAMS.IndexOf(_opponentGroup[PlayerPrefs.GetInt ("FinalTeamIndex")]);				
			}			
		}
		else
		{
			// Past the final, progress is wiped and team index 0 is returned as a placeholder
			// opponent.
			resetTournament();
			
			return 0;			
		}
	}
	
	/// <summary>
	/// Sets saved tournament progress back to round 0 with no wins and no semifinal or final picks,
	/// and resets the in-memory counters too so this session matches the stored state.
	/// </summary>
	private void resetTournament()
	{
		PlayerPrefs.SetInt("TournamentplayerTeamIndex",0);
		PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen",0);
		PlayerPrefs.SetInt ("playerTournamentRoundIndex" ,0);
		PlayerPrefs.SetInt ("SemiFinalTeamIndex",-1);
		PlayerPrefs.SetInt ("FinalTeamIndex",-1);
		PlayerPrefs.SetInt ("playerTournamentRoundIndex" ,0);
		PlayerPrefs.SetInt ("playerTournamentWinCount" ,0);
		
		playerTournamentWinCount = 0;
		playerTournamentRoundIndex = 0;

		ResetGroupsPointTable();
	}
	
	/// <summary>
	/// Stores semifinal position 0 or 1; the Group argument is not read.
	/// </summary>
	private void selectFromPart1(ArrayList Group)
	{
		if(Random.Range(0,100)<=50)
		{
			PlayerPrefs.SetInt ("SemiFinalTeamIndex",0);
		}
		else
		{
			PlayerPrefs.SetInt ("SemiFinalTeamIndex",1);
		}
	}
	
	/// <summary>
	/// Stores semifinal position 2 or 3.
	/// </summary>
	private void selectFromPart2(ArrayList Group)
	{
		if(Random.Range(0,100)<=50)
		{
			PlayerPrefs.SetInt ("SemiFinalTeamIndex",2);		
		}
		else
		{
			PlayerPrefs.SetInt ("SemiFinalTeamIndex",3);
		}		
	}
	
	private void SelectFromFinalPart1()
	{
		
		if(Random.Range(0,100)<=50)
		{			
			PlayerPrefs.SetInt ("FinalTeamIndex",0);
		}
		else
		{
			PlayerPrefs.SetInt ("FinalTeamIndex",1);
		}
	}
	
	private void selectFromFinalPart2()
	{
		
		if(Random.Range(0,100)<=50)
		{			
			PlayerPrefs.SetInt ("FinalTeamIndex",2);
		}
		else
		{
			PlayerPrefs.SetInt ("FinalTeamIndex",3);
		}
	}

	/// <summary>
	/// The running total is persisted right away, while the in-game controller, if one exists,
	/// receives only this match's amount.
	/// </summary>
	public void updateTotalcoinsEarned(int coinsEarned)
	{
		TotalCoinsEarned+=coinsEarned;
		PlayerPrefs.SetInt("TotalCoinsEarned", TotalCoinsEarned);
		
		if(InGamecontroller.SharedInstance != null)
		{
			InGamecontroller.SharedInstance.CurrentCoinsEarned = coinsEarned;
		}
	}
	/// <summary>
	/// Puts the sliding panel off screen at x = -724 with moveOut -1, which means no slide is in
	/// progress.
	/// </summary>
	public void setSettingParameters()
	{
		setX = -724;
		moveOut =-1;
	}
	/// <summary>
	/// Slides the panel by 100 units per frame, not per second: moveOut 1 brings it in from -724 to
	/// 0 in eight frames and stays 1, while moveOut 0 takes it back to -724 and then sets -1.
	/// </summary>
	void Update()
	{
		// Copies the global game state each frame so this object holds the current state.
		_CurrGameState=GameStates.currentState;
		if(moveOut==1)
		{
			setX+=100f;
			if(setX>=0)
			{
				setX=0f;
			}
		}
		else if(moveOut==0)
		{
			setX-=100f;
			if(setX<=-724f)
			{
				setX=-724;
				moveOut=-1;
			}
		}
	}
	
	/// <summary>
	/// Drawn again on every GUI pass. Each row is a pair of arrows that wraps a counter, plus a
	/// sprite strip inside a clipped group, shifted left by the counter times one frame width so
	/// only one frame shows.
	/// </summary>
	public void settings()
	{
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_SETTINGS_BG);
		
		if(InGamecontroller.SharedInstance != null)
		{
			// Camera and control options are locked in fun mode, while bowling, and in the
			// start-bowling and ready-to-play states; GUI.enabled is set back to true after the
			// disable plates are drawn, so the sound and commentary rows stay usable.
			if(InGamecontroller.SharedInstance.isPlayerBatting == false || SharedInstance.isFunMode == true || InGamecontroller.SharedInstance.currentState == INGAME_STATES.START_BOWLING || InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
			{
				GUI.enabled = false;
			}
		}
		
		#region CAMERA_ANGLE_CODE
		if(gui.Button(108,172,90,90,IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL ,IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE ))
		{

			// cameraCount wraps between 0 (front view) and 1 (back view).
			cameraCount--;
			if(cameraCount<0)
			{
				cameraCount=1;
			}
			isBackview = (cameraCount == 0)? false : true;
			
			if(CameraManager.SharedInstance != null && isFunMode == false)
			{
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_PITCH);
			}
		}
		
		if(gui.Button(371,172,90,90,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL ,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE ))
		{
			
			cameraCount++;
			if(cameraCount>1)
			{
				cameraCount=0;
			}
			isBackview = (cameraCount == 0)? false : true;
			
			if(CameraManager.SharedInstance != null && isFunMode == false)
			{
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_PITCH);
			}
		}
		gui.BeginGroup(203,206,162,21,"");
		// In fun mode the camera sprite always shows frame 1, whatever cameraCount holds.
		gui.DrawTexture((-162*((isFunMode)? 1:cameraCount)),0,324,21, IMAGE_TYPE.TEX_CAMERA_SPRITE);
		gui.EndGroup();
		#endregion
		
		#region CONTROL_CODE
		if(gui.Button(521,172,90,90,IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL ,IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE ))
		{
			// controlCount wraps over 0, 1 and 2; the 531-wide strip holds three 177-wide frames.
			controlCount--;
			if(controlCount<0)
			{
				controlCount=2;
			}
		}
		
		if(gui.Button(784,172,90,90,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL ,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE ))
		{
			
			controlCount++;
			if(controlCount>2)
			{
				controlCount=0;
			}
		}
		
		gui.BeginGroup(609,206,177,21,"");
		gui.DrawTexture((-177*((isFunMode)? 1:controlCount)),0,531,21, IMAGE_TYPE.TEX_CONTROLS_SPRITE);
		gui.EndGroup();
		
		if(InGamecontroller.SharedInstance != null)
		{
			if(InGamecontroller.SharedInstance.isPlayerBatting == false || SharedInstance.isFunMode == true || InGamecontroller.SharedInstance.currentState == INGAME_STATES.START_BOWLING || InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
			{
				gui.DrawTexture(203,206, 162,21, IMAGE_TYPE.TEX_DISABLEPLATE);
				gui.DrawTexture(609,206,177,21, IMAGE_TYPE.TEX_DISABLEPLATE);
				GUI.enabled = true;
			}
		}
		#endregion
		
		#region SOUND_CODE
		if(gui.Button(108,296,90,90,IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL ,IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE ))
		{
			// soundCount 1 means sound on; the 88-wide strip holds two 44-wide frames.
			soundCount--;
			if(soundCount<0)
			{
				soundCount=1;
			}
		}
		
		if(gui.Button(371,296,90,90,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL ,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE ))
		{
			soundCount++;
			if(soundCount>1)
			{
				soundCount=0;
			}
		}
		gui.BeginGroup(258,329,44,20,"");
		gui.DrawTexture((-44*soundCount),0,88,20, IMAGE_TYPE.TEX_SOUND_SPRITE);
		gui.EndGroup();
		#endregion
		
		#region COMMENTARY_CODE
		if(gui.Button(521,296,90,90,IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL ,IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE ))
		{
			commentraryCount--;
			if(commentraryCount<0)
			{
				commentraryCount=1;
			}
		}
		
		if(gui.Button(784,296,90,90,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL ,IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE ))
		{
			commentraryCount++;
			if(commentraryCount>1)
			{
				commentraryCount=0;
			}
		}
		
		gui.BeginGroup(674,329,44,20,"");
		// Commentary uses the same on/off sprite as sound.
		gui.DrawTexture((-44*commentraryCount),0,88,20, IMAGE_TYPE.TEX_SOUND_SPRITE);
		gui.EndGroup();
		#endregion
		
		#region CANCEL
		// Cancel throws away unsaved changes by reloading every counter from PlayerPrefs and
		// returns to the in-game state if a match controller exists, otherwise to the main menu.
		if(gui.Button(111,532,165,69,IMAGE_TYPE.BTN_SETTINGS_CANCEL_NORMAL ,IMAGE_TYPE.BTN_SETTINGS_CANCEL_ACTIVE ))
		{
			AdmobAdapter.Instance.CancelInterstitialAtSettings();
			setTimeScale(1);
			if(isFunMode == false)
			{
				// Save writes cameraCount plus one, so one is taken off here to recover the chosen
				// view.
				cameraCount = PlayerPrefs.GetInt("cameraCount") -1;
				controlCount = PlayerPrefs.GetInt("controlCount");

				isBackview = (cameraCount == 0)? false : true;
				if(isBackview)
				{
					FlurryIntegration.SharedInstance.LogEventsFlurry(""+ANALYTICS_EVENTS.CAMERA_BACK_VIEW);
				}
				else FlurryIntegration.SharedInstance.LogEventsFlurry (""+ANALYTICS_EVENTS.CAMERA_FRONT_VIEW);
			}
			// A stored 0 means on, so it maps to counter value 1.
			soundCount = (PlayerPrefs.GetInt("soundON") == 0)?1:0;
			commentraryCount = (PlayerPrefs.GetInt("commentaryON") == 0)?1:0;
			Debug.Log ("Loaded Level " + Application.loadedLevelName);
			
			
			if(InGamecontroller.SharedInstance == null)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			}
			else
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			}	
		}
		
		if(gui.Button(621,532,258,69,IMAGE_TYPE.BTN_SETTINGS_SAVE_NORMAL ,IMAGE_TYPE.BTN_SETTINGS_SAVE_ACTIVE ))
		{
			OnSettingButtonsaveChanges();
		}
	}
	#endregion
	
	/// <summary>
	/// Applies the counters. Camera and control choices are stored and mapped to input flags only
	/// outside fun mode, while sound, commentary and the live-score setting are handled in every
	/// mode.
	/// </summary>
	public void OnSettingButtonsaveChanges ()
	{
		setTimeScale(1);
		MySound.SharedInstance.setSoundMode((soundCount == 1 )? true : false);
		MySound.SharedInstance.setCommentaryMode((commentraryCount == 1 )? true : false);
		
		if(isFunMode == false)
		{

		PlayerPrefs.SetInt("cameraCount",cameraCount + 1);

		// 0 is swipe to hit, 1 is tap buttons, 2 is joystick; exactly one mode is active after the
		// switch.
		switch(controlCount)
		{
		case 0:	
		{
			isButtonMode  = false;
			isJoyStickMode = false;

			FlurryIntegration.SharedInstance.LogEventsFlurry(""+ANALYTICS_EVENTS.SWIPE_TO_HIT);
		}break;
			
		case 1:	
		{
			isButtonMode = true;
			isJoyStickMode = false;

			FlurryIntegration.SharedInstance.LogEventsFlurry(""+ANALYTICS_EVENTS.TAP_TO_HIT);
		}break;
			
		case 2:	
		{
			isButtonMode  = false;
			isJoyStickMode = true;

			FlurryIntegration.SharedInstance.LogEventsFlurry(""+ANALYTICS_EVENTS.JOYSTICK_CONTROL);
		}break;
		}
		
		PlayerPrefs.SetInt("controlCount",controlCount);
		if(isBackview)
		{
			FlurryIntegration.SharedInstance.LogEventsFlurry(""+ANALYTICS_EVENTS.CAMERA_BACK_VIEW);
		}
		else FlurryIntegration.SharedInstance.LogEventsFlurry (""+ANALYTICS_EVENTS.CAMERA_FRONT_VIEW);
		}
		//-------------------------------------------------------------------------------------------------
		PlayerPrefs.SetInt("LiveScoreON",LiveScoreCount); 
		// The state change is delayed by half a second through WaitFortap, not made at once.
		StartCoroutine ( WaitFortap());
	}
	

	/// <summary>
	/// Clears login, reward and weekly-tournament values stored in PlayerPrefs, stops menu and
	/// crowd music, and resets match prefs. Only a non-guest IPL player with today's login flag set
	/// stays on the current state with the IPL loader shown; other users go to the main menu.
	/// </summary>
	private void settingsLogOut()
	{
		if(PlayerPrefs.GetInt("isTodayMatchLogin") == 1 && PlayerPrefs.GetInt("isLoginAsGuest") == 0 && isPlayingIPL == true)
		{
			PlayerPrefs.SetString("isPlayedCurrentT20", "yes");
			IGameLoading._loadingmanager.SetLoaderForIPL(true);
			isUserAllowToLogOut = true;
		}
		
		PlayerPrefs.SetInt("UniqueUser",0);
		PlayerPrefs.SetInt("UserPreviousIPlRuns",0);
		
		IsIPLRewarded = false;
		PlayerPrefs.SetInt("isLoginAsFacebookUser",0);
		PlayerPrefs.SetString("NewFacebookUser" , "yes");
		PlayerPrefs.SetString("isSucessfulLogin","no");
		PlayerPrefs.SetString("ServerLoginCredit" , "no");
		PlayerPrefs.SetString("CheckFirstTimeForUser","no");
		PlayerPrefs.SetString("PrevLoginFbID","0");
		PlayerPrefs.SetInt("WCurrentMatchRunsSET",0);
		PlayerPrefs.SetInt ("Weekly_Tournament_TotalRuns",0);
		PlayerPrefs.SetInt ("WTotal_PowerUp",0);
		
		if(PlayerPrefs.GetInt("isTodayMatchLogin") != 1 || PlayerPrefs.GetInt("isLoginAsGuest") == 1 || isPlayingIPL == false)
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
		issavedata = false;
		
		PlayerPrefs.SetString("firstTimeUser","yes");
		// Each sound is stopped only if the object it plays on exists.
		if(Camera.main != null){
			MySound.StopSound(SOUND_CLIP.MAIN_MENU, Camera.main.transform);
		}
		if(InGamecontroller.SharedInstance != null)
		{
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC, InGamecontroller.SharedInstance.transform);}
		
		PlayerPrefs.SetInt ("WisShowGameSaveDataPopup",0);
		IngameFlag = false;
		
		ResetNormalMatchPrefs();
		ResetWeeklyMatchPrefs();
		
		if(PlayerPrefs.GetString("ServerLoginCredit") == "yes")
		{
			PlayerPrefs.SetString("ServerLoginCredit" , "no");
			PlayerPrefs.SetString("CheckFirstTimeForUser","no");
		}
		else
		{
			PlayerPrefs.SetString("ServerLoginCredit" , "no");
			PlayerPrefs.SetString("CheckFirstTimeForUser","no");
		}
		
		isTryToConnectServer=false;
		
		GetRewardCoinsInfo();
		
	}
	
	/// <summary>
	/// Waits 0.5 seconds, resumes sound if the stored sound flag is 0 (on), then returns to the
	/// in-game or main-menu state as Cancel does.
	/// </summary>
	IEnumerator WaitFortap ()
	{
		yield return new WaitForSeconds(0.5f);
		Debug.Log ("Loaded Level " + Application.loadedLevelName);
		
		bool soundON =PlayerPrefs.GetInt("soundON") == 0 ?  true : false;
		bool commentaryON = PlayerPrefs.GetInt("commentaryON") == 0 ? true : false;
		if(soundON)
		{
			MySound.SharedInstance.ResumeSound();
		}
		if(InGamecontroller.SharedInstance == null)
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
		else
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
		}	
	}
	
	/// <summary>
	/// Switches the state first and then loads the "MainMenu" scene after a 0.9 second delay.
	/// </summary>
	IEnumerator WaitFortapToMainMenu () 
	{
		yield return new WaitForSeconds(0.9f);
		GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		Application.LoadLevel("MainMenu");
	}
	
	IEnumerator WaitFortapToInGame (float waitTime) 
	{
		yield return new WaitForSeconds(waitTime);
		GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
	}
	
	/// <summary>
	/// Placeholder screen; Back returns to whatever state came before.
	/// </summary>
	public void MultiPlayer()
	{
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMING_SOON);
		if(gui.Button(113,530,163,68,IMAGE_TYPE.BTN_BACK_NORMAL ,IMAGE_TYPE.BTN_BACK_ACTIVE ))
		{
			GameStates.SetCurrent_State_TO(GameStates.previousState);
		}
	}
	/// <summary>
	/// Back also hides the loading overlay if the loading manager exists.
	/// </summary>
	public void LeaderBoard()
	{
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		if(gui.Button(111,531,163,68,IMAGE_TYPE.BTN_BACK_NORMAL ,IMAGE_TYPE.BTN_BACK_ACTIVE ))
		{
			GameStates.SetCurrent_State_TO(GameStates.previousState);
			
			if(IGameLoading._loadingmanager != null)
			{
				IGameLoading._loadingmanager.SetLoader(false);
			}
		}
		gui.DrawTexture(210, 39, 291, 31, IMAGE_TYPE.TEX_LEADERBOARD_TEXT);
		gui.DrawTexture(100,15,84,85,IMAGE_TYPE.BTN_LEADERBOARD_NORMAL);
		
		gui.DrawTexture(33, 119, 861, 66, IMAGE_TYPE.TEX_LEADERBOARD_POWERSTRIP);
		gui.DrawTexture(33, 187, 861, 362, IMAGE_TYPE.TEX_LEADERBOARD_FRAME);
	}
	
	/// <summary>
	/// Later checks overwrite earlier ones, so the highest owned bat wins: with Bat0 and Bat2 both
	/// "true" the multiplier is 8 and BatNo is 2.
	/// </summary>
	public void GetBatIcon()
	{
		if(Bat0.Equals("true"))
		{BatPowerMultiplier = 2; BatNo = 0;}
		if(Bat1.Equals("true"))
		{BatPowerMultiplier = 4; BatNo = 1;}
		if(Bat2.Equals("true"))
		{BatPowerMultiplier = 8; BatNo = 2;}
	}
	
	/// <summary>
	/// Sets the bat multiplier first, because every coin formula below scales runs by it.
	/// </summary>
	public void GetBatCoins()
	{
		#region Get Bat Information
		if(Bat0.Equals("true"))
		{BatPowerMultiplier = 2; BatNo = 0;}
		
		if(Bat1.Equals("true"))
		{BatPowerMultiplier = 4; BatNo = 1;}
		
		if(Bat2.Equals("true"))
		{BatPowerMultiplier = 8; BatNo = 2;}
		#endregion
		
		// IPL and weekly matches report or add up runs and award no coins here.
		if(isPlayingIPL)
		{
			PostTotalRunIplToServer();
			PlayerPrefs.SetString("isPlayedCurrentT20", "yes");	
			PostIPLDataToServer();			
		}
		
		else if(isPlayingWeekly_Tournament)
		{
			CurrentMatchRuns = PlayerPrefs.GetInt("WCurrentMatchRunsSET");
			
			// With 300 runs stored and 45 this match, the new weekly total saved is 345.
			Weekly_Tournament_TotalRuns = PlayerPrefs.GetInt("Weekly_Tournament_TotalRuns") + CurrentMatchRuns;
			
			CurrentMatchRuns = 0;
			PlayerPrefs.SetInt("Weekly_Tournament_TotalRuns",Weekly_Tournament_TotalRuns);
		}
		else if (isPlayingTournament )//tournament
		{
			// A draw returns the bet. A win pays double the bet plus a run bonus, and a loss adds
			// nothing.
			if(isMatchDraw == true)
			{
				Total_Coins += PlayerPrefs.GetInt(DataPrefix+"BetValue");					
				
			}
			else
				
				if(isPlayerTeamWin == true && isMatchDraw == false && playerTournamentRoundIndex >=4)
			{
				// Round 4 or later is the final: bet 100, 40 runs and multiplier 4 give 200 + 160
				// + 1000 = 1360 coins, plus a star.
				Total_Coins +=(PlayerPrefs.GetInt(DataPrefix+"BetValue")*2) + ((CurrentMatchRuns * BatPowerMultiplier)+1000);
				StarCount++;					
				
			}
			else	
				if(isPlayerTeamWin == true && isMatchDraw == false)
			{
				
				if(isPlayerBatting == true )
				{
					Total_Coins +=(PlayerPrefs.GetInt(DataPrefix+"BetValue")*2) + (CurrentMatchRuns * BatPowerMultiplier);	
					
				}
				else
				{
					// When bowling, the bonus is the margin under the target: target 120, 90
					// conceded and multiplier 2 give 200 + 60 = 260.
					Total_Coins +=(PlayerPrefs.GetInt(DataPrefix+"BetValue")*2) + ((TargetRuns - CurrentMatchRuns) * BatPowerMultiplier);	
					
				}					
			}
		}
		else
			if(isMatchDraw == true)
		{
			Total_Coins += PlayerPrefs.GetInt(DataPrefix+"BetValue");					
		}
		else if(isPlayerTeamWin == true && isMatchDraw == false)
		{			
			if(isPlayerBatting == true )
			{
				Total_Coins +=(PlayerPrefs.GetInt(DataPrefix+"BetValue")*2) + (CurrentMatchRuns * BatPowerMultiplier);			}
			else
			{
				Total_Coins +=(PlayerPrefs.GetInt(DataPrefix+"BetValue")*2) + ((TargetRuns - CurrentMatchRuns) * BatPowerMultiplier);			}
		}
		
		#region Saving Local Coins
		// Coins are saved on every path, including IPL and weekly matches where they were not
		// changed.
		PlayerPrefs.SetInt("Initial_coin",Total_Coins);
		Total_Coins = PlayerPrefs.GetInt("Initial_coin");
		
		// The event is logged only when a positive reward goal has been reached.
		if(PlayerPrefs.GetInt("CurrentRewardCoins") >= PlayerPrefs.GetInt("ToEarnRewardMoney") && PlayerPrefs.GetInt("ToEarnRewardMoney") > 0)
			
		{
			{
				FlurryIntegration.SharedInstance.LogEventsFlurry(""+ANALYTICS_EVENTS.WEEKLY_TOURNAMENT_2000RUNS_COMPLETE);
			}
			
		}		
		#endregion
	}
	
	/// <summary>
	/// Only one to three stars draw a label; any other count draws nothing.
	/// </summary>
	public void GetAchievementsStar()
	{
		switch(StarCount)
		{
		case 1: gui.Label(10,20,200,200,"One Star Rated"); break;
		case 2: gui.Label(10,20,200,200,"Two Star Rated"); break;			
		case 3: gui.Label(10,20,200,200,"Three Star Rated"); break;
		}	
		
	}
	
	/// <summary>
	/// Bowling-only matches add no runs, but the total is still saved.
	/// </summary>
	public void GetTotalRuns()
	{
		int previousTotalRuns = Total_Runs;
		if(isBattingOnly)
		{
			Total_Runs += CurrentMatchRuns;
		}
		else if (isBowlingOnly){	
		}
		else if (isBattingBowling)
		{
			GetTotalRuns_isBattingBowling();
		}
		
		PlayerPrefs.SetInt("Total_Runs", Total_Runs);
		
		// A star is added only on the call where the total first goes over 5000.
		if(previousTotalRuns <= 5000 && Total_Runs > 5000)
		{
			StarCount++;
		}
	}
	
	/// <summary>
	/// A batting player adds the runs scored, while a bowling player adds one less than the target,
	/// so a target of 150 adds 149.
	/// </summary>
	public void GetTotalRuns_isBattingBowling (){
		if(isPlayerBatting == true)
		{
			Total_Runs += CurrentMatchRuns;
		}
		else
		{
			Total_Runs += (TargetRuns-1);
		}
	}
	
}
