/*
 * Draws the game's immediate-mode GUI screens from GameManager: sliding banners, a top strip of
 * runs, power-ups, coins and level read from PlayerPrefs, the T20 competition terms screen, two
 * leaderboard panels with touch-drag scroll views, and the quick-match setup screens. Each drawing
 * method is called on every GUI pass, so a button press only changes shared fields such as
 * playerTeamIndex, OverIndex, BetIndex and GroundIndex, and the next pass redraws from them.
 * Quick-match setup runs in order: SelectTeam saves the team indices and builds PlayerTeam and
 * OpponentTeam, then OtherSelectionGameMode saves the ground and sets OverLimit before play
 * starts. Screen changes go through GameStates.SetCurrent_State_TO.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Call once per frame; PlateOffset grows by 4 per call until it passes PlateMovement, then
	/// reverse is set and StartTime recorded. After 3 seconds it shrinks by 4 per call. Example
	/// with PlateMovement 100: 0, 4, … 100, 104 (reverse), then 100, … 0, -4. At -4 the second
	/// branch resets everything, but only while isInsufficientBal2 is set.
	/// </summary>
	public void moveBannerForWeekly() {
		if(PlateOffset <= PlateMovement && !reverse) {
			PlateOffset += 4f;
		} else if(!reverse) {
			reverse = true;
			StartTime = Time.time;
		}
		if(reverse && PlateOffset >= 0f && (Time.time -  StartTime) >= 3) {
			PlateOffset -= 4;
		} else if( reverse && PlateOffset <= 0f && isInsufficientBal2){
			isInsufficientBal2=false;
			reverse = false;
			PlateOffset = 0f;
		}
	}

	/// <summary>
	/// Same slide-out, hold and slide-back cycle as moveBannerForWeekly, but the final reset is
	/// gated on and clears isNotAllowToPlay_IPL.
	/// </summary>
	public void moveBannerIPL(){
		if(PlateOffset <= PlateMovement && !reverse) {
			PlateOffset += 4f;
		} else if(!reverse) {
			reverse = true;
			StartTime = Time.time;
		}
		if(reverse && PlateOffset >= 0f && (Time.time -  StartTime) >= 3) {
			PlateOffset -= 4;
		} else if( reverse && PlateOffset <= 0f && isNotAllowToPlay_IPL){
			isNotAllowToPlay_IPL=false;
			reverse = false;
			PlateOffset = 0f;
		}
	}

	/// <summary>
	/// Only the forward slide: there is no reverse phase, so once PlateOffset passes PlateMovement
	/// the banner stays out.
	/// </summary>
	public void moveBannerIPL_LiveScore(){
		if(PlateOffset <= PlateMovement && !reverse) {
			PlateOffset += 4f;
		}
	}

	/// <summary>
	/// Re-reads every counter from PlayerPrefs on each call, so values saved elsewhere show on the
	/// next frame. IPL mode shows the current match runs and IPL power-ups; otherwise the weekly
	/// tournament or lifetime totals are chosen by isPlayingWeekly_Tournament.
	/// </summary>
	public void DrawPowerStrip() {
		Total_Coins = PlayerPrefs.GetInt("Initial_coin");
		Total_PowerUp = PlayerPrefs.GetInt("Total_PowerUp");
		Total_Runs = PlayerPrefs.GetInt("Total_Runs");
		Weekly_Total_PowerUp = PlayerPrefs.GetInt("WTotal_PowerUp");
		// This assignment goes through the Weekly_Tournament_TotalRuns property setter at the end
		// of the file.
		Weekly_Tournament_TotalRuns=PlayerPrefs.GetInt("Weekly_Tournament_TotalRuns");
		IPL_TotalRuns = PlayerPrefs.GetInt("IPL_TotalRuns");
		IPL_Total_PowerUp = PlayerPrefs.GetInt("IPLTotal_PowerUp");

		gui.DrawTexture(498, 0,681, 42,IMAGE_TYPE.TEX_STRIP_POWERUP);
		if(SharedInstance.isPlayingIPL){
			gui.Label(554, 9,200,50,""+PlayerPrefs.GetInt("IPLCurrentMatchRunsSET"),20,Color.white);
			gui.Label(698, 9,200,50,""+IPL_Total_PowerUp,20,Color.white);
		}else{
			gui.Label(554, 9,200,50,""+ (isPlayingWeekly_Tournament?Weekly_Tournament_TotalRuns: Total_Runs),20,Color.white);
			gui.Label(698, 9,200,50,""+ (isPlayingWeekly_Tournament? Weekly_Total_PowerUp : Total_PowerUp),20,Color.white);
		}
		gui.Label(695, -2,250,50,""+Total_Coins,20,Color.white,TextAnchor.MiddleCenter);
		// Quick challenges show a fixed 10 in the level slot instead of Total_level.
		gui.Label(931, 9,250,50,""+(isPlayingQuickChallenges?10:Total_level),20,Color.white);
	}

	/// <summary>
	/// Maps a touch (origin bottom-left, 640-pixel-high screen) to a list row. Example: touch y
	/// 440, scroll 30, window margin 20, list margin 10, row height 50 gives 640-440+30-20-10 =
	/// 200, and 200/50 = row 4. The result is capped at numRows but has no lower clamp.
	/// </summary>
	private int TouchToRowIndex_LiveScore_BallDetails(Vector2 touchPos)
	{
		float y = 640 - touchPos.y;  // Invert Y axis, since GUI use top-left starts
		y += scrollPosition_LiveScore_BallDetails.y; // Adjust with how much we scrolled
		y -= windowMargin_LiveScore_BallDetails.y;   // Remove Window Margins
		y -= listMargin_LiveScore_BallDetails.y;     // Remove List Margins
		int rowIndex = (int)(y / rowSize_LiveScore_BallDetails.y);   // Convert to rowIndex by dividing row height
		rowIndex = Mathf.Min( rowIndex, numRows_LiveScore_BallDetails ); // rowIndex must not exceed rows.Length
		return rowIndex;
	}

	public void Competition_Details_Screen()
	{
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(0, 42,960, 516, IMAGE_TYPE.TEX_T20_COMPETITION_DETAILS_BG);
		// The OK button drawn next is disabled until the terms box is ticked.
		GUI.enabled=isAcceptedTerms_T20;

		if (IGameLoading._loadingmanager != null)
		{
			IGameLoading._loadingmanager.SetLoader(false);
		}

		// OK is offered only when the screen was reached from the main menu.
		if(GameStates.previousState==GAME_STATE.MAIN_MENU){
			if(gui.Button(773, 542, 162, 79, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE)) {
				PlayerPrefs.SetString("Registered","no");
				// A player who has already played the current T20 goes straight to the
				// leaderboard, which starts waiting for its group data; anyone else goes to the
				// fixture screen.
				if(PlayerPrefs.GetString("isPlayedCurrentT20") == "yes") {
					isonce = false;
					StartCoroutine(WaitForT20_LeaderBoardLoad());
					GameStates.SetCurrent_State_TO(GAME_STATE.T20_LEADERBOARD);
				} else {
					GameStates.SetCurrent_State_TO(GAME_STATE.T20_FIXTURE_SCREEN);
				}
				FlurryIntegration.SharedInstance.LogEventsFlurry(""+ANALYTICS_EVENTS.COMPETITION_SCREEN);
			}
		}

		if(GameStates.previousState==GAME_STATE.MAIN_MENU){
			// Re-enables the GUI so the terms link and checkbox stay usable while the OK button is
			// disabled.
			GUI.enabled = true;
			if(gui.Button( 120, 500, 313, 23, IMAGE_TYPE.BTN_TERMS_NORMAL, IMAGE_TYPE.BTN_TERMS_ACTIVE)) {
				Application.OpenURL("http://www.studio-terms.example/terms_and_conditions/");
			}
			gui.DrawTexture(60,495,38,38,IMAGE_TYPE.TEX_T20_TEAM_SELECT_BOX);
			if(isAcceptedTerms_T20){
				gui.DrawTexture(65,501,26,25,IMAGE_TYPE.TEX_CHECKARROW);
			}
			GUI.enabled=true;

			// Invisible, style-less button laid over the checkbox so a tap on it toggles
			// acceptance.
			if (GUI.Button (new Rect(65, 501, 50,50), GUIContent.none, GUIStyle.none))
			{
				isAcceptedTerms_T20 = isAcceptedTerms_T20? false:true;
			}
		}
		// Back is always enabled and returns to whatever state opened this screen.
		GUI.enabled = true;
		if(gui.Button(93, 542, 162, 83, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE)) {
			GameStates.SetCurrent_State_TO(GameStates.previousState);
		}
	}

	/// <summary>
	/// Yields one frame at a time until groupTeams has an entry for SelectedGroup.
	/// </summary>
	IEnumerator WaitForT20_LeaderBoardLoad()
	{
		while (!groupTeams.ContainsKey(SelectedGroup)) yield return null;

	}
	/// <summary>
	/// Clears all four T20 team-selection flags.
	/// </summary>
	public void T20_Team_SelectionFlags() {
		T20_Team_1=false;
		T20_Team_2=false;
		T20_Team_3=false;
		T20_Team_4=false;
	}

	public void LoadLeaderBoard()
	{
		StartCoroutine(WaitForT20_LeaderBoardLoad());
	}

	/// <summary>
	/// Draws the 5000-runs panel and its scroll view, then lets a single finger drag it.
	/// </summary>
	private void T20_LeaderBoard_5000Runs() {
		gui.DrawTexture(70, 255,823, 309,IMAGE_TYPE.TEX_T20_LEADERBOARD_BG_5000_RUNS);
		gui.DrawTexture(545, 385, 164, 164,IMAGE_TYPE.TEX_T20_LEADERBOARD_SILVER_COIN);
		gui.BeginGroup(73, 390, 262,270,"");
		Runs5000_Window(0);
		gui.EndGroup();
		touchZone_T20_5000Runs = new Rect(73, 390,262,170);
		// Multi-touch and no-touch frames skip scrolling.
		if(Input.touchCount != 1)
			return;
		Touch touch = Input.touches[0];
		switch (touch.phase)
		{
		case TouchPhase.Began:
			break;
		case  TouchPhase.Ended:
			break;
		// Scroll moves by deltaPosition.y × 0.4 and only when the touch lies in the panel's zone;
		// a 10-pixel drag scrolls 4 pixels.
		case TouchPhase.Moved:
			//Control the scrollViewportRect, within its boundaries
			if(gui.Contains_POS(touchZone_T20_5000Runs))
				scrollPosition_T20_5000Runs.y += touch.deltaPosition.y * 0.02f *  20;
			break;
		case TouchPhase.Stationary:
			break;
		}
	}

	/// <summary>
	/// Same row mapping as TouchToRowIndex_LiveScore_BallDetails, using the 5000-runs scroll,
	/// margins and row size.
	/// </summary>
	private int TouchToRowIndex_T20_5000Runs(Vector2 touchPos)
	{
		float y = 640 - touchPos.y;  // Invert Y axis, since GUI use top-left starts
		y += scrollPosition_T20_5000Runs.y; // Adjust with how much we scrolled
		y -= windowMargin_T20_5000Runs.y;   // Remove Window Margins
		y -= listMargin_T20_5000Runs.y;     // Remove List Margins
		int rowIndex = (int)(y / rowSize_T20_5000Runs.y);   // Convert to rowIndex by dividing row height
		rowIndex = Mathf.Min( rowIndex, numRows_T20_5000Runs ); // rowIndex must not exceed rows.Length
		return rowIndex;
	}
	/// <summary>
	/// A 277×170 window over a 80×360 content area; BeginScrollView returns the clamped position,
	/// which is stored back for the next frame.
	/// </summary>
	private void Runs5000_Window(int windowID) {
		Rect windowRect = new Rect(0,0,277,170);
		Rect viewportRect = new Rect(0, 0, 80, 360);
		scrollPosition_T20_5000Runs = GUI.BeginScrollView(windowRect, scrollPosition_T20_5000Runs, viewportRect,false,false);
		GUI.EndScrollView();
	}

	/// <summary>
	/// Same row mapping, using the hat-trick scroll, margins and row size.
	/// </summary>
	private int TouchToRowIndex_T20_Hattrick(Vector2 touchPos)
	{
		float y = 640 - touchPos.y;  // Invert Y axis, since GUI use top-left starts
		y += scrollPosition_T20_Hattrick.y; // Adjust with how much we scrolled
		y -= windowMargin_T20_Hattrick.y;   // Remove Window Margins
		y -= listMargin_T20_Hattrick.y;     // Remove List Margins
		int rowIndex = (int)(y / rowSize_T20_Hattrick.y);   // Convert to rowIndex by dividing row height
		rowIndex = Mathf.Min( rowIndex, numRows_T20_Hattrick ); // rowIndex must not exceed rows.Length
		return rowIndex;
	}

	private void T20_LeaderBoard_SeasonWinner() {
		gui.DrawTexture(70, 255,823, 309,IMAGE_TYPE.TEX_T20_LEADERBOARD_BG_SEASON_WINNER);
		// If the current T20 is already played, the stored previous runs are shown as they are;
		// otherwise the current match runs are added. Example: previous 500, match 40 gives 500 or
		// 540.
		int prevRuns= (PlayerPrefs.GetString("isPlayedCurrentT20")=="yes")? PlayerPrefs.GetInt("UserPreviousIPlRuns"):PlayerPrefs.GetInt("UserPreviousIPlRuns")+PlayerPrefs.GetInt("IPLCurrentMatchRunsSET");
		gui.Label(330, 290,350,50, prevRuns.ToString(),16,Color.white);
		gui.Label(330, 318,350,50, PlayerPrefs.GetInt("IPLCurrentMatchRunsSET").ToString(),16,Color.white);
		gui.BeginGroup(73, 390, 312,270,"");
		Season_Winner_Window(0);
		gui.EndGroup();
		touchZone_T20_Season_Winner = new Rect(73, 390,262,170);
		if(Input.touchCount != 1)
			return;
		Touch touch = Input.touches[0];
		switch (touch.phase)
		{
		case TouchPhase.Began:
			break;
		case  TouchPhase.Ended:
			break;
		// Same 0.4 drag factor as the 5000-runs panel, limited to the season-winner touch zone.
		case TouchPhase.Moved:
			//Control the scrollViewportRect, within its boundaries
			if(gui.Contains_POS(touchZone_T20_Season_Winner))
				scrollPosition_T20_Season_Winner.y += touch.deltaPosition.y * 0.02f *  20;
			break;
		case TouchPhase.Stationary:
			break;
		}
	}

	/// <summary>
	/// Same row mapping, using the season-winner scroll, margins and row size.
	/// </summary>
	private int TouchToRowIndex_T20_Season_Winner(Vector2 touchPos)
	{
		float y = 640 - touchPos.y;  // Invert Y axis, since GUI use top-left starts
		y += scrollPosition_T20_Season_Winner.y; // Adjust with how much we scrolled
		y -= windowMargin_T20_Season_Winner.y;   // Remove Window Margins
		y -= listMargin_T20_Season_Winner.y;     // Remove List Margins
		int rowIndex = (int)(y / rowSize_T20_Season_Winner.y);   // Convert to rowIndex by dividing row height
		rowIndex = Mathf.Min( rowIndex, numRows_T20_Season_Winner ); // rowIndex must not exceed rows.Length
		return rowIndex;
	}

	/// <summary>
	/// A 327×170 window over 310×360 content, storing the clamped scroll position for the next
	/// frame.
	/// </summary>
	private void Season_Winner_Window(int windowID) {
		Rect windowRect = new Rect(0,0,327,170);
		Rect viewportRect = new Rect(0, 0, 310, 360);
		scrollPosition_T20_Season_Winner = GUI.BeginScrollView(windowRect, scrollPosition_T20_Season_Winner, viewportRect,false,false);
		GUI.EndScrollView();
	}

	void SelectTeam()
	{
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(95, 0, 801, 582, IMAGE_TYPE.TEX_SELECT_TEAM_BG);
		gui.DrawTexture(498, 0,681, 42,IMAGE_TYPE.TEX_STRIP_POWERUP);

		gui.Label(554, 9,200,50,""+Total_Runs,20,Color.white);
		gui.Label(698, 9,200,50,""+ SharedInstance.Total_PowerUp,20,Color.white);
		// The coin slot previews the balance after the currently selected bet.
		gui.Label(695, -2,250,50,""+(Total_Coins - bet_QuickMatch[BetIndex]),20,Color.white,TextAnchor.MiddleCenter);
		gui.Label(931, 9,250,50,""+(Total_level),20,Color.white);

		// Each name is a vertical sprite strip: the group clips a 20-pixel window, and shifting
		// the texture by -20×index shows one row, so index 3 draws at y = -60.
		gui.BeginGroup(143, 168, 163,20,"");
		gui.DrawTexture(0, -20*playerTeamIndex, 163, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERLEFT);
		gui.EndGroup();

		gui.BeginGroup(670, 168, 163,20,"");
		gui.DrawTexture(0, -20*opponentTeamIndex, 163, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERRIGHT);
		gui.EndGroup();

		gui.BeginGroup(198, 266, 186,21.75f,"");
		gui.DrawTexture(0, -21.75f*playerTeamIndex, 186, 174, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
		gui.EndGroup();

		// Steps the player team back, skipping the opponent's index; below 0 it wraps to 7, or to
		// 6 if the opponent holds 7. Example: player 1, opponent 0 gives 0, then -1, then 7.
		if(gui.Button(111, 237, 90,90, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE)) {
			playerTeamIndex--;
			if(playerTeamIndex == opponentTeamIndex) {
				playerTeamIndex--;
			}
			if(playerTeamIndex < 0) {
				int i=7;
				// The empty-body loop steps down only while i equals the opponent, so it moves
				// past at most that one index.
				for(; i == opponentTeamIndex && i >= 0; i--);
				playerTeamIndex = i;
			}
		}


		// Mirror of the left arrow: steps forward, skipping the opponent, and above 7 wraps to 0,
		// or to 1 if the opponent holds 0.
		if(gui.Button(371, 237, 90,90, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE)) {
			playerTeamIndex++;
			if(playerTeamIndex == opponentTeamIndex) {
				playerTeamIndex++;
			}
			if(playerTeamIndex > 7) {
				int i=0;
				for(; i == opponentTeamIndex && i <= 7; i++);
				playerTeamIndex = i;
			}
		}

		gui.BeginGroup(592, 266, 186,21.75f,"");
		gui.DrawTexture(0, -21.75f *opponentTeamIndex, 186, 174, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER);
		gui.EndGroup();


		// Opponent arrows follow the same skip-and-wrap rule across indices 0–7, keeping the two
		// teams distinct.
		if(gui.Button(509, 237, 90,90, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE)) {
			opponentTeamIndex--;
			if(opponentTeamIndex == playerTeamIndex) {
				opponentTeamIndex--;
			}
			if(opponentTeamIndex < 0) {
				int i=7;
				for(; i == playerTeamIndex && i >= 0; i--);
				opponentTeamIndex = i;
			}
		}

		if(gui.Button(771, 237, 90,90, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE)) {
			opponentTeamIndex++;
			if(playerTeamIndex == opponentTeamIndex) {
				opponentTeamIndex++;
			}
			if(opponentTeamIndex > 7) {
				int i=0;
				for(; i == playerTeamIndex && i <= 7; i++);
				opponentTeamIndex = i;
			}
		}

		gui.BeginGroup(416, 339,123, 25,"");
		gui.DrawTexture(0, -25*OverIndex, 123, 125, IMAGE_TYPE.TEX_OVERS);
		gui.EndGroup();

		// Overs choice cycles through indices 0–4 in both directions.
		if(gui.Button(311, 309, 90,90, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE)) {
			if(OverIndex==0) {
				OverIndex = 4;
			} else {
				OverIndex --;
			}
		}

		if(gui.Button(571, 309, 90,90, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE)) {
			if(OverIndex==4) {
				OverIndex = 0;
			} else {
				OverIndex++;
			}
		}

		gui.BeginGroup(435, 425,80,22,"");
		gui.DrawTexture(0, -22*BetIndex, 80, 220, IMAGE_TYPE.TEX_BETAMOUNT);
		gui.EndGroup();

		// Amounts above 999 are drawn 20 pixels further left to fit the extra digit.
		if(BetLimit_QuickMatch[BetIndex]>999){
			gui.Label(445, 500,500,30,""+BetLimit_QuickMatch[BetIndex],29,Color.white);
		}else{
			gui.Label(465, 500,500,30,""+BetLimit_QuickMatch[BetIndex],29,Color.white);
		}
		// Raises the bet only when a next entry exists in bet_QuickMatch and Total_Coins can cover
		// it.
		if(gui.Button(584, 396, 73,73, IMAGE_TYPE.BTN_BETPLUS_NORMAL, IMAGE_TYPE.BTN_BETPLUS_ACTIVE)) {
			if(BetIndex+1<bet_QuickMatch.Length && Total_Coins >= bet_QuickMatch[BetIndex + 1]) {
				if(BetIndex==9) {
					BetIndex = 0;
				} else {
					BetIndex++;
				}
			}
		}

		// Lowers the bet only when it is above the first entry.
		if(gui.Button(305, 395, 73,73, IMAGE_TYPE.BTN_BETMINUS_NORMAL, IMAGE_TYPE.BTN_BETMINUS_ACTIVE)) {
			if(BetIndex != 0) {
				if(BetIndex==0) {
					BetIndex = 9;
				} else {
					BetIndex--;
				}
			}
		}

		// Leaving resets the bet and the QuickMatchSelected flag.
		if(gui.Button(113, 560, 163,68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE)) {
			BetIndex=0;
			PlayerPrefs.SetInt("QuickMatchSelected",0);
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}

		if(gui.Button(670, 560, 211,68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE)) {
			PlayerPrefs.SetInt(DataPrefix+"playerTeamIndex",playerTeamIndex);
			PlayerPrefs.SetInt(DataPrefix+"opponentTeamIndex",opponentTeamIndex);
			// The overs event is found by offsetting QUICK_MATCH_OVER_1 by OverIndex, so those
			// enum values must stay consecutive.
			FlurryIntegration.SharedInstance.LogEventsFlurry(""+(ANALYTICS_EVENTS.QUICK_MATCH_OVER_1+OverIndex));

			// Ground choice restarts at the first ground for every new team selection.
			GroundIndex=0;
			PlayerTeam = GetTeamInfo(playerTeamIndex);
			OpponentTeam = GetTeamInfo(opponentTeamIndex);
			GameStates.SetCurrent_State_TO(GAME_STATE.OTHER_SELECTION);
			// Bet indices 0–4 log the first bet-band event and higher indices log the second.
			if(BetIndex>=0 && BetIndex<=4){
				FlurryIntegration.SharedInstance.LogEventsFlurry(""+ANALYTICS_EVENTS.QUICK_MATCH_BET_1);
			}else{
				FlurryIntegration.SharedInstance.LogEventsFlurry(""+ANALYTICS_EVENTS.QUICK_MATCH_BET_2);
			}
		}


	}

	void OtherSelectionGameMode() {
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(139, 70, 358, 32, IMAGE_TYPE.TEX_GROUNDOPTIONS);
		gui.DrawTexture(107, 131, 759, 386, IMAGE_TYPE.TEX_GROUNDOPTIONS_SCREEN);
		// Ground images and their labels are reached by adding GroundIndex to TEX_BANGALORE and
		// TEX_BANGALORE_SELECT, so the three grounds must follow each in the enum.
		gui.DrawTexture(138, 200, 689, 215, (IMAGE_TYPE)((int)IMAGE_TYPE.TEX_BANGALORE+GroundIndex));
		gui.DrawTexture(333, 440, 284, 30, (IMAGE_TYPE)((int)IMAGE_TYPE.TEX_BANGALORE_SELECT+GroundIndex));
		// Ground choice cycles through indices 0–2.
		if(gui.Button(45, 285, 90,90, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE)) {
			GroundIndex--;
			if(GroundIndex < 0) {
				GroundIndex = 2;
			}
		}
		if(gui.Button(835, 285, 90,90, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE)) {
			GroundIndex++;
			if(GroundIndex >2) {
				GroundIndex = 0;
			}
		}

		gui.DrawTexture(498, 0,681, 42,IMAGE_TYPE.TEX_STRIP_POWERUP);
		gui.Label(554, 9,200,50,""+Total_Runs,20,Color.white);
		gui.Label(698, 9,200,50,""+ SharedInstance.Total_PowerUp,20,Color.white);
		gui.Label(695, -2,250,50,""+(Total_Coins - bet_QuickMatch[BetIndex]),20,Color.white,TextAnchor.MiddleCenter);
		gui.Label(931, 9,250,50,""+(Total_level),20,Color.white);

		// Going back also resets the bet to the first entry.
		if(gui.Button(113, 530, 163,68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE)) {
			GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
			BetIndex = 0;
		}

		if(gui.Button(670, 530, 211,68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE)) {
			// Needs a scene object named BatBowlSelection that has at least one child.
			GameObject.Find("BatBowlSelection").transform.GetChild(0).gameObject.SetActive(true);
			PlayerPrefs.SetInt(DataPrefix+"GroundIndex",GroundIndex);
			// The overs index chosen on the team screen is turned into the actual over limit only
			// here.
			OverLimit = OversLimit[OverIndex];
			PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
			GameStates.SetCurrent_State_TO(GAME_STATE.PLAY_MODE);
		}


	}

	/// <summary>
	/// Subtracts the stored bet and saves the result under Initial_coin, the key DrawPowerStrip
	/// reads back as Total_Coins.
	/// </summary>
	private void BetDeduction() {
		Total_Coins -= PlayerPrefs.GetInt(DataPrefix+"BetValue");
		PlayerPrefs.SetInt("Initial_coin", Total_Coins);
	}

	/// <summary>
	/// The setter stores every value in the backing field unchanged.
	/// </summary>
	public int Weekly_Tournament_TotalRuns {
		get{return _Weekly_Tournament_TotalRuns;} set { if(value>PlayerPrefs.GetInt("ToEarnRewardMoney")){}
			_Weekly_Tournament_TotalRuns=value;
		}
	}
}
