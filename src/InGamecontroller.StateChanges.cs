/*
 * Drives the in-game match flow through one state-change method. A caller passes the next
 * INGAME_STATES value; listeners are told old and new state, the new state is stored, and a switch
 * swaps the per-state handler delegate and sets up that phase. Setup touches shared singletons
 * (GameManager, BatsmanScript, BowlerScript, BallScript, CameraManager, Umpire, WicketKeeper),
 * stored PlayerPrefs keys and the time scale. Several cases call this method again from inside
 * themselves, so one call can run two or more setups in a row. Unless a case returns early, an ad
 * helper runs at the end when PokketCoinsEarned is 0.
 */
using UnityEngine;
using System;
using LitJson;
using UnityEngine.UI;
using UnityEngine.Purchasing;

using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using UnityEngine.SocialPlatforms;
public partial class InGamecontroller : MonoBehaviour
{
	public void setCurrentInGameStateTo (INGAME_STATES state)
	{
		// A repeat of the current state is ignored only in fun mode while IngameFlag is false; in
		// any other mode, asking for the state already active runs its setup again.
		if ((currentState == state) && GameManager.SharedInstance.isFunMode && !GameManager.SharedInstance.IngameFlag) {
			return;
		}
		// Listeners get the old state and the new one, so they fire before currentState changes
		// and can still read the state being left.
		if (InGamecontrollerOnStateChanged != null) {
			InGamecontrollerOnStateChanged (currentState, state);
		}
		currentState = state;

		// Each case sets _currentState to that phase's handler; NONE, UMPIRE_DECISION and
		// BOWLER_CELEBRATION set it to null, leaving no handler.
		switch (currentState) {
		case INGAME_STATES.NONE:
			_currentState = null;
			break;
		case INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW:
			_currentState = showEntireGroundView;
			// Game speed is forced back to normal here and in the other setup cases that check it,
			// because the tutorial cases and RESET_FUN_MODE set it to 0.
			if (Time.timeScale != 1) {
				GameManager.SharedInstance.setTimeScale (1);
			}
			_instance = null;
			setTeamTextures ();
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.SHOW_ENTIRE_GROUND_VIEW);
            MySound.playSound (SOUND_CLIP.INGAME_CROWD_MUSIC, transform);
			isDisplayHud = false;
			break;
		case INGAME_STATES.TOSS_SCREEN:
			if (Time.timeScale != 1) {
				GameManager.SharedInstance.setTimeScale (1);
			}
			// Moves the stadium to a fixed offset for the toss scene; BATSMAN_ENTERING_GROUND and
			// the mode setup cases put it back at the origin.
			GameObject.FindGameObjectWithTag ("Stadium").transform.position = new Vector3 (-704.0104f, 0, 0);
			// Resources.Load returns the shared material asset, so giving it a new main texture
			// changes it for every renderer that uses that material.
			umpireMaterial = Resources.Load ("Materials/Cricket_Umpire_01")as Material;
			umpireMaterial.mainTexture = Resources.Load ("TEXTURES/CricketTeamTextures/Umpire/Cricket_Umpire") as Texture2D;
			// The three toss models are created here and kept in fields, because TOSS_RESULT stops
			// their animations and START_BATSMAN_SELECT_SCREEN destroys them; TOSS_RESULT
			// therefore needs TOSS_SCREEN to have run first.
			TossUmpireObject = Instantiate (Resources.Load ("Toss/Toss - Umpire") as GameObject);
			TossPlayerCaptain = Instantiate (Resources.Load ("Toss/Toss - Player_Captain") as GameObject);
			TossOpponentCaptain = Instantiate (Resources.Load ("Toss/Toss -Opponent_Captain") as GameObject);
			setTeamTextures ();
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.TOSS_CAMERA);
			_currentState = TossScreen;
			break;
		case INGAME_STATES.TOSS_RESULT:
			if (Time.timeScale != 1) {
				GameManager.SharedInstance.setTimeScale (1);
			}
			_currentState = TossResult;
			TossUmpireObject.GetComponent<Animation> ().Stop ();
			TossPlayerCaptain.GetComponent<Animation> ().Stop ();
			TossOpponentCaptain.GetComponent<Animation> ().Stop ();
			GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
			// Random.Range with ints excludes the top value, so 0 to 99 are drawn and the player
			// wins the toss with 60 of 100 values. When the opponent wins, a second draw gives 40
			// of 100 for choosing to bowl, which stores the player as batting (1).
			if (UnityEngine.Random.Range (0, 100) < 60) {
				playerWinToss = true;
			} else {
				playerWinToss = false;
				if (UnityEngine.Random.Range (0, 100) < 40) {
					opponentSelectToBat = false;
					PlayerPrefs.SetInt (DataPrefix + "isPlayerBatting", 1);
				} else {
					opponentSelectToBat = true;
					PlayerPrefs.SetInt (DataPrefix + "isPlayerBatting", 0);
				}
			}
			// After a won toss this reads back whatever isPlayerBatting was already stored, since
			// only the lost-toss branch writes it.
			isPlayerBatting = PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 0 ? false : true;
			if (!playerWinToss) {
				GameManager.SharedInstance.selectBatsman = true;
				showPlayerSelectScreenAtStart = true;
				// After a lost toss there is no choice for the player, so batsman selection is
				// queued to start after 4 seconds.
				setCurrentInGameStateAfter (INGAME_STATES.START_BATSMAN_SELECT_SCREEN, 4f);
			}
			break;
		case INGAME_STATES.TARGET_SCREEN:
			_currentState = TargetScreeen;
			GameManager.SharedInstance.SetGameLevel ();
			// Maps Total_level to a difficulty tier: up to 5 gives 0, 6 to 10 gives 1, 11 to 15
			// gives 2. Above 15 no branch runs and the stored DifficultyIndex is left as it was.
			if (PlayerPrefs.GetInt ("Total_level") <= 5) {
				PlayerPrefs.SetInt ("DifficultyIndex", 0);
            }
            
