/*
 * Per-frame GUI handlers for the match phases before a delivery: store power-up buttons, the
 * ground-view skip, toss and toss result, the target screen, the pitch screen with its tutorials
 * and tap-to-play, the take/cancel-run button, and the bowling setup steps. Each handler draws
 * through gui and, when a button or tap is detected, moves the state machine with
 * setCurrentInGameStateTo. Shared fields carry state between calls. TossResult writes
 * isPlayerBatting before the batsman-select state. showPitch and startBowling toggle
 * isObjectiveAchieved, and moveBannerForQuickChallenge_move slides the objective banner in, holds
 * it, slides it out and clears that flag.
 */
using System;
using UnityEngine;

public partial class InGamecontroller : MonoBehaviour
{
		/// <summary>
		/// Draws one 55x55 button for each unlocked power of the current role, right to left from x
		/// = 900 minus 55 per index. The normal image is 296 + 2*id. The pressed image is 297 +
		/// 2*id only while isSelectPowerUp is set; otherwise both are the same. For example, power
		/// id 2 at index 1 sits at x 845 with images 300 and 301.
		/// </summary>
		private void displayStorePowersBtn ()
		{
				if (isPlayerBatting) {
						for (int i = 0, length = Store.SharedInstance.StoreBattingUnLockList.Count; i < length; i++) {
								int imageOffset = (int)Store.SharedInstance.StoreBattingUnLockList [i] * 2;
								if (gui.Button (895 - i * 55 + 5, 96f, 55f, 55f, (IMAGE_TYPE)(296 + imageOffset),
						    (IMAGE_TYPE)(!isSelectPowerUp ? (296 + imageOffset) : (297 + imageOffset)))) {
										// A press does nothing unless power selection is armed,
										// and clearing the flag lets only one power be spent per
										// selection.
										if (isSelectPowerUp) {
												isSelectPowerUp = false;
												// The power is enabled before RemoveAt because index
												// i must still point at it, and length is refreshed
												// so the loop bound matches the shortened list.
												enableStorePower ((STORE)Store.SharedInstance.StoreBattingUnLockList [i]);
												Store.SharedInstance.StoreBattingUnLockList.RemoveAt (i);
												length = Store.SharedInstance.StoreBattingUnLockList.Count;
												i = 0;
										}
								}
						}
				} else {
						// Same layout and consumption rules as the batting branch, but it reads
						// the bowling unlock list.
						for (int i = 0, length = Store.SharedInstance.StoreBowlingUnLockList.Count; i < length; i++) {
								int imageOffset = (int)Store.SharedInstance.StoreBowlingUnLockList [i] * 2;
								if (gui.Button (895 - i * 55 + 5, 96f, 55f, 55f, (IMAGE_TYPE)(296 + imageOffset),
						    (IMAGE_TYPE)(!isSelectPowerUp ? (296 + imageOffset) : (297 + imageOffset)))) {
										if (isSelectPowerUp) {
												isSelectPowerUp = false;
												enableStorePower ((STORE)Store.SharedInstance.StoreBowlingUnLockList [i]);
												Store.SharedInstance.StoreBowlingUnLockList.RemoveAt (i);
												length = Store.SharedInstance.StoreBowlingUnLockList.Count;
												i = 0;
										}
								}
						}
				}
		}

		/// <summary>
		/// Sets the use_Power_ flag for the given power to whatever the store reports as unlocked,
		/// then locks the power so it is used up. STORE values with no case only get locked.
		/// </summary>
		private void enableStorePower (STORE storeId)
		{
				switch (storeId) {
				case STORE.SPRING_BAT:
						use_Power_SpringBat = Store.SharedInstance.isUnLock (storeId);
						break;
				case STORE.VAMPIRE_BATSMAN:
						use_Power_VampireBatsMan = Store.SharedInstance.isUnLock (storeId);
						// For the vampire power, both the Collider and the CharacterController on
						// the runner's object are turned off. CharacterController derives from
						// Collider, so the cast only changes the static type.
						Runner.SharedInstance.transform.GetComponent<Collider> ().enabled = false;
						((Collider)Runner.SharedInstance.transform.GetComponent<CharacterController> ()).enabled = false;
						break;
				case STORE.BAT_MAD_UMPIRE:
						use_Power_BatMadUmpire = Store.SharedInstance.isUnLock (storeId);
						break;
				case STORE.FIRE_BALL:
						use_Power_FireBall = Store.SharedInstance.isUnLock (storeId);
						break;
				case STORE.SPEED_BALL:
						use_Power_SpeedBall = Store.SharedInstance.isUnLock (storeId);
						break;
				case STORE.BALL_MAD_UMPIRE:
						use_Power_BallMadUmpire = Store.SharedInstance.isUnLock (storeId);
						break;
				}
				// This must come after the isUnLock reads above; locking first would make every
				// flag read the locked state.
				Store.SharedInstance.Lock (storeId);
		}

