/*
 * Draws several GameManager screens through the immediate-mode gui helper, once per frame: the
 * sub-challenge grids, the paid unlock of a quick challenge, help, about, a bare game-center page
 * and the choose-batsman screen. The sub-challenge grids and the unlock screen share their unlock
 * flags through PlayerPrefs keys named by the SubChallenge*Icons strings. The grids read those
 * flags to pick a texture, and the unlock screen writes 1 to them after charging coins. Screen
 * flow is driven by fields that persist between frames, such as showppopupflag, helpCount and
 * selectBatsman, and each screen leaves by calling GameStates.SetCurrent_State_TO.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Purchasing;
using UnityEngine.UI;


public partial class GameManager : MonoBehaviour
{
		/// <summary>
		/// windowID 0 fills the first grid and 1 the second; any other id does nothing. Each grid
		/// root is found by scene path on the first call and cached in a field, and every grid is
		/// assumed to have at least 15 children.
		/// </summary>
		void SubChallenges_One_Window (int windowID)
		{
				switch (windowID) {
				case 0:
						if (subChallange1Object == null) {
								subChallange1Object = GameObject.Find ("SubChallanges1/BackGround/Objects");
						}
		
						// Runs once, because PlayerPrefs.GetInt returns 0 for a missing key and
						// the key is then set to 1: it hides the three star objects under every
						// item's Lock node before the saved star counts are applied.
						if (PlayerPrefs.GetInt ("StarPrefs") == 0) {
								for (int i = 0; i < 15; i++) {
										for (int j = 1; j <= 3; j++) {
												subChallange1Object.transform.GetChild (i).transform.Find ("Lock").transform.Find ("titleStar" + (j)).gameObject.SetActive (false);
										}
								}
								PlayerPrefs.SetInt ("StarPrefs", 1);
						}
						// Saved star keys are numbered from 1 while items are indexed from 0, so
						// item k=0 reads "SC_First_StarCount1" and item 14 reads
						// "SC_First_StarCount15".
						for (int k = 0; k < 15; k++) {
								SetStar (PlayerPrefs.GetInt ("SC_First_StarCount" + (k + 1)), k);
						}
		
						for (int k = 0; k < 15; k++) {
								TextMesh title = (TextMesh)subChallange1Object.transform.GetChild (k).transform.Find ("textHeading").GetComponent (typeof(TextMesh));
								title.text = SubChallengeOneIcons [k];
				
								TextMesh title2 = (TextMesh)subChallange1Object.transform.GetChild (k).transform.Find ("title").GetComponent (typeof(TextMesh));
								title2.text = SubChallengeOneIconsDetail [k];
								
								// The unlock flag is stored under the heading string itself. A
								// value of 0, which is also what a never-written key returns, puts
								// the lock strip on the item's first child, and any other value
								// puts the star strip there.
								if (PlayerPrefs.GetInt (SubChallengeOneIcons [k]) == 0) {
										subChallange1Object.transform.GetChild (k).transform.GetChild (0).transform.GetComponent<Renderer> ().material.mainTexture = (Texture2D)Resources.Load ("TEXTURES/TEXT_QUICKCHALLENGE_LOCK_STRIP");
								} else {
										subChallange1Object.transform.GetChild (k).transform.GetChild (0).transform.GetComponent<Renderer> ().material.mainTexture = (Texture2D)Resources.Load ("TEXTURES/TEXT_QUICKCHALLENGE_STAR_STRIP");								
								}
						}
						break;
				case 1:
						if (subChallange2Object == null) {
								subChallange2Object = GameObject.Find ("SubChallanges2/BackGround/Objects");
						}
				
						// Uses its own one-time key "StarPrefs1", so the second grid's stars are
						// hidden independently of whether the first grid has already been set up.
						if (PlayerPrefs.GetInt ("StarPrefs1") == 0) {
								for (int i = 0; i < 15; i++) {
										for (int j = 1; j <= 3; j++) {
												subChallange2Object.transform.GetChild (i).transform.Find ("Lock").transform.Find ("titleStar" + (j)).gameObject.SetActive (false);
										}
								}
								PlayerPrefs.SetInt ("StarPrefs1", 1);
						}
						for (int k = 0; k < 15; k++) {
								SetStar (PlayerPrefs.GetInt ("SC_Second_StarCount" + (k + 1)), k);
						}
		
						for (int k = 0; k < 15; k++) {
								TextMesh title2 = (TextMesh)subChallange2Object.transform.GetChild (k).transform.Find ("title").GetComponent (typeof(TextMesh));
								title2.text = SubChallengeOneIconsDetail [k];
								
								// Lock state here comes from the SubChallengeTwoIcons keys, the
								// same keys that Complete_Previous_Quick_Challenge writes for
								// league 2.
								if (PlayerPrefs.GetInt (SubChallengeTwoIcons [k]) == 0) {
										subChallange2Object.transform.GetChild (k).transform.GetChild (0).transform.GetComponent<Renderer> ().material.mainTexture = (Texture2D)Resources.Load ("TEXTURES/TEXT_QUICKCHALLENGE_LOCK_STRIP");
								} else {
										subChallange2Object.transform.GetChild (k).transform.GetChild (0).transform.GetComponent<Renderer> ().material.mainTexture = (Texture2D)Resources.Load ("TEXTURES/TEXT_QUICKCHALLENGE_STAR_STRIP");								
								}
						}
						break;
				}
				
		}
		
		/// <summary>
		/// Redrawn every frame. While showppopupflag is true, the price text and the Yes/No buttons
		/// are skipped and only the insufficient-coins popup is active; the flag stays set until OK
		/// is pressed in that popup.
		/// </summary>
		public void Complete_Previous_Quick_Challenge ()
		{
				gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
				if (!showppopupflag)
						gui.DrawTexture (110, 125, 750, 335, IMAGE_TYPE.TEX_TOUR_OVERSSHADOW);
				
				// Option 0 never shows a price and goes straight to the popup branch.
				if (SwipeScrollableObjects2.currentSelectedOption == 0) {
						showppopupflag = true;
				} else if (!showppopupflag) {					
						// Only leagues 1 and 2 check whether the selected challenge is already
						// unlocked, in which case the popup flag is set. Other leagues always show
						// the price prompt.
						if ((LeagueSelectedNo == 1 && PlayerPrefs.GetInt (SubChallengeOneIcons [SwipeScrollableObjects2.currentSelectedOption]) == 1) || (LeagueSelectedNo == 2 && PlayerPrefs.GetInt (SubChallengeTwoIcons [SwipeScrollableObjects2.currentSelectedOption]) == 1)) {												
								showppopupflag = true;
						} else {
								// The spaces in the sentence leave a gap that the price label,
								// drawn at x 310, fills in.
								gui.Label (265, 225, 500, 150, "Pay               coins or clear previous challenge to proceed", 22, Color.white);
								// Price tiers are 1000 for options 1–2, 2000 for 3–8 and 5000 for
								// 9–14. These match the coin checks in the Yes handler below.
								switch (SwipeScrollableObjects2.currentSelectedOption) {
								case 1:
								case 2:
										gui.Label (310, 225, 60, 40, "1000", 22, Color.white);
										break;
								case 3:
								case 4:
								case 5:
								case 6:
								case 7:
								case 8:
										gui.Label (310, 225, 60, 40, "2000", 22, Color.white);
										break;
									case 9:
								case 10:
								case 11:
								case 12:
								case 13:
								case 14:
										gui.Label (310, 225, 60, 40, "5000", 22, Color.white);
										break;
								}
						}
				}
		
				// Yes charges the tier price. For example, option 5 with Total_Coins 2500 passes
				// the 2000 check and leaves 500, writes 1 to the league's key for option 5, and
				// loads the challenge. With 1500 coins, only the popup flag is set.
				if (!showppopupflag && gui.Button (275, 345, 152, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE)) {
		
						if (SwipeScrollableObjects2.currentSelectedOption >= 1 && SwipeScrollableObjects2.currentSelectedOption < 3) {							
								if (Total_Coins < 1000) {
										showppopupflag = true;
								} else {
										Total_Coins = Total_Coins - 1000;
										// LeagueSelectedNo picks which key array receives the
										// unlock flag. A league outside 1–5 still has its coins
										// deducted and its state changed, but no flag is written.
										switch (LeagueSelectedNo) {
												// subChallenges 1
										case 1:
												PlayerPrefs.SetInt (SubChallengeOneIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
												// subChallenges 2
										case 2:
												PlayerPrefs.SetInt (SubChallengeTwoIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
												// subChallenges 3
										case 3:
												PlayerPrefs.SetInt (SubChallengeThreeIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
									    // subChallenges 4
										case 4:
												PlayerPrefs.SetInt (SubChallengeFourIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
										// subChallenges 5
										case 5:
												PlayerPrefs.SetInt (SubChallengeFiveIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
										}								
										// The state changes only after the flag is written, so the
										// challenge loads with the option already unlocked.
										GameStates.SetCurrent_State_TO (GAME_STATE.QUICK_CHALLANGES_LOAD);
								}
						} else if (SwipeScrollableObjects2.currentSelectedOption >= 3 && SwipeScrollableObjects2.currentSelectedOption < 9) {
								if (Total_Coins < 2000) {
										showppopupflag = true;
								} else {
										Total_Coins = Total_Coins - 2000;
										switch (LeagueSelectedNo) {
												// subChallenges 1
										case 1:
												PlayerPrefs.SetInt (SubChallengeOneIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
												// subChallenges 2
										case 2:
												PlayerPrefs.SetInt (SubChallengeTwoIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
												// subChallenges 3
										case 3:
												PlayerPrefs.SetInt (SubChallengeThreeIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
										    // subChallenges 4
										case 4:
												PlayerPrefs.SetInt (SubChallengeFourIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
										// subChallenges 5
										case 5:
												PlayerPrefs.SetInt (SubChallengeFiveIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
										}										
										GameStates.SetCurrent_State_TO (GAME_STATE.QUICK_CHALLANGES_LOAD);
								}
						} else if (SwipeScrollableObjects2.currentSelectedOption >= 9 && SwipeScrollableObjects2.currentSelectedOption < 15) {
								if (Total_Coins < 5000) {
										showppopupflag = true;
								} else {
										Total_Coins = Total_Coins - 5000;
										switch (LeagueSelectedNo) {
												// subChallenges 1
										case 1:
												PlayerPrefs.SetInt (SubChallengeOneIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
												// subChallenges 2
										case 2:
												PlayerPrefs.SetInt (SubChallengeTwoIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
												// subChallenges 3
										case 3:
												PlayerPrefs.SetInt (SubChallengeThreeIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
										    // subChallenges 4
										case 4:
												PlayerPrefs.SetInt (SubChallengeFourIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
										// subChallenges 5
										case 5:
												PlayerPrefs.SetInt (SubChallengeFiveIcons [SwipeScrollableObjects2.currentSelectedOption], 1);
												break;
										}										
	
										GameStates.SetCurrent_State_TO (GAME_STATE.QUICK_CHALLANGES_LOAD);
								}
						}
						// The coin total is saved after every Yes press, including when nothing
						// was deducted. Options outside 1–14 match no tier and just store the
						// unchanged total.
						PlayerPrefs.SetInt ("Initial_coin", Total_Coins);
				}
				// No returns to the sub-challenge list for leagues 1–3. For leagues 4 and 5 it
				// changes no state, so this screen stays up.
				if (!showppopupflag && gui.Button (545, 345, 152, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE)) {
						switch (LeagueSelectedNo) {
						case 1:
								GameStates.SetCurrent_State_TO (GAME_STATE.SUB_CHALLANGES_ONE);
								break;
						case 2:
								GameStates.SetCurrent_State_TO (GAME_STATE.SUB_CHALLANGES_TWO);
								break;
						case 3:
								GameStates.SetCurrent_State_TO (GAME_STATE.SUB_CHALLANGES_THREE);
								break;
						case 4:
                            break;
                        case 5:
                            break;
                        }
				}
		
				// The popup is drawn last so it lies on top of everything this method drew earlier
				// in the frame.
				if (showppopupflag) {
						PopUp_Insufficient_Coins_Quick_Challenges ();
				}
		}
		
		/// <summary>
		/// Clears gui.isBackKeyPressed on every frame it is shown. OK opens the store and clears
		/// showppopupflag, so the unlock screen draws normally again when it is next shown.
		/// </summary>
		private void PopUp_Insufficient_Coins_Quick_Challenges ()
		{
				gui.isBackKeyPressed = false;
				gui.DrawTexture (0, 0, 960, 670, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
				gui.Label (355, 270, 600, 150, "  Insufficient coins !\n\nBuy or Win more Coins ! ", 26, Color.white);
				if (gui.Button (400, 370, 151, 69, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE)) {
						GameStates.SetCurrent_State_TO (GAME_STATE.STORE);
						showppopupflag = false;
				}
		}
		
		/// <summary>
		/// Shows static text with Application.version and two buttons that open external pages with
		/// Application.OpenURL. Back resets Yposition to 0 before returning to the main menu.
		/// </summary>
		private void AboutUs ()
		{
				gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
				gui.DrawTexture (67, 52, 825, 546, IMAGE_TYPE.TEX_HELP_ABOUTUS_BG);	
				gui.Label (100, 250, 775, 1045, "Women's Cricket World Cup 2017", 24, Color.white, TextAnchor.UpperCenter);
				gui.Label (100, 290, 775, 1045, "Version = " + Application.version, 24, Color.white, TextAnchor.UpperCenter);
				gui.Label (100, 330, 775, 1045, "© Brightfield Studios Pvt. Ltd.", 24, Color.white, TextAnchor.UpperCenter);
				
				if (gui.Button (250, 400, 163, 68, IMAGE_TYPE.BTN_PRIVACY_NORMAL, IMAGE_TYPE.BTN_PRIVACY_ACTIVE)) {
						Application.OpenURL ("http://brightfieldstudios.example/private.html");
				}			
				if (gui.Button (550, 400, 163, 68, IMAGE_TYPE.BTN_RATEUS_NORMAL, IMAGE_TYPE.BTN_RATEUS_ACTIVE)) {
						Application.OpenURL ("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
				}
		
				if (gui.Button (58, 564, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE)) {
						Yposition = 0;
						GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
				}
				// Wraps Yposition back to 450 once it drops below -750. Nothing in this method
				// lowers it.
				if (Yposition < -750) {
						Yposition = 450;
				}
		}
		
		/// <summary>
		/// helpCount selects the page: 0 is the batting/bowling chooser, 1 batting, 2 bowling and 3
		/// fun mode. In fun mode it is forced to 3 on every frame, so the chooser is never reached
		/// there.
		/// </summary>
		public void help ()
		{
				gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
				gui.isBackKeyPressed = false;
				if (isFunMode)
						helpCount = 3;
		
				switch (helpCount) {
				case 0:
						gui.DrawTexture (0, 0, 960, 533, IMAGE_TYPE.TEX_GUIDE_1);	
						// Each tutorial spawns the ImageDisplay prefab and sets maxValue to one
						// less than totalScreens, so batting gets 8 screens with indices 0–7. Only
						// the bowling button resets currentValue to 0.
						if (gui.Button (112, 179, 240, 265, IMAGE_TYPE.BTN_HELP_BAT_NORMAL, IMAGE_TYPE.BTN_HELP_BAT_ACTIVE)) {
								helpCount = 1;
								Instantiate (Resources.Load ("Prefabs/ImageDisplay")as GameObject);
								ImageDisplay.SharedInstance.totalScreens = 8;
								SwipeControl1.SharedInstance.maxValue = 7;			
						}		
						if (gui.Button (613, 199, 244, 246, IMAGE_TYPE.BTN_HELP_BOWL_NORMAL, IMAGE_TYPE.BTN_HELP_BOWL_ACTIVE)) {
								helpCount = 2;
								Instantiate (Resources.Load ("Prefabs/ImageDisplay")as GameObject);
								SwipeControl1.SharedInstance.currentValue = 0;
								ImageDisplay.SharedInstance.totalScreens = 5;
								SwipeControl1.SharedInstance.maxValue = 4;					
						}
						// Closing from the chooser cancels the interstitial and destroys the
						// spawned display by its "(Clone)" name. During a match it also restores
						// the time scale and returns to the previous state, or to INGAME when that
						// state is HELP itself. With no match controller, it goes to the main
						// menu.
						if (gui.Button (796, 578, 130, 43, IMAGE_TYPE.BTN_HELP_CLOSE_NORMAL, IMAGE_TYPE.BTN_HELP_CLOSE_ACTIVE)) {	
								helpCount = 0;		
								AdmobAdapter.Instance.CancelInterstitialAtLearn ();
								Destroy (GameObject.Find ("ImageDisplay(Clone)"));
								if (InGamecontroller.SharedInstance != null) {
										setTimeScale (1f);
										if (GameStates.previousState == GAME_STATE.HELP)
												GameStates.SetCurrent_State_TO (GAME_STATE.INGAME);		
										else
												GameStates.SetCurrent_State_TO (GameStates.previousState);						
										// The else-if chain clears only one tutorial flag per
										// close, checked in the order bowling, batting, fun mode.
										if (InGamecontroller.SharedInstance.showBowlingTutorial)
												InGamecontroller.SharedInstance.showBowlingTutorial = false;
										else if (InGamecontroller.SharedInstance.showBattingtutorial)
												InGamecontroller.SharedInstance.showBattingtutorial = false;
										else if (InGamecontroller.SharedInstance.showFunModeTutorial)
												InGamecontroller.SharedInstance.showFunModeTutorial = false;
								} else {
										GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);		
								}
						}
						break;
				case 1:
						// Closing from the batting page does the same as the chooser close, except
						// that it returns to previousState without the HELP check and does not
						// cancel the interstitial.
						battingTutorial ();
						if (gui.Button (796, 578, 130, 43, IMAGE_TYPE.BTN_HELP_CLOSE_NORMAL, IMAGE_TYPE.BTN_HELP_CLOSE_ACTIVE)) {
								helpCount = 0;
								Destroy (GameObject.Find ("ImageDisplay(Clone)"));
								if (InGamecontroller.SharedInstance != null) {
										setTimeScale (1f);
										GameStates.SetCurrent_State_TO (GameStates.previousState);
										if (InGamecontroller.SharedInstance.showBowlingTutorial)
												InGamecontroller.SharedInstance.showBowlingTutorial = false;
										else if (InGamecontroller.SharedInstance.showBattingtutorial)
												InGamecontroller.SharedInstance.showBattingtutorial = false;
										else if (InGamecontroller.SharedInstance.showFunModeTutorial)
												InGamecontroller.SharedInstance.showFunModeTutorial = false;
								} else {
										GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);		
								}
						}              
						break;
				case 2:
						// Closing from the bowling page follows the same rules as closing from the
						// batting page.
						bowlingTutorial ();
						if (gui.Button (796, 578, 130, 43, IMAGE_TYPE.BTN_HELP_CLOSE_NORMAL, IMAGE_TYPE.BTN_HELP_CLOSE_ACTIVE)) {	
								helpCount = 0;
								Destroy (GameObject.Find ("ImageDisplay(Clone)"));
								if (InGamecontroller.SharedInstance != null) {
										setTimeScale (1f);
										GameStates.SetCurrent_State_TO (GameStates.previousState);
										if (InGamecontroller.SharedInstance.showBowlingTutorial)
												InGamecontroller.SharedInstance.showBowlingTutorial = false;
										else if (InGamecontroller.SharedInstance.showBattingtutorial)
												InGamecontroller.SharedInstance.showBattingtutorial = false;
										else if (InGamecontroller.SharedInstance.showFunModeTutorial)
												InGamecontroller.SharedInstance.showFunModeTutorial = false;
								} else {
										GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);		
								}
						}
						break;
				case 3:
						// Closing from the fun-mode page only changes the state. helpCount stays
						// 3, no display is destroyed and the time scale is left as it is.
						funModeTutorial ();
						if (gui.Button (796, 578, 130, 43, IMAGE_TYPE.BTN_HELP_CLOSE_NORMAL, IMAGE_TYPE.BTN_HELP_CLOSE_ACTIVE)) {	
								GameStates.SetCurrent_State_TO (GameStates.previousState);
						}			
						break;
				default:
						break;
				}
		
		
		}
		
		/// <summary>
		/// Highlights the bowling tab over the shared guide texture. Back to the chooser is offered
		/// only outside a match, and it destroys the spawned display first so the next tutorial can
		/// spawn a fresh one.
		/// </summary>
		private void bowlingTutorial ()
		{	
				gui.DrawTexture (735, 27, 80, 79, IMAGE_TYPE.TEX_HELP_BATTING_NORMAL);	
				gui.DrawTexture (862, 27, 70, 81, IMAGE_TYPE.TEX_HELP_BOWLING_ACTIVE);
				gui.DrawTexture (0, 55, 960, 509, IMAGE_TYPE.TEX_GUIDE_2);
				if (InGamecontroller.SharedInstance == null && gui.Button (18, 578, 130, 43, IMAGE_TYPE.BTN_BACK_HELP_NORMAL, IMAGE_TYPE.BTN_BACK_HELP_ACTIVE)) {
						Destroy (GameObject.Find ("ImageDisplay(Clone)"));
						helpCount = 0;
				}
		}
		
		/// <summary>
		/// Mirrors bowlingTutorial with the batting tab highlighted instead.
		/// </summary>
		private void battingTutorial ()
		{
				gui.DrawTexture (735, 27, 80, 79, IMAGE_TYPE.TEX_HELP_BATTING_ACTIVE);	
				gui.DrawTexture (862, 27, 70, 81, IMAGE_TYPE.TEX_HELP_BOWLING_NORMAL);
				gui.DrawTexture (0, 55, 960, 509, IMAGE_TYPE.TEX_GUIDE_2);
				if (InGamecontroller.SharedInstance == null && gui.Button (18, 578, 130, 43, IMAGE_TYPE.BTN_BACK_HELP_NORMAL, IMAGE_TYPE.BTN_BACK_HELP_ACTIVE)) {
						Destroy (GameObject.Find ("ImageDisplay(Clone)"));
						helpCount = 0;
				}
		}
		
		
		/// <summary>
		/// The fun-mode page is two static textures with no controls of its own; its close button
		/// lives in help.
		/// </summary>
		private void funModeTutorial ()
		{	
				gui.DrawTexture (74, 48, 814, 508, IMAGE_TYPE.TEXT_HITPLAY_BG);
				gui.DrawTexture (160, 95, 670, 386, IMAGE_TYPE.TEX_GUIDE_10);
		}
		
		/// <summary>
		/// Shows only the background and a back button to the main menu.
		/// </summary>
		private void GameCenter ()
		{
				gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
				
				if (gui.Button (113, 530, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
						GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
				
		}
		
		/// <summary>
		/// The header shows live match figures when a match controller exists, and zeros otherwise.
		/// Overs are shown as "overs.balls", so 3 completed overs plus 4 good balls reads "OVERS :
		/// 3.4".
		/// </summary>
		void BatsmanSelectScreen ()
		{	
				gui.isBackKeyPressed = false;
				gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
				
				if (InGamecontroller.SharedInstance != null) {
						gui.Label (609, 41, 400, 100, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 18, myGrayColor);
						gui.Label (726, 41, 400, 100, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt, 18, myGrayColor);
						gui.Label (848, 41, 400, 100, "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns, 18, myGrayColor);
				} else {
						gui.Label (609, 41, 400, 100, "EXTRAS : 0", 18, myGrayColor);
						gui.Label (726, 41, 400, 100, "OVERS : 0.0", 18, myGrayColor);
						gui.Label (848, 41, 400, 100, "RUNS : 0", 18, myGrayColor);
				}
				
				// An isPlayerBatting value of 0, which is also what a missing key gives, means the
				// opponent bats, so the next batsman is picked automatically.
				if (PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 0) {
						// The 215×55.75 group clips a 446-high strip of country names, which gives
						// 8 bands. Shifting the strip by -55.75 × index shows one band; for
						// example, index 2 shows the band starting at 111.5.
						gui.BeginGroup (43, 25, 215, 55.75f, "");
						gui.DrawTexture (0, -55.75f * opponentTeamIndex, 215, 446, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);	     
						gui.EndGroup ();
		     
						gui.DrawTexture (51, 111, 309, 27, IMAGE_TYPE.TEX_CHOOSE_BATSMAN);
		     
						// selectBatsman makes this run once per visit, and Continue sets it again.
						// At least one available opponent is needed. Random.Range with integers
						// excludes the upper bound, and the random list position is then replaced
						// by that player's PlayerId, so from here on BatsManIndex holds an id.
						if (selectBatsman) {
								selectBatsman = false;
								if (Player_Available == null)
										Player_Available = new System.Collections.ArrayList ();
								for (int e = 0; e < OpponentTeam.Count; e++) {
										if (OpponentTeam [e].isAvailable)
												Player_Available.Add (OpponentTeam [e]);
								}
								BatsManIndex = UnityEngine.Random.Range (0, Player_Available.Count);
								BatsManIndex = ((Player_Details)Player_Available [BatsManIndex]).PlayerId;
			        
								BatsmanScript.SharedInstance.setBatsManDetailsObject ();
								// Each list row is 34 units tall, so the batsman with id 3 has its
								// highlight plate at y + 102.
								BatsMan_Selected_plate_y = y + BatsManIndex * 34;
			        
								// Asks for an automatic move on, with a delay of 4: to bowler
								// selection when the over has changed, and to batting/fielding
								// selection otherwise.
								setGameStateAfter (OverChange ? GAME_STATE.BOWLER_SELECTION : GAME_STATE.BATTING_FIELDING_SELECTION, 4f);
			        
								// The list is emptied and nulled so the next selection rebuilds it
								// from the current availability.
								Player_Available.Clear ();
								Player_Available = null;
						}
		     
						//input player		
						gui.BeginGroup (19, 111, 920, 529, "");
						OpponentListWindowAfterOut (0);
						gui.EndGroup ();		     		     
		     
						SetScroll_Position ();
				} else {
		    
						// When the player bats, nothing is random: the first available player
						// among the first 11, in team order, is preselected.
						if (selectBatsman) {
								if (Player_Available == null)
										Player_Available = new System.Collections.ArrayList ();
								for (int e = 0; e < 11; e++) {
										if (PlayerTeam [e].isAvailable)
												Player_Available.Add (PlayerTeam [e]);
								}
								BatsManIndex = ((Player_Details)Player_Available [0]).PlayerId;
								BatsMan_Selected_plate_y = y + BatsManIndex * 34;
								selectBatsman = false;
								Player_Available.Clear ();
								Player_Available = null;
						}
			
						gui.BeginGroup (19, 111, 920, 529, "");
						PlayerListWindowAfterOut (0);
						gui.EndGroup ();
						gui.BeginGroup (43, 25, 215, 55.75f, "");
						gui.DrawTexture (0, -55.75f * playerTeamIndex, 215, 446, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
						gui.EndGroup ();
						gui.DrawTexture (51, 111, 309, 27, IMAGE_TYPE.TEX_CHOOSE_BATSMAN);
				}
		     
		     
				// Continue rearms the next selection and refreshes batsman details (the opponent
				// path already did this when it picked), stops this component's coroutines and
				// shows the pitch. It assumes a match controller exists. It moves to bowler
				// selection only on an over change outside IPL and weekly tournaments.
				if (gui.Button (747, 80, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE)) {
						SetScroll_Position ();	 
						selectBatsman = true;
						if (PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 1) {
								BatsmanScript.SharedInstance.setBatsManDetailsObject ();
						}
						stopAllCoroutine = true;
						StopAllCoroutines ();	 
						InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
				  
						GameStates.SetCurrent_State_TO ((OverChange && !isPlayingIPL && !isPlayingWeekly_Tournament) ? GAME_STATE.BOWLER_SELECTION : GAME_STATE.BATTING_FIELDING_SELECTION);
				}
				// scroll here
				touchZone_PlayerAfterOut = new Rect(0f, 0f, 920f, 529f);
				// A one-finger drag inside the list area scrolls it. Time.deltaTime is 0 while
				// Time.timeScale is 0, so the time scale is set back to 1 first. For example, a
				// 10-unit drag at 0.016 s per frame scrolls by 3.2.
				if (Input.touchCount == 1) {
						Touch touch = Input.touches [0];
						if (touch.phase != TouchPhase.Began && touch.phase != TouchPhase.Canceled) {
								if (touch.phase == TouchPhase.Moved && gui.Contains_POS(touchZone_PlayerAfterOut)) {
										if(Time.timeScale == 0f)
											Time.timeScale = 1f;
                                        scrollPosition_PlayerAfterOut.y += touch.deltaPosition.y * Time.deltaTime * 20;
                                }
                        }

                }
        }

        /// <summary>
        /// Converts a touch y, whose origin is at the bottom, into a list row. Example: y 440
        /// becomes 200 from the top; adding a scroll of 50 gives 250; subtracting margins of 20 and
        /// 10 gives 220; dividing by a row of 34 gives 6.47, which becomes row 6. The cast
        /// truncates toward zero, and the result is capped at numRows_PlayerAfterOut.
        /// </summary>
        int TouchToRowIndex_PlayerAfterOut (Vector2 touchPos)
        {
		    float rowIndex = 640f - touchPos.y;
		    rowIndex += scrollPosition_PlayerAfterOut.y;
		    rowIndex -= windowMargin_PlayerAfterOut.y;
		    rowIndex -= listMargin_PlayerAfterOut.y;
		    rowIndex = (int)(rowIndex / rowSize_PlayerAfterOut.y);
		    rowIndex = Mathf.Min (rowIndex, numRows_PlayerAfterOut);
		    return (int)rowIndex;
        }
}