            else if (PlayerPrefs.GetInt ("Total_level") <= 10) {
				PlayerPrefs.SetInt ("DifficultyIndex", 1);
            }
            else if (PlayerPrefs.GetInt ("Total_level") <= 15) {
				PlayerPrefs.SetInt ("DifficultyIndex", 2);
			}
			GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
			if (GameManager.SharedInstance.isPlayingQuickChallenges) {
				TotalOversToPlay = PlayerPrefs.GetInt (DataPrefix + "TotalOversToPlay");
				// Quick challenges take the target from the table of the selected league, indexed
				// by the option picked on the swipe menu; a league number outside 1 to 5 leaves
				// TargetRuns unchanged.
				switch (GameManager.SharedInstance.LeagueSelectedNo) {
				case 1:
					TargetRuns = TargetRuns_QC1 [SwipeScrollableObjects2.currentSelectedOption];
					break;
				case 2:
					TargetRuns = TargetRuns_QC2 [SwipeScrollableObjects2.currentSelectedOption];
					break;
				case 3:
					TargetRuns = TargetRuns_QC3 [SwipeScrollableObjects2.currentSelectedOption];
					break;
				case 4:
					TargetRuns = TargetRuns_QC4 [SwipeScrollableObjects2.currentSelectedOption];
					break;
				case 5:
					TargetRuns = TargetRuns_QC5 [SwipeScrollableObjects2.currentSelectedOption];
					break;
				}
			} else {
				// The array holds a low and high per-over rate for each tier, read at index tier*2
				// and tier*2+1, with 1 added to the high end. For tier 1 the range is 8.8 to 11;
				// over 5 overs that gives a target of about 44 to 55 runs after truncation to int.
				float[] difficultyArray = new float[]{ 7.4f, 8.5f, 8.8f, 10f, 12f, 18f };
				float lowerBound = difficultyArray [PlayerPrefs.GetInt ("DifficultyIndex") * 2];
				float upperBound = difficultyArray [PlayerPrefs.GetInt ("DifficultyIndex") * 2 + 1] + 1;
				TargetRuns = (int)(UnityEngine.Random.Range (lowerBound, upperBound) * PlayerPrefs.GetInt (DataPrefix + "TotalOversToPlay"));
			}
			break;
		case INGAME_STATES.START_BATSMAN_SELECT_SCREEN:
			_currentState = startBatsMenSelectScreen;
			Destroy (TossUmpireObject);
			Destroy (TossPlayerCaptain);
			Destroy (TossOpponentCaptain);
			GameManager.SharedInstance.selectBatsman = true;
			showPlayerSelectScreenAtStart = true;
			GameStates.SetCurrent_State_TO (GAME_STATE.START_BATSMAN_SELECT_SCREEN);
			break;
		case INGAME_STATES.BOWLER_RETURN_BACK:
			_currentState = bowlerReturnBack;
			BatsmanScript.SharedInstance.insideCrease = true;
			spawnFielders ();
			// The flag is raised before StopAllCoroutines, which stops every coroutine running on
			// this component, and the call just below re-enters this method for SHOW_PITCH.
			stopCoroutine = true;
			StopAllCoroutines ();
			// After this nested call currentState reads SHOW_PITCH, and the listeners and the
			// closing ad check have already run once for it; the over details, runner and batsman
			// starts below run after the pitch setup.
			setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
			if (BowlerScript.SharedInstance.BowlerObject != null) {
				setOverDetails ();
			}
			if (Runner.SharedInstance != null) {
				Runner.SharedInstance.StartRunner ();
			}
			if (BatsmanScript.SharedInstance != null) {
				BatsmanScript.SharedInstance.StartBatsMan ();
			}
			break;
		case INGAME_STATES.TUTORIAL_BATTING:
			// Both tutorial cases create the image viewer and then set its page count through its
			// singleton, so the prefab must set ImageDisplay.SharedInstance as it is created.
			// Batting uses 8 pages with a swipe maximum of 7, one less than the page count.
			Instantiate (Resources.Load ("Prefabs/ImageDisplay") as GameObject);
			GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
			ImageDisplay.SharedInstance.totalScreens = 8;
			SwipeControl1.SharedInstance.maxValue = 7;
			_currentState = battingTutorial;
			GameManager.SharedInstance.battingScreenCount = 1;
			PlayerPrefs.SetInt ("showBattingtutorial", -1);
			// The key was just set to -1, so reading it back always gives false: entering the
			// tutorial marks it as seen.
			showBattingtutorial = PlayerPrefs.GetInt ("showBattingtutorial") == 0 ? true : false;
			isDisplayHud = false;
			StopAllCoroutines ();
			BallScript.SharedInstance.BallCursor.GetChild (0).GetComponent<Renderer> ().enabled = false;
			// A time scale of 0 pauses physics and timed motion while the tutorial pages are
			// shown.
			GameManager.SharedInstance.setTimeScale (0f);	
			break;
		case INGAME_STATES.TUTORIAL_BOWLING:
			Instantiate (Resources.Load ("Prefabs/ImageDisplay") as GameObject);
			GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
			ImageDisplay.SharedInstance.totalScreens = 5;
			SwipeControl1.SharedInstance.maxValue = 4;
			_currentState = bowlingTutorial;
			GameManager.SharedInstance.bowlingScreenCount = 6;
			PlayerPrefs.SetInt ("showBowlingTutorial", -1);
			// Same write-then-read as the batting tutorial: -1 is stored, so showBowlingTutorial
			// becomes false and the tutorial is not offered again.
			showBowlingTutorial = PlayerPrefs.GetInt ("showBowlingTutorial") == 0 ? true : false;
			isDisplayHud = false;
			StopAllCoroutines ();
			// The bowling tutorial shows the ball cursor's first child, while the batting and
			// fun-mode tutorials hide it.
			BallScript.SharedInstance.BallCursor.GetChild (0).GetComponent<Renderer> ().enabled = true;
			GameManager.SharedInstance.setTimeScale (0f);
			break;
		case INGAME_STATES.TUTORIAL_FUNMODE:
			_currentState = funModeTutorial;
			GameManager.SharedInstance.battingScreenCount = 4;
			PlayerPrefs.SetInt ("showFunModeTutorial", -1);
			showFunModeTutorial = PlayerPrefs.GetInt ("showFunModeTutorial") == 0 ? true : false;
			isDisplayHud = false;
			StopAllCoroutines ();
			BallScript.SharedInstance.BallCursor.GetChild (0).GetComponent<Renderer> ().enabled = false;
			GameManager.SharedInstance.setTimeScale (0f);
			break;
		case INGAME_STATES.SHOW_PITCH:
			_currentState = showPitch;
			// SHOW_PITCH is the reset point between deliveries: it clears per-ball timers, shot
			// flags and button states before the next ball is set up.
			waittoTap = 0;
			waittoChangeSide = 0;
			BallScript.isHittedOnSlow = false;
			showLaftButton = false;
			showStrokeButton = false;
			// After the stumps were hit the broken set is removed at once and a new one is created
			// from the stumps prefab. DestroyImmediate clears the old clone before the new one
			// exists, and the reset is driven through Stumps.SharedInstance.
			if (Stumps.SharedInstance.isStumpHit) {
				DestroyImmediate (GameObject.Find ("Stumps_Batsman(Clone)"));
				Instantiate (stumps);
				Stumps.SharedInstance.play (STUMPS_ANIMATION.NORMAL);
				Stumps.SharedInstance.isStumpHit = false;
			}
			showBackView = true;
			isLaftShot = false;
			isLaftButtonClicked = false;
			isDisplayHud = true;
			isEnableFieldingSelection = true;
			takeRunDecision = false;
			BallIndicatorScript.SharedInstance.initCursorPos ();
			movedownRunRate ();
			if (!GameManager.SharedInstance.isFunMode) {
				BatsmanScript.SharedInstance.objSwipe.joystick.ResetJoystickPosition ();
			}
			// The ball is reset only when both singletons exist, the bowler has not released it
			// and useTranslate is -1.
			if (BallScript.SharedInstance != null && BowlerScript.SharedInstance != null && !BowlerScript.SharedInstance.releaseBall && BallScript.SharedInstance.useTranslate == -1) {
				BallScript.SharedInstance.resetBallVariables ();
			}
			// The free hit flag is cleared only when isResetFreeHitFlag is set, so a free hit can
			// carry over to the ball that follows a no ball.
			if (isResetFreeHitFlag) {
				isFreeHit = false;
			}
			if (BowlerScript.SharedInstance.BowlerObject != null) {
				setOverDetails ();
			}
			SaveIngameMatchPrefs ();
			resetPlayers ();
			// Match prefs are saved, players and power-ups reset and the match status checked
			// before the no-ball effect and the camera change below.
			CheckGameStatus ();
			resetPowerUps ();
			MySound.playSound (SOUND_CLIP.INGAME_CROWD_MUSIC, transform);
			if (BallIndicatorScript.SharedInstance.isNoBall) {
				Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_FREE_HITS);
				Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL);
			}
			// The batsman is sent to IDLE_STAND unless already standing or celebrating a century;
			// fun mode leaves the batsman state alone.
			if (BatsmanScript.SharedInstance.currentState != BATSMAN_STATES.IDLE_STAND && BatsmanScript.SharedInstance.currentState != BATSMAN_STATES.CENTURY && !GameManager.SharedInstance.isFunMode) {
				BatsmanScript.SharedInstance.setCurrentStateTo (BATSMAN_STATES.IDLE_STAND);
			}
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.SHOW_PITCH);
			// The control tutorial prefab appears only when the player bats, showBattingtutorial
			// is not 0 and ShowControlBattingTutorial is still 0 (its default when unset).
			if (isPlayerBatting && PlayerPrefs.GetInt ("showBattingtutorial") != 0 && PlayerPrefs.GetInt ("ShowControlBattingTutorial", 0) == 0) {
				GameObject Tutorial = Instantiate (Resources.Load ("Prefabs/Tutorial/PfTutorial") as GameObject);
				GameManager.SharedInstance._IsBattingTutorialShown = true;
				Debug.LogError ("Show Tutorial");
			}
			break;
		case INGAME_STATES.SET_GAMEPLAY:
			_currentState = setGamePlay;
			isLaftShot = false;
			isLaftButtonClicked = false;
			if (isPlayerBatting) {
				showSideSelectionBtn = false;
				// When the player bats, the bowler side is drawn from 0 to 99 and values up to 80
				// give the left side, so 81 of 100 draws pick left. When the player bowls, the
				// side buttons are shown instead.
				isLeftSideBowler = UnityEngine.Random.Range (0, 100) <= 80 ? true : false;
				Runner.SharedInstance.spawnRunner ();
			} else
				showSideSelectionBtn = true;
			
			showBackView = false;
			// Outside fun mode the batsman goes into the stance-to-tap move unless already in
			// IDLE_TAP.
			if (BatsmanScript.SharedInstance.currentState != BATSMAN_STATES.IDLE_TAP && !GameManager.SharedInstance.isFunMode) {
				BatsmanScript.SharedInstance.setCurrentStateTo (BATSMAN_STATES.IDLE_STAND_TO_TAP);
			}
			WicketKeeper.SharedInstance.setCurrentStateTo (WICKET_KEEPER_STATES.GET_READY);
			break;
		case INGAME_STATES.READY_TO_PLAY:
			_currentState = readyToPlay;
			break;
		case INGAME_STATES.SET_BALL_CURSOR:
			_currentState = setBallCursor;
			break;
		case INGAME_STATES.SET_BOWLING_SPEED:
			_currentState = setBowlingSpeed;
			break;
		case INGAME_STATES.SET_SPIN_DIR:
			_currentState = setSpinDirection;
			// Fielding changes and the side buttons are closed once spin direction is being set,
			// and the tap-to-play prompt is shown.
			isEnableFieldingSelection = false;
			showSideSelectionBtn = false;
			isShowTapToPlay = true;
			break;
		case INGAME_STATES.START_BOWLING:
			_currentState = startBowling;
			BallScript.SharedInstance.BallCursor.GetChild (0).GetComponent<Renderer> ().enabled = true;
			if (BowlerScript.SharedInstance != null) {
				BowlerScript.SharedInstance.setCurrentStateTo (BOWLER_STATES.IDLE_TO_RUN_POSE);
			}
			isEnableFieldingSelection = false;
			isShowTapToPlay = false;
			// Each delivery adds a 0 to the wicket, four and six lists, so the three lists grow by
			// one entry per ball bowled.
			SharedInstance.WicketSequenceList.Add (0);
			SharedInstance.FourSequenceList.Add (0);
			SharedInstance.SixSequenceList.Add (0);
			GameManager.SharedInstance.setSettingParameters ();
			break;
		case INGAME_STATES.UMPIRE_DECISION:
			_currentState = null;
			takeRunDecision = false;
			break;
		case INGAME_STATES.BATSMAN_DISSAPOINTMENT_STATE:
			_currentState = dissapointMent;
			resetPlayers ();
			BatsmanScript.SharedInstance.setCurrentStateTo (BATSMAN_STATES.DISSAPOINTMENT);
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.DISSAPOINTMENT_Camera);
			isDisplayHud = false;
            MySound.playSound (SOUND_CLIP.INGAME_CROWD_MUSIC, transform);
			break;
		case INGAME_STATES.BATSMAN_EXIT_GROUND:
            // WicketCount % 2 == 0 holds for 0, 2, 4 and so on; the interstitial is shown at those
            // counts only while PokketCoinsEarned is 0.
            if(WicketCount % 2 == 0 && PlayerPrefs.GetInt("PokketCoinsEarned") == 0)
                AdmobAdapter.Instance.ShowInterstitialAtBatsmenExit2Wickets();

			_currentState = ExitGround;
			GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
			BallScript.SharedInstance.setBallVelocitToZero ();
			BatsmanScript.SharedInstance.setCurrentStateTo (BATSMAN_STATES.EXIT_GROUND);
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.EXIT_GROUND_CAMERA);
			isDisplayHud = false;
			if (BowlerScript.SharedInstance.BowlerObject != null) {
				setOverDetails ();
			}
			// In the two tournament modes there is no exit walk-off flow: the out flag and its
			// stored key are cleared, coroutines on GameManager are stopped and play goes straight
			// back to the pitch. Other modes show a duck or no effect and open batsman selection
			// after 5 seconds.
			if (GameManager.SharedInstance.isPlayingWeekly_Tournament || GameManager.SharedInstance.isPlayingIPL) {
				GameManager.SharedInstance.selectBatsman = true;
				if (PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 1) {
					GameStates.SetCurrent_State_TO (GAME_STATE.BATSMAN_SELECT_SCREEN);
					BowlerScript.SharedInstance.SetBowlerDetailsObject ();
				}
				BatsmanScript.SharedInstance.isBatsManOut = false;
				// The out flag is stored under the mode-prefixed key in the normal group or when
				// DataPrefix is "IPL", and under the shared "WisBatsManOutSET" key otherwise.
				if (PlayerPrefs.GetInt ("GroupNormal") == 1 || DataPrefix.Equals ("IPL")) {
					PlayerPrefs.SetInt (DataPrefix + "isBatsManOutSET", 0);
				} else {
					PlayerPrefs.SetInt ("WisBatsManOutSET", 0);
				}
				GameManager.SharedInstance.stopAllCoroutine = true;
				GameManager.SharedInstance.StopAllCoroutines ();
				SharedInstance.setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
			} else if (BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns == 0) {
				Effects.SharedInstance.DisplayEffect (EFFECTS.DUCK_ANIMATION);
				GameManager.SharedInstance.setGameStateAfter (GAME_STATE.BATSMAN_SELECT_SCREEN, 5f);
			} else {
				Effects.SharedInstance.DisplayEffect (EFFECTS.NONE);
				GameManager.SharedInstance.setGameStateAfter (GAME_STATE.BATSMAN_SELECT_SCREEN, 5f);
			}
			// The innings or match may be over when all overs are bowled, 10 wickets have fallen,
			// or the chasing side has reached the target. In the chase case MatchEnd is cleared
			// before CheckGameStatus runs.
			if (NoOfOversDone >= TotalOversToPlay || WicketCount >= 10 || (inningChange && CurrentMatchRuns >= TargetRuns)) {
				if (inningChange && CurrentMatchRuns >= TargetRuns) {
					MatchEnd = false;	
				}
				CheckGameStatus ();
			}
            MySound.playSound (SOUND_CLIP.INGAME_CROWD_MUSIC, transform);
			break;
		case INGAME_STATES.BATSMAN_ENTERING_GROUND:
			_currentState = EnteringGroundState;
			if (Time.timeScale != 1) {
				GameManager.SharedInstance.setTimeScale (1);
			}
			_instance = null;
			GameObject.FindGameObjectWithTag ("Stadium").transform.position = Vector3.zero;
			// Clearing the batsman and runner objects before ActivateBatsMen makes the next
			// batsman and runner come from that call.
			BatsmanScript.SharedInstance.BatsmanObject = null;
			BatsmanScript.SharedInstance.RunnerObject = null;
			GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
			setTeamTextures ();
			ActivateBatsMen ();
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.BATSMAN_ENTRING_GROUND_CAMERA);
			// In the tournament modes this return leaves the method, which also skips the ad check
			// at its end.
			if (GameManager.SharedInstance.isPlayingWeekly_Tournament || GameManager.SharedInstance.isPlayingIPL) {
				return;
			} else {
				GameManager.SharedInstance.selectBowler = true;
				// A stored commentaryON of 0 means commentary is on, so the intro plays only then.
				bool soundOn = PlayerPrefs.GetInt ("commentaryON") == 0 ? true : false;
				if (soundOn) {
					MySound.playCommentary (SOUND_CLIP.COMMENTARY_INTRO, BatsmanScript.SharedInstance.transform, false);
				}
				showPlayerSelectScreenAtStart = false;
				isDisplayHud = false;
				// Turning off playAutomatically on the keeper, bowler and umpire animations stops
				// their default clips from starting by themselves when play resumes.
				WicketKeeper.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
				BowlerScript.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
				Umpire.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			}	
			break;
		case INGAME_STATES.SHOW_CHEERS_GIRLS:
			_currentState = showCheerGirls;
			CheerGirls.SharedInstance.StartCheerGirls ();
			CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.SHOW_CHEERS_GIRLS);
			isDisplayHud = false;
			break;
		case INGAME_STATES.BOWLER_SELECT_SCREEN:
			_currentState = bowlerSelectScreen;
			break;
		case INGAME_STATES.BATSMAN_SELECT_SCREEN:
			_currentState = batsmanSelectScreen;
			break;
		case INGAME_STATES.INNING_END:
			_currentState = inningEnd;
			if (BowlerScript.SharedInstance.BowlerObject != null) {
				setOverDetails ();
			}
			stopCoroutine = true;
			StopAllCoroutines ();
			GameManager.SharedInstance.stopAllCoroutine = true;
			GameManager.SharedInstance.StopAllCoroutines ();
			BatsmanScript.SharedInstance.setCurrentStateTo (BATSMAN_STATES.IDLE_STAND);
			Effects.SharedInstance.DisplayEffect (EFFECTS.NONE);
			Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.IDLE);
			Umpire.SharedInstance.stopCoroutine = true;
			Umpire.SharedInstance.StopAllCoroutines ();
			break;
		case INGAME_STATES.MATCH_END:
			_currentState = matchEnd;
			GameManager.SharedInstance.OverChange = false;
			GameManager.SharedInstance.stopAllCoroutine = true;
			GameManager.SharedInstance.StopAllCoroutines ();
			// StopCoroutine by name stops a coroutine started with the string "StateDelay";
			// StopAllCoroutines on the line above already stops all of them on GameManager.
			GameManager.SharedInstance.StopCoroutine ("StateDelay");
			BatsmanScript.SharedInstance.setCurrentStateTo (BATSMAN_STATES.IDLE_STAND);
			Effects.SharedInstance.DisplayEffect (EFFECTS.NONE);
            AdmobAdapter.Instance.ShowMainMenu();
			// Loading the MainMenu scene ends the match scene, so nothing after this case runs in
			// the match except the ad check at the end of this method.
			Application.LoadLevel ("MainMenu");
			break;
		case INGAME_STATES.SET_FUN_MODE:
			_currentState = SetFunMode;
			_instance = null;
			GameObject.FindGameObjectWithTag ("Stadium").transform.position = Vector3.zero;
			// Start-of-game values are reset only when IngameFlag is false; indices below restart
			// the order at batsman 0, runner 1 and bowler 0.
			if (!GameManager.SharedInstance.IngameFlag) {
				resetGameStartVariables ();
			}
			BatsmanScript.SharedInstance.BatsmanObject = null;
			BatsmanScript.SharedInstance.RunnerObject = null;
			GameManager.SharedInstance.BatsManIndex = 0;
			GameManager.SharedInstance.RunnerIndex = 1;
			GameManager.SharedInstance.BowlerIndex = 0;
			setFunTeamTextures ();
			ActivateBatsMen ();
			BatsmanScript.SharedInstance.setBatsManDetailsObject ();
			BowlerScript.SharedInstance.SetBowlerDetailsObject ();			
			// The pitch is set up first, then the stored out flag is read. If the batsman was out,
			// fun mode goes to RESET_FUN_MODE and other modes to SHOW_PITCH again; the inner
			// isBatsManOut test is always true inside this branch.
			setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
			WicketKeeper.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			BowlerScript.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			Umpire.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			BatsmanScript.SharedInstance.isBatsManOut = PlayerPrefs.GetInt (DataPrefix + "isBatsManOutSET") == 0 ? false : true;
			if (BatsmanScript.SharedInstance.isBatsManOut) {
				setCurrentInGameStateTo (GameManager.SharedInstance.isFunMode ? (BatsmanScript.SharedInstance.isBatsManOut ? INGAME_STATES.RESET_FUN_MODE : INGAME_STATES.SAVEDATA_GAMEMODE) : INGAME_STATES.SHOW_PITCH);
			}
			// The loads below run after the nested transitions above, so any state entered there
			// sees the values held before this point. Old best runs and balls load only when
			// isLoginAsGuest is 0.
			if (PlayerPrefs.GetInt ("isLoginAsGuest") == 0) {
				no_oldFunBallPlayed = PlayerPrefs.GetInt ("no_oldFunBallPlayedSET");
				no_oldMatchRuns = PlayerPrefs.GetInt ("no_oldMatchRunsSET");
			}
			no_FunBallsPlayed = PlayerPrefs.GetInt ("no_FunBallsPlayedSET");
			CurrentMatchRuns = PlayerPrefs.GetInt ("FunModeCurrentMatchRunsSET");
			break;
		case INGAME_STATES.RESET_FUN_MODE:
			_currentState = resetFunMode;
			_instance = null;
			// Both branches set the bat multiplier the same way, and later checks override earlier
			// ones, so the highest owned bat wins: owning Bat0 and Bat2 gives 8 and BatNo 2. If no
			// bat string is "true", the stored multiplier stays as it was.
			if (CurrentMatchRuns > no_oldMatchRuns) {
				facebookpostflag = true;
				if (GameManager.SharedInstance.Bat0.Equals ("true")) {
					GameManager.SharedInstance.BatPowerMultiplier = 2;
					GameManager.SharedInstance.BatNo = 0;
				}
				if (GameManager.SharedInstance.Bat1.Equals ("true")) {
					GameManager.SharedInstance.BatPowerMultiplier = 4;
					GameManager.SharedInstance.BatNo = 1;
				}
				if (GameManager.SharedInstance.Bat2.Equals ("true")) {
					GameManager.SharedInstance.BatPowerMultiplier = 8;
					GameManager.SharedInstance.BatNo = 2;
				}
				HitScoreDifference = CurrentMatchRuns - no_oldMatchRuns;

				// A new best pays runs times multiplier, plus the gain over the old best after the
				// first payout. With 50 runs, an old best of 30 and multiplier 4, the first payout
				// is 200 and later ones 200 + 20 = 220.
				if (PlayerPrefs.GetInt ("FirstTimeHITMode") == 0) {
					GameManager.SharedInstance.Total_Coins += CurrentMatchRuns * GameManager.SharedInstance.BatPowerMultiplier;
					PlayerPrefs.SetInt ("FirstTimeHITMode", 1);
				} else {
					GameManager.SharedInstance.Total_Coins += CurrentMatchRuns * GameManager.SharedInstance.BatPowerMultiplier + HitScoreDifference;
				}

				PlayerPrefs.SetInt ("Initial_coin", GameManager.SharedInstance.Total_Coins);
				// The new best runs and ball count replace the old ones, in memory and in prefs,
				// so the next bonus is measured from this score.
				no_oldMatchRuns = CurrentMatchRuns;
				no_oldFunBallPlayed = no_FunBallsPlayed;
				PlayerPrefs.SetInt ("no_oldFunBallPlayedSET", no_oldFunBallPlayed);
				PlayerPrefs.SetInt ("no_oldMatchRunsSET", no_oldMatchRuns);

			} else {
				if (GameManager.SharedInstance.Bat0.Equals ("true")) {
					GameManager.SharedInstance.BatPowerMultiplier = 2;
					GameManager.SharedInstance.BatNo = 0;
				}
				if (GameManager.SharedInstance.Bat1.Equals ("true")) {
					GameManager.SharedInstance.BatPowerMultiplier = 4;
					GameManager.SharedInstance.BatNo = 1;
				}
				if (GameManager.SharedInstance.Bat2.Equals ("true")) {
					GameManager.SharedInstance.BatPowerMultiplier = 8;
					GameManager.SharedInstance.BatNo = 2;
				}

				// A score that is not a new best still pays runs times the multiplier, without a
				// bonus, unless CoinsAdded shows this go was paid before the game was closed.
				if (PlayerPrefs.GetInt (DataPrefix + "CoinsAdded") == 0) {
					GameManager.SharedInstance.Total_Coins += CurrentMatchRuns * GameManager.SharedInstance.BatPowerMultiplier;
					PlayerPrefs.SetInt ("Initial_coin", GameManager.SharedInstance.Total_Coins);
				}
			}
			// CoinsAdded is set after either branch, so a run that is not a new best pays at most
			// once until the key is cleared.
			PlayerPrefs.SetInt (DataPrefix + "CoinsAdded", 1);
			// The game is paused with the HUD hidden while the fun-mode result is shown.
			GameManager.SharedInstance.setTimeScale (0);
			isDisplayHud = false;		
			break;
		case INGAME_STATES.SAVEDATA_GAMEMODE:
			_currentState = SaveData_GameModeState;
			_instance = null;
			showPlayerSelectScreenAtStart = false;
			isDisplayHud = false;
			setTeamTextures ();
			ActivateBatsMen ();
			GameManager.SharedInstance.selectBowler = true;	
			GameManager.SharedInstance.selectBatsman = true;	
			WicketKeeper.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			BowlerScript.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			Umpire.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;

			// Resuming a saved match picks the first matching case: the current batsman is out, so
			// pick a batsman (bowler details set unless the over changed); the over changed, so
			// pick a bowler; MatchEnd is set, so decide the result; otherwise continue at the
			// pitch.
			if (WicketCount < 10 && NoOfOversDone < TotalOversToPlay && GameManager.SharedInstance.PlayerTeam [GameManager.SharedInstance.BatsManIndex].isOut) {
				GameStates.SetCurrent_State_TO (GAME_STATE.BATSMAN_SELECT_SCREEN);
				if (!GameManager.SharedInstance.OverChange) {
					BowlerScript.SharedInstance.SetBowlerDetailsObject ();
				}
			} else if (WicketCount < 10 && NoOfOversDone < TotalOversToPlay && GameManager.SharedInstance.OverChange) {
				BatsmanScript.SharedInstance.setBatsManDetailsObject ();
				GameStates.SetCurrent_State_TO (GAME_STATE.BOWLER_SELECT_SCREEN);
			} else if (MatchEnd) {
				MatchEnd = false;
				CheckGameDecision ();
			} else {
				BatsmanScript.SharedInstance.setBatsManDetailsObject ();
				BowlerScript.SharedInstance.SetBowlerDetailsObject ();
				setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
			}
			break;
		case INGAME_STATES.SET_WEEKELY_TOURNAMENT:
			_currentState = SetWeekleyTournament;
			_instance = null;
			GameObject.FindGameObjectWithTag ("Stadium").transform.position = Vector3.zero;
			setWeeklyTournamentTextures ();
			ActivateBatsMen ();
			showPlayerSelectScreenAtStart = false;
			WicketKeeper.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			BowlerScript.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			Umpire.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			// The target uses the same tier table as TARGET_SCREEN but is multiplied by 3000
			// instead of the overs. Tier 0 gives 7.4 to 9.5, so about 22200 to 28500 runs.
			float[] difficultyArray1 = new float[]{ 7.4f, 8.5f, 8.8f, 10f, 12f, 18f };
			float lowerBound1 = difficultyArray1 [PlayerPrefs.GetInt ("DifficultyIndex") * 2];
			float upperBound1 = difficultyArray1 [PlayerPrefs.GetInt ("DifficultyIndex") * 2 + 1] + 1;
			TargetRuns = (int)(UnityEngine.Random.Range (lowerBound1, upperBound1) * 3000);
			GameManager.SharedInstance.selectBatsman = true;
			BatsmanScript.SharedInstance.setBatsManDetailsObject ();
			BowlerScript.SharedInstance.SetBowlerDetailsObject ();
			GameManager.SharedInstance.stopAllCoroutine = true;
			GameManager.SharedInstance.StopAllCoroutines ();
			setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
			break;
		case INGAME_STATES.SET_IPL:
			_currentState = SetIPL;
			_instance = null;
			GameObject.FindGameObjectWithTag ("Stadium").transform.position = Vector3.zero;
			setWeeklyTournamentTextures ();
			ActivateBatsMen ();
			showPlayerSelectScreenAtStart = false;
			WicketKeeper.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			BowlerScript.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			Umpire.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			float[] difficultyArray2 = new float[]{ 7.4f, 8.5f, 8.8f, 10f, 12f, 18f };
			float lowerBound2 = difficultyArray2 [PlayerPrefs.GetInt ("DifficultyIndex") * 2];
			float upperBound2 = difficultyArray2 [PlayerPrefs.GetInt ("DifficultyIndex") * 2 + 1] + 1;
			TargetRuns = (int)(UnityEngine.Random.Range (lowerBound2, upperBound2) * 3000);
			// TotalOversToPlay is read from prefs here, after the target, which does not depend on
			// it.
			TotalOversToPlay = PlayerPrefs.GetInt (DataPrefix + "TotalOversToPlay");
			GameManager.SharedInstance.selectBatsman = true;
			BatsmanScript.SharedInstance.setBatsManDetailsObject ();
			BowlerScript.SharedInstance.SetBowlerDetailsObject ();
			// DifficultyIndex is set to 1 only after the target above has been drawn, so it
			// changes the next read, not this one.
			PlayerPrefs.SetInt("DifficultyIndex",1);

            GameManager.SharedInstance.stopAllCoroutine = true;
			GameManager.SharedInstance.StopAllCoroutines ();
			setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
			break;
		case INGAME_STATES.SAVEDATA_WEEKELY_TOURNAMENT:
			// Restoring a saved tournament reuses the SetWeekleyTournament handler but draws no
			// new target, so TargetRuns keeps its current value.
			_currentState = SetWeekleyTournament;
			_instance = null;
			GameObject.FindGameObjectWithTag ("Stadium").transform.position = Vector3.zero;
			setWeeklyTournamentTextures ();
			ActivateBatsMen ();
			showPlayerSelectScreenAtStart = false;
			PlayerPrefs.SetInt("DifficultyIndex",1);
			WicketKeeper.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			BowlerScript.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			Umpire.SharedInstance.transform.GetComponent<Animation> ().playAutomatically = false;
			GameManager.SharedInstance.selectBatsman = true;
			BatsmanScript.SharedInstance.setBatsManDetailsObject ();
			BowlerScript.SharedInstance.SetBowlerDetailsObject ();
			GameManager.SharedInstance.stopAllCoroutine = true;
			GameManager.SharedInstance.StopAllCoroutines ();
			setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
			break;
		case INGAME_STATES.BOWLER_CELEBRATION:
			_currentState = null;
			BowlerScript.SharedInstance.setCurrentStateTo (BOWLER_STATES.BOWLER_CHEERING);
			break;
		}
        // This ad check runs at the end of every call that has not returned early, including each
        // nested call made by the cases above.
        if(PlayerPrefs.GetInt("PokketCoinsEarned") == 0)
            Adds();
	}
}
