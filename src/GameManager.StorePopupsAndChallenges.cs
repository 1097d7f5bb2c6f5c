/*
 * Draws the store popups, the achievements list, the challenge-mode picker and the two league
 * sub-challenge screens in immediate mode, so each method runs once per GUI pass and redraws
 * everything. Button presses only flip shared flags (store_popup, store_popup_success,
 * noADsAvailable, isTrophyWin_Condition, Achievement_Batting_Tab) or switch GameStates, and the
 * caller picks the next screen from those. Lists are shown by filling TextMesh and Renderer
 * children of scene objects found by name. Lock state comes from PlayerPrefs integers where 0
 * means locked. LeagueSelectedNo, set when the challenge picker continues, is later read by
 * CheckCoinsForQuickChallenges.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Purchase confirmation popup. isTouchedorNot is raised on every frame it is drawn, and either
	/// button closes it by clearing store_popup.
	/// </summary>
	private void PopUp_Confirmation ()
	{
		isTouchedorNot = true;
		
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label (355, 235, 250, 150, "Are You Sure You Want To Purchase ? ", 26, Color.white, TextAnchor.UpperCenter);
		
		if (gui.Button (314, 353, 151, 68, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE)) 
		{
			store_popup = false;
			// The coroutine clears isTouchedorNot half a second after the press. WaitForSeconds
			// runs on scaled time, so it never finishes while the game is paused. The timeScale
			// check below clears the flag at once in that case.
			StartCoroutine("waitForSomeTime_Touch");
			if (Time.timeScale <= 0)
			{	
				isTouchedorNot = false;
			}
			// Purchase_Items runs first because the success flag is derived from
			// store_popup_insufficient_coins as it stands after the call. If the coins were
			// insufficient, store_popup_success stays false.
			Purchase_Items();
			store_popup_success = !store_popup_insufficient_coins;
			// The three bat values are saved as strings under keys Bat0 to Bat2 on every Yes
			// press, whether or not the purchase went through.
			PlayerPrefs.SetString("Bat0", "" + Bat0);
			PlayerPrefs.SetString("Bat1", "" + Bat1);
			PlayerPrefs.SetString("Bat2", "" + Bat2);
		}
		
		// No closes the popup without buying and releases the touch the same way Yes does.
		if (gui.Button (513, 353, 151, 68, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE)) 
		{
			store_popup = false;
			StartCoroutine("waitForSomeTime_Touch");
			if (Time.timeScale <= 0)
			{	
				isTouchedorNot = false;
			}
		}
	}


	/// <summary>
	/// Started by name through StartCoroutine, so renaming this method breaks both confirmation
	/// buttons silently.
	/// </summary>
	IEnumerator waitForSomeTime_Touch ()
	{
		yield return new WaitForSeconds (.5f);	
		isTouchedorNot = false;
	}

	/// <summary>
	/// Draws nothing while the static isPop is true. OK hides the popup by clearing
	/// store_popup_success.
	/// </summary>
	private void PopUP_Success ()
	{
		
		if (GameManager.isPop)
		
		{
			return;
		}
		
		
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label (375, 235, 300, 150, "Purchased Successfull.", 26, Color.white);

		if (gui.Button (415, 353, 162, 79, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE)) 
		{
			store_popup_success = false;
		}
	}

	
	/// <summary>
	/// Same isPop gate and OK handling as the success popup, but it clears noADsAvailable.
	/// </summary>
	private void NoAds_Avaliable ()
	{
		
		if (GameManager.isPop)
			
		{
			return;
		}
		
		
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label (375, 235, 300, 150, "No Ads Available For Now", 26, Color.white);
		
		if (gui.Button (415, 353, 162, 79, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE)) 
		{
			noADsAvailable = false;
		}
	}
	
	
	/// <summary>
	/// Unlike the two popups above, this one has no isPop check, so it draws even while isPop is
	/// set.
	/// </summary>
	private void PopUP_Not_SuccessFull ()
	{
				
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.Label (375, 235, 250, 150, "Purchase Not Success.", 26, Color.white);

		if (gui.Button (415, 350, 151, 68, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE)) 
		{
			store_popup_Not_Succesfull = false;		
		}
	}


	/// <summary>
	/// Switches the first child of the scene object "AchievementBatting" on while this screen is
	/// drawn and off again on Back, which returns to whatever state GameStates.previousState holds.
	/// The two tab images are drawn first, and the invisible buttons laid over them do the
	/// switching.
	/// </summary>
	private void Achievements ()
	{
		if (!GameObject.Find ("AchievementBatting").transform.GetChild (0).gameObject.activeSelf) {
			GameObject.Find ("AchievementBatting").transform.GetChild (0).gameObject.SetActive (true);
		}
		
		gui.DrawTexture (288, 47, 420, 40, IMAGE_TYPE.TEXT_ACHIEVEMENTS);
		
		if (gui.Button (58, 564, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE)) 
		{
			GameObject.Find ("AchievementBatting").transform.GetChild (0).gameObject.SetActive (false);
			GameStates.SetCurrent_State_TO (GameStates.previousState);
		}
		
		if (Achievement_Batting_Tab) {
			gui.DrawTexture (64, 51, 93, 109, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE);
			gui.DrawTexture (834, 52, 93, 109, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_NORMAL);	
		} else {
			gui.DrawTexture (64, 51, 93, 109, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_NORMAL);
			gui.DrawTexture (834, 52, 93, 109, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE);	
		}
		
		// The button has no text and GUIStyle.none, so it only catches presses over the batting
		// tab image drawn at the same rectangle. Switching tabs resets the vertical scroll to the
		// top.
		if (gui.Button (64, 51, 93, 109, string.Empty, GUIStyle.none)) {
			Achievement_Batting_Tab = true;
			
			scrollPosition.y = 0;
		}
		
		if (gui.Button (834, 52, 93, 109, string.Empty, GUIStyle.none)) {
			Achievement_Batting_Tab = false;
			
			scrollPosition.y = 0;
		}
		
		DoWindow (0);
	}
	
	
	/// <summary>
	/// Fills 13 scene rows under the first grandchild of "AchievementBatting". In each row, child 1
	/// gets the title, child 2 gets the detail, and child 0 gets the lock or unlock texture. The
	/// bowling branch reuses the gameObject1 cached by the batting branch, so the batting tab must
	/// have been drawn at least once first.
	/// </summary>
	private void DoWindow (int windowID)
	{
		if (Achievement_Batting_Tab) {
			if (gameObject1 == null) {
				gameObject1 = GameObject.Find ("AchievementBatting").transform.GetChild (0).transform.GetChild (0).gameObject;
			}
			
			for (int i=0; i<13; i++) {
				TextMesh textMesh1 = (TextMesh)gameObject1.transform.GetChild (i).transform.GetChild (1).GetComponent (typeof(TextMesh));
				textMesh1.text = AchievementIcons1 [i];
				
				TextMesh textMesh2 = (TextMesh)gameObject1.transform.GetChild (i).transform.GetChild (2).GetComponent (typeof(TextMesh));
				textMesh2.text = AchievementIconsDetail1 [i];
				
				
				// A PlayerPrefs value of 0 under AchievementIcons[i] (also 0 when the key is
				// absent) shows the lock. Any other value shows the unlock texture.
				if (PlayerPrefs.GetInt (AchievementIcons [i]) == 0) {
					gameObject1.transform.GetChild (i).transform.GetChild (0).transform.GetComponent<Renderer> ().material.mainTexture = (Texture2D)Resources.Load ("TEXTURES/TEX_LOCK");
				} else {
					gameObject1.transform.GetChild (i).transform.GetChild (0).transform.GetComponent<Renderer> ().material.mainTexture = (Texture2D)Resources.Load ("TEXTURES/TEX_UNLOCK");
				}
			}
		}
		
		if (!Achievement_Batting_Tab) {
			// Entries 13 to 25 belong to the bowling tab and reuse the same 13 rows.
			for (int i=13; i<26; i++) {
				// Because i is never below 13, this equals i - 13. For example, entry 20 fills row
				// 7.
				int index1 = Mathf.Abs (13 - i);
				
				TextMesh textMesh1 = (TextMesh)gameObject1.transform.GetChild (index1).transform.GetChild (1).GetComponent (typeof(TextMesh));
				textMesh1.text = AchievementIcons1 [i];
				
				TextMesh textMesh2 = (TextMesh)gameObject1.transform.GetChild (index1).transform.GetChild (2).GetComponent (typeof(TextMesh));
				textMesh2.text = AchievementIconsDetail1 [i];
				
				if (PlayerPrefs.GetInt (AchievementIcons [i]) == 0) {
					gameObject1.transform.GetChild (index1).transform.GetChild (0).transform.GetComponent<Renderer> ().material.mainTexture = (Texture2D)Resources.Load ("TEXTURES/TEX_LOCK");
				} else {
					gameObject1.transform.GetChild (index1).transform.GetChild (0).transform.GetComponent<Renderer> ().material.mainTexture = (Texture2D)Resources.Load ("TEXTURES/TEX_UNLOCK");
				}
			}
		}
	}
	
	/// <summary>
	/// Maps a touch to a list row. With Screen.height 640 and touch y 500, rowY is 140. A scroll of
	/// 60 makes it 200, margins of 20 and 20 bring it to 160, and a row height of 40 gives row 4.
	/// The int cast truncates toward zero, and only the upper bound is clamped.
	/// </summary>
	private int TouchToRowIndex (Vector2 touchPos)
	{
		// Convert from Cartesian coordinates to GUI ones.
		float rowY = Screen.height-touchPos.y;
		
		// Compensate for custom y-scroll.
		rowY += scrollPosition.y;
		
		// Compensate for custom margins.
		rowY -= windowMargin.y;
		// ...including the vertical spacing within the "list".
		rowY -= listMargin.y;
		
		// Calculate the final row.
		Int32 rowIndex = (Int32)(rowY / rowSize.y);
		
		// Clamp the result.
		rowIndex = Mathf.Min (rowIndex, numRows);
		
		// The result can equal numRows, and it can be negative when the touch lies more than one
		// row height above the list.
		return rowIndex;
	}


	/// <summary>
	/// Challenge-mode picker. The "QuickChallenges" object is switched on, and the swipe control
	/// reset, only on the first frame the object was inactive.
	/// </summary>
	private void QuickChallenges ()
	{
		
		if (!GameObject.Find ("QuickChallenges").transform.GetChild (0).gameObject.activeSelf) {
			GameObject.Find ("QuickChallenges").transform.GetChild (0).gameObject.SetActive (true);	
			SwipeControl2.SharedInstance.ResetValues ();
		}
		
		gui.Label (243, 26, 475, 60, "CHALLENGE MODE", 58, myOrangeColor);
		
		if (gui.Button (113, 530, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE)) 
		{
			// Back clears the swipe position and the selected option so the picker starts at
			// option 0 next time.
			isPlayingQuickChallenges = false;
			SwipeControl2.SharedInstance.ResetValues ();
			SwipeControl2.SharedInstance.currentValue = 0;
			SwipeScrollableObjects1.currentSelectedOption = 0;
			GameObject.Find ("QuickChallenges").transform.GetChild (0).gameObject.SetActive (false);
			GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM_TOUR);
		}

		// Continue only appears when the selected challenge is unlocked, meaning its PlayerPrefs
		// value is 1.
		if(PlayerPrefs.GetInt(QuickChallengeIconsDetail_Prefs[SwipeScrollableObjects1.currentSelectedOption])==1)
		{
			if (gui.Button (670, 530, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE)) 
			{
				SwipeControl2.SharedInstance.ResetValues ();
				GameObject.Find ("QuickChallenges").transform.GetChild (0).gameObject.SetActive (false);
				
				// Options 0 to 4 set LeagueSelectedNo to 1 to 5. Only options 0 and 1 move to
				// their own sub-challenge screens, while options 2 to 4 set the picker's own state
				// again.
				switch(SwipeScrollableObjects1.currentSelectedOption)
				{
				case 0:				
					GameStates.SetCurrent_State_TO(GAME_STATE.SUB_CHALLANGES_ONE);
					LeagueSelectedNo=1;				
					break;
					
				case 1:
					GameStates.SetCurrent_State_TO(GAME_STATE.SUB_CHALLANGES_TWO);
					LeagueSelectedNo=2;
					break;
					
				case 2:
					GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES);
					LeagueSelectedNo=3;
					break;
					
				case 3:
					GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES);	
					LeagueSelectedNo=4;
					break;
					
				case 4:
					GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES);
					LeagueSelectedNo=5;
					break;
				}
			}
		}

		QuickChallengesWindow (0);
	}

	/// <summary>
	/// Caches the "QuickChallenges/BackGround/Objects" container. It writes star totals into the
	/// first two entries and titles plus lock textures into all five.
	/// </summary>
	private void QuickChallengesWindow (int windowID)
	{

		if(gameObject2==null)
			gameObject2 = GameObject.Find ("QuickChallenges/BackGround/Objects");

		// The Find check skips the star text when an entry has no "trophyStarValue" child.
		if(gameObject2.transform.GetChild(0) != null && gameObject2.transform.GetChild(0).transform.Find("trophyStarValue") !=null)
		{
			TextMesh textMesh1 = (TextMesh)gameObject2.transform.GetChild(0).transform.Find("trophyStarValue").GetComponent(typeof(TextMesh));

			// The displayed total is the sum of the 15 first-league star keys, shown against a
			// fixed 45. Missing keys count as 0.
			textMesh1.text=
				" = "
				+
				(PlayerPrefs.GetInt("SC_First_StarCount1")+
				 PlayerPrefs.GetInt("SC_First_StarCount2")+
				 PlayerPrefs.GetInt("SC_First_StarCount3")+
				 PlayerPrefs.GetInt("SC_First_StarCount4")+
				 PlayerPrefs.GetInt("SC_First_StarCount5")+
				 PlayerPrefs.GetInt("SC_First_StarCount6")+
				 PlayerPrefs.GetInt("SC_First_StarCount7")+
				 PlayerPrefs.GetInt("SC_First_StarCount8")+
				 PlayerPrefs.GetInt("SC_First_StarCount9")+
				 PlayerPrefs.GetInt("SC_First_StarCount10")+
				 PlayerPrefs.GetInt("SC_First_StarCount11")+
				 PlayerPrefs.GetInt("SC_First_StarCount12")+
				 PlayerPrefs.GetInt("SC_First_StarCount13")+
				 PlayerPrefs.GetInt("SC_First_StarCount14")+
				 PlayerPrefs.GetInt("SC_First_StarCount15")).ToString()
					+ " / 45"
					;
		}

		// The same sum is kept in QC_Total_Star_First for code outside this method.
		QC_Total_Star_First=(PlayerPrefs.GetInt("SC_First_StarCount1")+
		                     PlayerPrefs.GetInt("SC_First_StarCount2")+
		                     PlayerPrefs.GetInt("SC_First_StarCount3")+
		                     PlayerPrefs.GetInt("SC_First_StarCount4")+
		                     PlayerPrefs.GetInt("SC_First_StarCount5")+
		                     PlayerPrefs.GetInt("SC_First_StarCount6")+
		                     PlayerPrefs.GetInt("SC_First_StarCount7")+
		                     PlayerPrefs.GetInt("SC_First_StarCount8")+
		                     PlayerPrefs.GetInt("SC_First_StarCount9")+
		                     PlayerPrefs.GetInt("SC_First_StarCount10")+
		                     PlayerPrefs.GetInt("SC_First_StarCount11")+
		                     PlayerPrefs.GetInt("SC_First_StarCount12")+
		                     PlayerPrefs.GetInt("SC_First_StarCount13")+
		                     PlayerPrefs.GetInt("SC_First_StarCount14")+
		                     PlayerPrefs.GetInt("SC_First_StarCount15"));

		// The second league's text and QC_Total_Star_Second are only refreshed while that league
		// is unlocked. Otherwise QC_Total_Star_Second keeps its last value.
		if(PlayerPrefs.GetInt(QuickChallengeIconsDetail_Prefs[1])==1)
		{
			if(gameObject2.transform.GetChild(1) != null && gameObject2.transform.GetChild(1).transform.Find("trophyStarValue") !=null)
			{
				TextMesh textMesh1 = (TextMesh)gameObject2.transform.GetChild(1).transform.Find("trophyStarValue").GetComponent(typeof(TextMesh));
				
				textMesh1.text=
					" = "
					+
					(PlayerPrefs.GetInt("SC_Second_StarCount1")+
					 PlayerPrefs.GetInt("SC_Second_StarCount2")+
					 PlayerPrefs.GetInt("SC_Second_StarCount3")+
					 PlayerPrefs.GetInt("SC_Second_StarCount4")+
					 PlayerPrefs.GetInt("SC_Second_StarCount5")+
					 PlayerPrefs.GetInt("SC_Second_StarCount6")+
					 PlayerPrefs.GetInt("SC_Second_StarCount7")+
					 PlayerPrefs.GetInt("SC_Second_StarCount8")+
					 PlayerPrefs.GetInt("SC_Second_StarCount9")+
					 PlayerPrefs.GetInt("SC_Second_StarCount10")+
					 PlayerPrefs.GetInt("SC_Second_StarCount11")+
					 PlayerPrefs.GetInt("SC_Second_StarCount12")+
					 PlayerPrefs.GetInt("SC_Second_StarCount13")+
					 PlayerPrefs.GetInt("SC_Second_StarCount14")+
					 PlayerPrefs.GetInt("SC_Second_StarCount15")).ToString()
						+ " / 45"
						;
			}

			QC_Total_Star_Second=(PlayerPrefs.GetInt("SC_Second_StarCount1")+
			                      PlayerPrefs.GetInt("SC_Second_StarCount2")+
			                      PlayerPrefs.GetInt("SC_Second_StarCount3")+
			                      PlayerPrefs.GetInt("SC_Second_StarCount4")+
			                      PlayerPrefs.GetInt("SC_Second_StarCount5")+
			                      PlayerPrefs.GetInt("SC_Second_StarCount6")+
			                      PlayerPrefs.GetInt("SC_Second_StarCount7")+
			                      PlayerPrefs.GetInt("SC_Second_StarCount8")+
			                      PlayerPrefs.GetInt("SC_Second_StarCount9")+
			                      PlayerPrefs.GetInt("SC_Second_StarCount10")+
			                      PlayerPrefs.GetInt("SC_Second_StarCount11")+
			                      PlayerPrefs.GetInt("SC_Second_StarCount12")+
			                      PlayerPrefs.GetInt("SC_Second_StarCount13")+
			                      PlayerPrefs.GetInt("SC_Second_StarCount14")+
			                      PlayerPrefs.GetInt("SC_Second_StarCount15"));

		}

		// Loops over the five challenge entries. Each must have "title" and "Lock" children,
		// because these lookups are not null-checked.
		for (int i=0; i<=4; i++) 
		{
			TextMesh textMesh1 = (TextMesh)gameObject2.transform.GetChild(i).transform.Find("title").GetComponent(typeof(TextMesh));
			
			textMesh1.text = QuickChallengeIconsDetail[i];
			
			
			if(PlayerPrefs.GetInt(QuickChallengeIconsDetail_Prefs[i])==0)
			{
				gameObject2.transform.GetChild(i).transform.Find ("Lock").transform.GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_QUICKCHALLENGE_LOCK");
			}
			else
			{
				gameObject2.transform.GetChild(i).transform.Find ("Lock").transform.GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_QUICKCHALLENGE_UNLOCK");
			}	
		}

	}

	/// <summary>
	/// Full-screen overlay drawn on top of the first league screen. OK dismisses it by clearing
	/// isTrophyWin_Condition.
	/// </summary>
	private void Trophy_Win_Condition ()
	{
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_QUICKCHALLENGE_POPUP_WIN_CONDITION_BG);
		
		gui.DrawTexture (629, 288, 92, 175, IMAGE_TYPE.TEX_QUICKCHALLENGE_POPUP_WIN_CONDITION_TROPHY_1);
		gui.DrawTexture (260, 315, 305, 125, IMAGE_TYPE.TEX_QUICKCHALLENGE_POPUP_WIN_TEXT_CONDITION);
		
		if (gui.Button (435, 500, 132, 75, IMAGE_TYPE.BTN_QUICKCHALLENGE_OK_NORMAL, IMAGE_TYPE.BTN_QUICKCHALLENGE_OK_ACTIVE)) 
		{
			isTrophyWin_Condition = false;
		}
	}

	/// <summary>
	/// First league screen. The window is drawn before the overlay so the overlay stays on top.
	/// </summary>
	private void SubChallenges_One ()
	{
		
		if (!GameObject.Find ("SubChallanges1").transform.GetChild (0).gameObject.activeSelf) {
			GameObject.Find ("SubChallanges1").transform.GetChild (0).gameObject.SetActive (true);
		}
		
		gui.Label (243, 38, 700, 50, "RULE THE NATION LEAGUE", 45, myOrangeColor);
		
		// gui.Button is evaluated before the flag, so the button is still drawn while the overlay
		// is shown. The press is simply ignored.
		if (gui.Button (113, 530, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) && !isTrophyWin_Condition) 
		{
			GameObject.Find ("SubChallanges1").transform.GetChild (0).gameObject.SetActive (false);
			GameStates.SetCurrent_State_TO (GAME_STATE.QUICK_CHALLANGES);
		}		

		if (gui.Button (670, 530, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE) && !isTrophyWin_Condition) 
		{
			// The analytics event is logged before the coin check, so it is recorded even when the
			// challenge turns out to be locked.
			FlurryIntegration.SharedInstance.LogEventsFlurry (""+ANALYTICS_EVENTS.SUB_CHALLANGES);
			
			GameObject.Find ("SubChallanges1").transform.GetChild (0).gameObject.SetActive (false);						

			CheckCoinsForQuickChallenges();

		}
		
		SubChallenges_One_Window (0);

		if (isTrophyWin_Condition) {
						Trophy_Win_Condition ();
		}
	}
	
	/// <summary>
	/// Second league screen. It has no win-condition overlay, so Back and Continue always act.
	/// </summary>
	private void SubChallenges_Two ()
	{
		
		if (!GameObject.Find ("SubChallanges2").transform.GetChild (0).gameObject.activeSelf) {
			GameObject.Find ("SubChallanges2").transform.GetChild (0).gameObject.SetActive (true);
		}
		
		gui.Label (230, 38, 700, 45, "SUPER SLOGGER LEAGUE", 45, myOrangeColor);
		
		
		if (gui.Button (113, 530, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE)) {
			GameObject.Find ("SubChallanges2").transform.GetChild (0).gameObject.SetActive (false);
			GameStates.SetCurrent_State_TO (GAME_STATE.QUICK_CHALLANGES);
		}

			if (gui.Button (670, 530, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE)) 
			{

				GameObject.Find ("SubChallanges2").transform.GetChild (0).gameObject.SetActive (false);

						CheckCoinsForQuickChallenges();

						
				FlurryIntegration.SharedInstance.LogEventsFlurry (""+ANALYTICS_EVENTS.SUB_CHALLANGES);
			}
		// The same window method as the first league is used, with 1 as its argument.
		SubChallenges_One_Window (1);
	}

	/// <summary>
	/// Chooses between loading the selected sub-challenge and the prompt to complete the previous
	/// one. SwipeScrollableObjects2.currentSelectedOption indexes SubChallengeOneIcons for league 1
	/// or SubChallengeTwoIcons for league 2. A stored 1 means unlocked, so the state becomes
	/// QUICK_CHALLANGES_LOAD and coins are deducted.
	/// </summary>
	private void CheckCoinsForQuickChallenges ()
	{
		// The three option groups, 0 to 2, 3 to 8 and 9 to 14, run identical logic. An option
		// outside 0 to 14 leaves the state unchanged.
		switch(SwipeScrollableObjects2.currentSelectedOption)
		{
		case 0:
		case 1:
		case 2:
			// Only leagues 1 and 2 are handled. With LeagueSelectedNo 3 to 5 this press changes
			// nothing.
			switch(LeagueSelectedNo)
			{
			case 1:
				if(PlayerPrefs.GetInt(SubChallengeOneIcons[SwipeScrollableObjects2.currentSelectedOption])==1)
				{
					// The state switch happens before Quick_Challenge_CoinsDeduction. The
					// deduction runs only on the unlocked path.
					GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
					Quick_Challenge_CoinsDeduction();
				}
				else
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
				}
				break;

			case 2:
				if(PlayerPrefs.GetInt(SubChallengeTwoIcons[SwipeScrollableObjects2.currentSelectedOption])==1)
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
					Quick_Challenge_CoinsDeduction();
				}
				else
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
				}
				break;
			}

			break;

		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
			switch(LeagueSelectedNo)
			{
			case 1:
				if(PlayerPrefs.GetInt(SubChallengeOneIcons[SwipeScrollableObjects2.currentSelectedOption])==1)
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
					Quick_Challenge_CoinsDeduction();
				}
				else
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
				}
				break;
				
			case 2:
				if(PlayerPrefs.GetInt(SubChallengeTwoIcons[SwipeScrollableObjects2.currentSelectedOption])==1)
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
					Quick_Challenge_CoinsDeduction();
				}
				else
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
				}
				break;
			}
			
			break;

		case 9:
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
			switch(LeagueSelectedNo)
			{
			case 1:
				if(PlayerPrefs.GetInt(SubChallengeOneIcons[SwipeScrollableObjects2.currentSelectedOption])==1)
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
					Quick_Challenge_CoinsDeduction();
				}
				else
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
				}
				break;
				
			case 2:
				if(PlayerPrefs.GetInt(SubChallengeTwoIcons[SwipeScrollableObjects2.currentSelectedOption])==1)
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.QUICK_CHALLANGES_LOAD);
					Quick_Challenge_CoinsDeduction();
				}
				else
				{
					GameStates.SetCurrent_State_TO(GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES);
				}
				break;
			}
			
			break;
		}
	}
}