		/// <summary>
		/// Shows the run-rate panel, restarts its slide from offset 0 and recomputes the required
		/// rate. moveUpRunRate only reverses the slide and leaves showRunRate set.
		/// </summary>
		public void movedownRunRate ()
		{
				showRunRate = true;
				moveDown = true;
				runRateOffset = 0;
				CalculateRequiredRunRate ();
		}

		public void moveUpRunRate ()
		{
				moveDown = false;
		}

		/// <summary>
		/// Skip button on the ground fly-over. Weekly tournament and IPL go straight to the batsman
		/// entering; otherwise the game goes to the toss if isBattingBowling is set, or to the
		/// target screen if it is not.
		/// </summary>
		public void showEntireGroundView ()
		{
				gui.isBackKeyPressed = false;
				if (gui.Button (73, 563, 150, 68, IMAGE_TYPE.BTN_SKIP_NORMAL, IMAGE_TYPE.BTN_SKIP_ACTIVE)) {
						if (GameManager.SharedInstance.isPlayingWeekly_Tournament || GameManager.SharedInstance.isPlayingIPL) {

								InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.BATSMAN_ENTERING_GROUND);
						} else if (InGamecontroller.SharedInstance.isBattingBowling) {
								InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.TOSS_SCREEN);
						} else {
								InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.TARGET_SCREEN);
						}
				}
		}

		private void TossScreen ()
		{
				gui.isBackKeyPressed = false;
				// Because of short-circuit evaluation, once the umpire animation has finished the
				// skip button is not evaluated, and the state advances on that call. With no
				// umpire object, only the skip button advances.
				if ((TossUmpireObject != null && !TossUmpireObject.GetComponent<Animation> ().isPlaying) || gui.Button (73, 563, 150, 68, IMAGE_TYPE.BTN_SKIP_NORMAL, IMAGE_TYPE.BTN_SKIP_ACTIVE)) {
						setCurrentInGameStateTo (INGAME_STATES.TOSS_RESULT);
				}
		}

		private void TossResult ()
		{
				gui.isBackKeyPressed = false;

				gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
				gui.DrawTexture (114, 121, 752, 413, IMAGE_TYPE.TEX_TOSS_SCREEN_BG);
				gui.DrawTexture (121, 29, 182, 62, IMAGE_TYPE.TEX_TOSS);
				GameManager.SharedInstance.DrawPowerStrip ();

				// Each 163x20 group clips a 163x160 name strip that is shifted up 20 px per team
				// index, so index 3 shows strip rows 60 to 79.
				gui.BeginGroup (144, 200, 163, 20);
				gui.DrawTexture (0, -20 * GameManager.SharedInstance.playerTeamIndex, 163, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERLEFT);
				gui.EndGroup ();
				gui.BeginGroup (674, 200, 163, 20);
				gui.DrawTexture (0, -20 * GameManager.SharedInstance.opponentTeamIndex, 163, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERRIGHT);
				gui.EndGroup ();

				// TossCount 0 means bat and 1 means bowl. It picks which 117-px half of the 234-px
				// sprite shows through the group.
				if (playerWinToss) {
						gui.DrawTexture (381, 378, 221, 54, IMAGE_TYPE.TEX_TOUR_OVERSSHADOW);
						gui.BeginGroup (436, 395, 117, 20);
						gui.DrawTexture (-117 * TossCount, 0, 234, 20, IMAGE_TYPE.TEX_BATBOWL_SPRITE);
						gui.EndGroup ();
						gui.Label (348, 300, 500, 200, "       You won the toss", 24, GameManager.SharedInstance.myBlueColor);
						gui.Label (340, 335, 500, 200, "Select what you want to play", 24, GameManager.SharedInstance.myBlueColor);
						if (gui.Button (317, 361, 90, 90, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE)) {
								// The value wraps over the two options, 0 to -1 to 1, and the
								// right arrow wraps 1 to 2 to 0, so each arrow simply toggles.
								TossCount--;
								if (TossCount < 0) {
										TossCount = 1;
								}
								isBat = TossCount == 0 ? true : false;
						}
						if (gui.Button (573, 361, 90, 90, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE)) {
								TossCount++;

								if (TossCount > 1) {
										TossCount = 0;
								}

								isBat = TossCount == 0 ? true : false;
						}

						if (gui.Button (670, 530, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE)) {
								// isBat is recomputed from TossCount so that Continue matches the
								// shown frame even if no arrow was pressed.
								isBat = TossCount == 0 ? true : false;
								if (isBat) {
										// The choice is stored under a DataPrefix key and read
										// back, so isPlayerBatting always matches the saved
										// preference.
										PlayerPrefs.SetInt (DataPrefix + "isPlayerBatting", 1);
										isPlayerBatting = PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 0 ? false : true;
								} else {
										PlayerPrefs.SetInt (DataPrefix + "isPlayerBatting", 0);
										isPlayerBatting = PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 0 ? false : true;
								}
								setCurrentInGameStateTo (INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
						}
				} else {
						// The lost-toss view only shows text from opponentSelectToBat; no button
						// here changes state.
						gui.Label (365, 235, 300, 200, "You lost the toss ", 25, GameManager.SharedInstance.myBlueColor, TextAnchor.MiddleCenter);
						if (opponentSelectToBat) {
								gui.Label (365, 270, 300, 200, "YOU ARE BOWLING", 34, GameManager.SharedInstance.myOrangeColor, TextAnchor.MiddleCenter);
								gui.Label (365, 285, 300, 300, "Opponent selected Batting", 23, GameManager.SharedInstance.myGrayColor, TextAnchor.MiddleCenter);
						} else {
								gui.Label (365, 270, 300, 200, "YOU ARE BATTING", 34, GameManager.SharedInstance.myOrangeColor, TextAnchor.MiddleCenter);
								gui.Label (365, 285, 300, 300, "Opponent selected Bowling", 23, GameManager.SharedInstance.myGrayColor, TextAnchor.MiddleCenter);
						}
				}
		}

		/// <summary>
		/// Quick challenges show the target text for the selected option. Other modes show
		/// TargetRuns and balls as overs times 6, so 2 overs reads 12 BALLS.
		/// </summary>
		private void TargetScreeen ()
		{
				gui.isBackKeyPressed = false;
				gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
				gui.DrawTexture (187, 118, 599, 349, IMAGE_TYPE.TEX_TARGET_SCREEN_BG);
				GameManager.SharedInstance.DrawPowerStrip ();
				if (GameManager.SharedInstance.isPlayingQuickChallenges) {
						gui.Label (280, 240, 450, 200, ("" + SC_one_Target [SwipeScrollableObjects2.currentSelectedOption]), 28, Color.white, TextAnchor.MiddleCenter);
				} else {
						gui.Label (265, 195, 450, 200, "SCORE", 34, Color.white, TextAnchor.MiddleCenter);
						gui.Label (280, 250, 450, 200, "from", 24, Color.white, TextAnchor.MiddleCenter);
						gui.Label (283, 153, 450, 400, ("" + TargetRuns + " RUNS          " + (TotalOversToPlay * 6) + " BALLS"), 32, GameManager.SharedInstance.myOrangeColor, TextAnchor.MiddleCenter);
				}
				if (gui.Button (670, 530, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE)) {
						// stopCoroutine is set before StopAllCoroutines, which halts every
						// coroutine on this behaviour before batsman selection starts.
						stopCoroutine = true;
						StopAllCoroutines ();
						setCurrentInGameStateTo (INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
				}
		}

		private void startBatsMenSelectScreen ()
		{
				gui.isBackKeyPressed = false;
		}

		private void bowlerReturnBack ()
		{
				// Skips the bowler walk-back: it clears effects, stops coroutines and goes to the
				// pitch view.
				if (gui.Button (73, 563, 116, 53, IMAGE_TYPE.BTN_SKIP_NORMAL, IMAGE_TYPE.BTN_SKIP_ACTIVE)) { 
						Effects.SharedInstance.DisplayEffect (EFFECTS.NONE);
						stopCoroutine = true;
						StopAllCoroutines ();
						setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);

				}
		}

		public void showPitch ()
		{
				// While the batting tutorial flag is set, nothing on this screen runs, including
				// the objective banner.
				if (GameManager.SharedInstance._IsBattingTutorialShown == true) {
						return;
				}
				// A LiveScoreON value of 1 turns the IPL live score on; any other value, including
				// 0 for a missing key, turns it off.
				if (PlayerPrefs.GetInt ("LiveScoreON") == 1) {
						GameManager.SharedInstance.isShow_Ipl_LiveScore = true;
				} else {
						GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
				}

				Effects.SharedInstance.DisplayEffect (EFFECTS.NONE);

				// All tap handling waits until the main camera has an Animation that has stopped.
				// A camera without one skips straight to the banner code.
				if (Camera.main.GetComponent<Animation> () != null && !Camera.main.GetComponent<Animation> ().isPlaying) {
						// While the fun-mode info popup is pending, time is paused unless
						// GameManager.isPop is set, and either close or OK restores time scale 1.
						if (GameManager.SharedInstance.showstartfunmodeinfo) {
								if (!GameManager.isPop) {
										GameManager.SharedInstance.setTimeScale (0);
										gui.DrawTexture (115, 76, 750, 483, IMAGE_TYPE.TEXT_HITPLAY_BG);
										gui.DrawTexture (212, 93, 563, 345, IMAGE_TYPE.TEXT_HITPLAY);
										gui.DrawTexture (865, 76, 60, 71, IMAGE_TYPE.TEX_BLACKBG_CLOSE);
										if (gui.Button (873, 90, 38, 37, IMAGE_TYPE.BTN_NORMAL_HITPLAY_CLOSE_SYMBOL, IMAGE_TYPE.BTN_ACTIVE_HITPLAY_CLOSE_SYMBOL)) {
												GameManager.SharedInstance.setTimeScale (1);
												GameManager.SharedInstance.showstartfunmodeinfo = false;
										}
										if (gui.Button (422, 425, 162, 79, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE)) {
												GameManager.SharedInstance.setTimeScale (1);
												GameManager.SharedInstance.showstartfunmodeinfo = false;
										}
								}
						} else if (GameManager.SharedInstance.isFunMode && showFunModeTutorial &&
				           !GameManager.SharedInstance.isPlayingWeekly_Tournament && !GameManager.SharedInstance.isPlayingIPL) {
								// The tutorials are checked in priority order: the fun-mode
								// tutorial, then bowling when not batting, then batting. Weekly
								// tournament and IPL skip all of them.
								if (showFunModeTutorial) {
										setCurrentInGameStateTo (INGAME_STATES.TUTORIAL_FUNMODE);
								}
						} else if (!GameManager.SharedInstance.isFunMode && showBowlingTutorial && !isPlayerBatting &&
				          !GameManager.SharedInstance.isPlayingWeekly_Tournament && !GameManager.SharedInstance.isPlayingIPL) {
								setCurrentInGameStateTo (INGAME_STATES.TUTORIAL_BOWLING);
						} else if (!GameManager.SharedInstance.isFunMode && showBattingtutorial && isPlayerBatting &&
				          !GameManager.SharedInstance.isPlayingWeekly_Tournament && !GameManager.SharedInstance.isPlayingIPL) {
								setCurrentInGameStateTo (INGAME_STATES.TUTORIAL_BATTING);
							
						} else {
								// Taps are ignored until this counter passes 10, that is, from the
								// 11th call that reaches here if it starts at 0. It is never reset
								// in these handlers.
								waittoTap++;
								if (waittoTap > 10) {
										// Bowling outside fun mode needs a tap (mouse down in the
										// editor, mouse up on device) outside every reserved
										// rectangle, with moveOut at -1, the camera idle, settings
										// closed and CoroutineCalled clear. Play starts only when
										// the same tap is also in the tap-to-play rectangle.
										if (!GameManager.SharedInstance.isFunMode && !isPlayerBatting && !gui.Contains (700, 581, 250, 52) && (Application.isEditor ? Input.GetMouseButtonDown (0) : Input.GetMouseButtonUp (0)) &&
												GameManager.SharedInstance.moveOut == -1 && !gui.Contains (0, 20, 100, 100) && !gui.Contains (768, 403, 110, 130) && !gui.Contains (785, 550, 350, 100) && !gui.Contains (0, 0, 150, 150) && !gui.Contains (893, 533, 150, 150) && !gui.Contains (10, 228, 83, 66) && !gui.Contains (135, 575, 100, 100) && !gui.Contains (0, 575, 130, 100) && !gui.Contains (621, 532, 258, 69) && !gui.Contains (26, 20, 41, 41) && !gui.Contains (122, 27, 26, 31) && !Camera.main.GetComponent<Animation> ().isPlaying && !
												isInGameSettingON && !CoroutineCalled) {
												if (gui.Contains (781, 560, 179, 80)) {
														setCurrentInGameStateTo (INGAME_STATES.SET_GAMEPLAY);
														moveUpRunRate ();
														// Game and match data are saved before gameplay
														// takes over.
														GameManager.SharedInstance.SaveInGameData ();
														SaveIngameMatchPrefs ();
														GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
												}
										} else if (!GameManager.SharedInstance.isFunMode && gui.Contains (781, 560, 179, 80)) {
												if ((Application.isEditor ? Input.GetMouseButtonDown (0) : Input.GetMouseButtonUp (0)) &&
														GameManager.SharedInstance.moveOut == -1 && !Camera.main.GetComponent<Animation> ().isPlaying && !CoroutineCalled) {
														if (GameManager.isPop) {
																return;
														}
														setCurrentInGameStateTo (INGAME_STATES.SET_GAMEPLAY);
														moveUpRunRate ();
														waitforsometime = 0;
														showLaftButton = true;
														// The stroke button is only offered in joystick
														// mode.
														if (GameManager.SharedInstance.isJoyStickMode) {
																showStrokeButton = true;
														} else {
																showStrokeButton = false;
														}
														GameManager.SharedInstance.SaveInGameData ();
														SaveIngameMatchPrefs ();
														GameManager.SharedInstance.isShow_Ipl_LiveScore = false;

												}
										} 
								}
								if (!Camera.main.GetComponent<Animation> ().isPlaying) {
										// The tap-to-play prompt is hidden once fun-mode play has
										// started in a tournament. In quick challenges, drawing it
										// also raises the objective banner.
										if (!(isStartPlayingFunMode && GameManager.SharedInstance.isFunMode && GameManager.SharedInstance.isPlayingTournament)) {
												gui.DrawTexture (781, 560, 179, 80, IMAGE_TYPE.TEX_TAP_TO_PLAY);
												if (GameManager.SharedInstance.isPlayingQuickChallenges) {
														isObjectiveAchieved = true;
												}
										} 
										// In fun mode, any press outside the reserved areas marks
										// play as started and saves data, but it does not change
										// state here.
										if (GameManager.SharedInstance.isFunMode && Input.GetMouseButtonDown (0) && !gui.Contains (200, 307, 110, 57) &&
												!gui.Contains (200, 228, 83, 66) && !gui.Contains (0, 0, 150, 150) && !gui.Contains (893, 533, 150, 150) && !gui.Contains (10, 228, 83, 66) && !gui.Contains (496, 155, 317, 57) && !Camera.main.GetComponent<Animation> ().isPlaying) { 
												isStartPlayingFunMode = true;	
												GameManager.SharedInstance.SaveInGameData ();
												SaveIngameMatchPrefs ();
												GameManager.SharedInstance.isShow_Ipl_LiveScore = false;
										}
								}
								// Crowd music is requested on every call that reaches this branch.
								MySound.playSound (SOUND_CLIP.INGAME_CROWD_MUSIC, transform, true);
						}
				}
				//QUICK CHALLENGES

				if (isObjectiveAchieved) {
						// The banner sits at x = 960 - PlateOffset1, so at offset 0 it starts at
						// the right edge and at offset 300 its left edge is at 660.
						gui.BeginGroup (960 - PlateOffset1, 185, 367, 84);
						{     	
								gui.DrawTexture (0, 0, 367, 84, IMAGE_TYPE.TEX_HUD_QUICKCHALLENGE_OBJECTIVE_BANNER);
								// League 1 uses the first text set and league 2 the second. Any
								// other league number draws only the backdrop and the achieved
								// marks.
								switch (GameManager.SharedInstance.LeagueSelectedNo) {
								case 1:
										if (secondaryObj1 || secondaryObj2) {
												string[] objectiveTextsListSplit = ObjectiveTexts_First [SwipeScrollableObjects2.currentSelectedOption].Split (new [] { '\n' }); 
												string txt1 = string.Empty;
												string txt2 = string.Empty;
												if (!secondaryObj1) {
														txt1 = objectiveTextsListSplit [0];
												} else if (!secondaryObj2) {
														txt2 = objectiveTextsListSplit [1];
												}

												string txtPass = txt1 + Environment.NewLine + txt2;
												gui.Label (0, -75, 346, 231, "" + txtPass, 19, Color.white, TextAnchor.MiddleCenter);
										} else {
												gui.Label (0, -75, 346, 231, "" + ObjectiveTexts_First [SwipeScrollableObjects2.currentSelectedOption], 19, Color.white, TextAnchor.MiddleCenter);
										}
										break;
								case 2:
										if (secondaryObj1 || secondaryObj2) {
												string[] objectiveTextsListSplit = ObjectiveTexts_Second [SwipeScrollableObjects2.currentSelectedOption].Split (new [] { '\n' }); 
												string txt1 = string.Empty;
												string txt2 = string.Empty;
												if (!secondaryObj1) {
														txt1 = objectiveTextsListSplit [0];
												} else if (!secondaryObj2) {
														txt2 = objectiveTextsListSplit [1];
												}

												string txtPass = txt1 + Environment.NewLine + txt2;
												gui.Label (0, -75, 346, 231, "" + txtPass, 19, Color.white, TextAnchor.MiddleCenter);
										} else {
												gui.Label (0, -75, 346, 231, "" + ObjectiveTexts_Second [SwipeScrollableObjects2.currentSelectedOption], 19, Color.white, TextAnchor.MiddleCenter);
										}
										break;
								}
								// The achieved overlays cover the two objective rows at y 8 and
								// 43.
								if (secondaryObj1) {
										gui.DrawTexture (25, 8, 343, 30, IMAGE_TYPE.TEX_ACHIEVED);
								}
								if (secondaryObj2) {
										gui.DrawTexture (25, 43, 343, 30, IMAGE_TYPE.TEX_ACHIEVED1);
								}
						}
						gui.EndGroup ();
						moveBannerForQuickChallenge_move ();
				}
		}

		/// <summary>
		/// Slides the banner in by 3 px per call while the offset is at most PlateMovement1; with
		/// 300 that ends at 303. It then stamps StartTime, holds for 5 seconds, and slides out by 3
		/// per call. When the offset goes below zero, it resets the flags and sets the offset back
		/// to 0. Speed is per call, not per second.
		/// </summary>
		public void moveBannerForQuickChallenge_move ()
		{
				if ((PlateOffset1 <= PlateMovement1) && !reverse1) {
						PlateOffset1 += 3;
				} else if (!reverse1) {
						reverse1 = true;
						StartTime = Time.time;
				}
				if (reverse1 && (PlateOffset1 >= 0) && (Time.time - StartTime) >= 5f) {
						PlateOffset1 -= 3;
				} else if (reverse1 && (PlateOffset1 <= 0) && isObjectiveAchieved) {
						isObjectiveAchieved = false;
						reverse1 = false;
						PlateOffset1 = 0;
				}
		}

		/// <summary>
		/// For a batting player outside fun mode, the run button appears only while a run decision
		/// is open, the ball is not with the keeper, fewer than 4 runs have been run and the
		/// vampire power is off. One button alternates between cancel run and take run through
		/// toggleRunButton.
		/// </summary>
		public void readyToPlay ()
		{
				readytoplayflag = true;
				if (!GameManager.SharedInstance.isFunMode && takeRunDecision && isPlayerBatting &&
						!BallScript.SharedInstance.isBallAtWicketKeeper && BatsmanScript.SharedInstance.RunningRuns <= 3 && !use_Power_VampireBatsMan) {
						showLaftButton = false;
						showStrokeButton = false;
						GameManager.SharedInstance.isShowPowerTip = false;
						if (!Batsman_Slow_Animation.is_BatsmanSlow_Animation_Playing) {
								// Button and non-button control modes currently behave the same.
								if (GameManager.SharedInstance.isButtonMode) {
										if (!toggleRunButton && gui.Button (781, 560, 179, 80, IMAGE_TYPE.BTN_CANCEL_RUN_NORMAL, IMAGE_TYPE.BTN_CANCEL_ACTIVE)) {
												BatsmanScript.SharedInstance.setCurrentStateTo (BATSMAN_STATES.CANCEL_RUN);
												toggleRunButton = true;
										}
										if (toggleRunButton && gui.Button (781, 560, 179, 80, IMAGE_TYPE.BTN_TAKE_RUN_NORMAL, IMAGE_TYPE.BTN_TAKE_RUN_ACTIVE)) {
												BatsmanScript.SharedInstance.setCurrentStateTo (BATSMAN_STATES.RUN);
												toggleRunButton = false;
										}
								} else {
										if (!toggleRunButton && gui.Button (781, 560, 179, 80, IMAGE_TYPE.BTN_CANCEL_RUN_NORMAL, IMAGE_TYPE.BTN_CANCEL_ACTIVE)) {
												BatsmanScript.SharedInstance.setCurrentStateTo (BATSMAN_STATES.CANCEL_RUN);
												toggleRunButton = true;
										}
										if (toggleRunButton && gui.Button (781, 560, 179, 80, IMAGE_TYPE.BTN_TAKE_RUN_NORMAL, IMAGE_TYPE.BTN_TAKE_RUN_ACTIVE)) {
												BatsmanScript.SharedInstance.setCurrentStateTo (BATSMAN_STATES.RUN);
												toggleRunButton = false;
										}
								}
						}
				} else if (AIRunDecision && !isPlayerBatting && BatsmanScript.SharedInstance.insideCrease && 
						BatsmanScript.SharedInstance.isBatsmanAtCreaseEndLine && !BallScript.SharedInstance.isBallInFielderHand) {
						BatsmanScript.SharedInstance.setCurrentStateTo (BATSMAN_STATES.RUN);
				}
		}

		/// <summary>
		/// Moves on to aiming the ball. Fun mode also saves match prefs and clears effects here.
		/// </summary>
		public void setGamePlay ()
		{
				setCurrentInGameStateTo (INGAME_STATES.SET_BALL_CURSOR);
				if (GameManager.SharedInstance.isFunMode) {
						SaveIngameMatchPrefs ();
						Effects.SharedInstance.DisplayEffect (EFFECTS.NONE);
				}
		}

		/// <summary>
		/// These three steps hand bowling setup to BallIndicatorScript unchanged.
		/// </summary>
		public void setBallCursor ()
		{
				BallIndicatorScript.SharedInstance.setBallCursor ();
		}

		public void setBowlingSpeed ()
		{
				BallIndicatorScript.SharedInstance.setBowlingSpeed ();
		}

		public void setSpinDirection ()
		{
				BallIndicatorScript.SharedInstance.SetSpinDirection ();
		}

		public void startBowling ()
		{
				MySound.playSound (SOUND_CLIP.INGAME_CROWD_MUSIC, transform, true);
				// Clearing the flag hides the quick-challenge banner, whose drawing in showPitch
				// depends on it.
				if (GameManager.SharedInstance.isPlayingQuickChallenges) {
						isObjectiveAchieved = false;
				}
		}

		public void SetFunMode ()
		{
		}
}
