/*
 * Draws the batting and bowling scorecards and the coin store with immediate-mode GUI calls on
 * every GUI pass. BowlingScoreBoard draws the header totals, then opens a window whose callback
 * lists one side's bowlers, chosen by a stored batting flag. It then turns single-finger drags
 * into scrolling with inertia, sharing the scroll position, velocity and selection fields with
 * that callback. store() draws the coin packs and the selectable items, and routes buy buttons to
 * in-app purchases or a rewarded ad. It shows popups from a set of shared flags, which
 * Purchase_Items sets when coins are short and PopUp_Insufficient_Coins clears.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using LitJson;
using System;

public partial class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Window callback that lays out the opponent batting card in a scroll view. Rows are 82 units
	/// apart, starting at 114 (370-256), so row 3 sits at 3*82+114 = 360. The current batsman and
	/// the runner, matched by team index, are drawn orange and the rest gray. OpponentTeam must
	/// hold at least eleven entries, or the indexing throws.
	/// </summary>
	void OpponentListWindowScoreCard (int windowID)
	{
		//This Rect defines the ScrollView size
		Rect viewRect = new Rect (-32, 63, 967,467);
		//This Rect defines scrollbars properties
		Rect cont = new Rect (0, 0, 80, 971);
		//Making Scroll Region which have batsman scoring details
		scrollPosition_PlayerScoreCard = GUI.BeginScrollView (viewRect,scrollPosition_PlayerScoreCard,cont, false, false);
		{          
			//Background of Score Board
			gui.DrawTexture(19, 0, 920,971, IMAGE_TYPE.TEX_PLAYER_LIST);
			gui.DrawTexture(620, 19,213,39,IMAGE_TYPE.TEX_BAT_SPRITE);
			// The count is fixed at eleven rows and does not follow OpponentTeam.Count.
			for(int n=0;n<11;n++)
			{
				//Player name for the player list
				gui.Label(69, (n*82) + 370-256 , 250,75, OpponentTeam[n].Name, 22,((BatsManIndex == n || RunnerIndex == n) ? myOrangeColor : myGrayColor));
			    //Batting Style RightHanded or Left Handed
				gui.Label(612, (n*82) + 370-256 ,200,75,((OpponentTeam[n].batsManType==BATSMAN_TYPE.RH_BATSMAN)?"Right" : "Left"), 18,((BatsManIndex == n || RunnerIndex == n) ? myOrangeColor : myGrayColor));
			    //Total Runs Scored
				gui.Label(715, (n*82) + 370-256 ,200,75,""+OpponentTeam[n].BatsmanRuns, 18, ((BatsManIndex == n || RunnerIndex == n) ? myOrangeColor : myGrayColor));
			    //Balls Played
				gui.Label(815, (n*82) + 370-256 ,200,75,""+OpponentTeam[n].BallsPlayed, 18, ((BatsManIndex == n || RunnerIndex == n) ? myOrangeColor : myGrayColor));
				//Out Status
				if(OpponentTeam[n].isOut)
				{
					// An out batsman shows the stored dismissal text, always in gray, even at the
					// batsman or runner index.
					gui.Label(390, (n*82) + 370-256 ,175,75,""+OpponentTeam[n].outStatus, 14, myGrayColor);
				}
				else
				{
					// Not-out rows sit 13 units further right than dismissal text and keep the
					// orange highlight.
					gui.Label(403, (n*82) + 370-256 ,175,75,"Not out", 14, ((BatsManIndex == n || RunnerIndex == n) ? myOrangeColor : myGrayColor));			
				}
			}		
		} 
		GUI.EndScrollView ();
	}

	/// <summary>
	/// Called on every GUI pass. It draws the header and the bowling window, then processes touch
	/// input so that the next pass draws at the updated scroll position.
	/// </summary>
	void BowlingScoreBoard() 
    {		
		gui.DrawTexture(0, 0, 960, 640,IMAGE_TYPE.TEX_COMMON_BG);
        //Showing Extras,overs and total runs
		if (InGamecontroller.SharedInstance != null)
		{
			// The overs read as completed overs, a dot, then good balls in the current over, so 4
			// overs and 3 balls shows "OVERS : 4.3".
			gui.Label(609, 41, 400,100,"EXTRAS : "+InGamecontroller.SharedInstance.TotalGameExtras, 18,myGrayColor);
			gui.Label(726, 41, 400,100,"OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt,18,myGrayColor);
			gui.Label(848, 41, 400,100,"RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns,18,myGrayColor);
		}
		else 
		{
			// Without a live in-game controller the header shows zero placeholders instead of
			// reading match state.
			gui.Label(609, 41, 400,100,"EXTRAS : "+0, 18,myGrayColor);
			gui.Label(726, 41, 400,100,"OVERS : 0.0",18,myGrayColor);
			gui.Label(848, 41, 400,100,"RUNS : 0",18,myGrayColor);
		}
			// A stored value of 0, which is also what GetInt returns for a missing key, means the
			// player's side is bowling, so the player's bowlers are listed.
			if (PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 0) 
			{
				gui.Window (0, 19, 26, 920, 539, PlayerBowlingScoreBoard, string.Empty, GUIStyle.none); 
				// The group clips the texture to one 55.75-unit band, and the negative offset
				// selects a band by team index. For example, index 2 shifts the texture up by
				// 111.5, and the 446-unit texture holds eight bands.
				gui.BeginGroup(43, 25, 215,55.75f, string.Empty);
	            gui.DrawTexture(0,-(55.75f*playerTeamIndex), 215, 446,  IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
			    gui.EndGroup();
			} 
			else 
			{
				gui.Window (0, 19, 26, 920, 539, OpponentBowlingScoreBoard, string.Empty, GUIStyle.none); 
                gui.BeginGroup(43, 25, 215,55.75f, string.Empty);
                gui.DrawTexture(0,-(55.75f*(opponentTeamIndex)), 215, 446,  IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
                gui.EndGroup();
			}

		// The touch zone is rebuilt on each call, covering the 920 by 529 window area.
		touchZone_PlayerScoreCardBowling = new Rect(0,0, 920, 529);
		// With no finger or with several fingers down, the selection is dropped and any fling
		// keeps scrolling. t is the elapsed time since release divided by inertiaDuration, and
		// Lerp clamps t to 0..1. If the duration is d, then at d/2 the list moves at half the
		// release velocity.
		if (Input.touchCount != 1)
		{
			selected_PlayerScoreCardBowling = -1;
			if (scrollVelocity_PlayerScoreCardBowling != 0.0f)
			{
				// slowly decrease velocity towards 0 over 1/2 a second
				float t = (Time.realtimeSinceStartup - timeTouchPhaseEnded_PlayerScoreCardBowling) / inertiaDuration_PlayerScoreCardBowling;
				float currentScrollVelocity = Mathf.Lerp(scrollVelocity_PlayerScoreCardBowling, 0, t);
				scrollPosition_PlayerScoreCardBowling.y += currentScrollVelocity * Time.unscaledDeltaTime;
				if (t >= inertiaDuration_PlayerScoreCardBowling)
					scrollVelocity_PlayerScoreCardBowling = 0.0f;
			}
			// Returning here skips all per-touch phase handling below.
			return;
		}

		var touch = Input.touches[0];
		if (touch.phase == TouchPhase.Began)
		{
			// A new touch records the row under the finger as a pending selection and stops any
			// running fling.
			selected_PlayerScoreCardBowling = TouchToRowIndex_PlayerScoreCardBowling(touch.position);
			scrollVelocity_PlayerScoreCardBowling = 0.0f;
		}
		else if (touch.phase == TouchPhase.Canceled)
		{
			selected_PlayerScoreCardBowling = -1;
		}
		// move the list
		else if (touch.phase == TouchPhase.Moved && touchZone_PlayerScoreCardBowling.Contains(touch.position))
		{
			// A drag inside the zone cancels the pending selection. Touch y grows upward, so
			// dragging up by 12 pixels raises the scroll offset by 12.
			selected_PlayerScoreCardBowling = -1;		// cancel selection
			// set new scroll position
			scrollPosition_PlayerScoreCardBowling.y += touch.deltaPosition.y;
		}
		else if (touch.phase == TouchPhase.Ended)
		{
            // A touch that ends with its selection still set was a tap without movement, so no
            // fling starts.
            if (selected_PlayerScoreCardBowling > -1)
                return;

			// calc movement speed
			if (Mathf.Abs(touch.deltaPosition.y) >= 10.0f)
				scrollVelocity_PlayerScoreCardBowling = (int)(touch.deltaPosition.y / touch.deltaTime);

			// The release time is the start point for the inertia decay in the no-touch branch.
			timeTouchPhaseEnded_PlayerScoreCardBowling = Time.realtimeSinceStartup;
		}
	}

	/// <summary>
	/// Maps a screen touch to a list row index using the same scroll offset the bowling window
	/// draws with. The y flip assumes a 640-high client area.
	/// </summary>
	int TouchToRowIndex_PlayerScoreCardBowling(Vector2 touchPos)
	{
		// rotate to client pos
        // Touch positions count up from the bottom of the screen while GUI rows count down from
        // the top, so the y value is flipped against a 640-high client area. A touch at y = 600
        // becomes 40 before the scroll offset and margins are applied.
        float yPos = 640.0f - touchPos.y;
		// Adding the scroll offset converts the point to content space, so 40 becomes 140 after a
		// 100-unit scroll, before the margins are subtracted.
		yPos +=  scrollPosition_PlayerScoreCardBowling.y;
		yPos -= windowMargin_PlayerScoreCardBowling.y;
		yPos -= listMargin_PlayerScoreCardBowling.y;
		// The cast truncates toward zero, so a point up to one row height above the first row
		// still gives 0.
		var rowIndex = (int)(yPos / rowSize_PlayerScoreCardBowling.y);
		// The result is capped at numRows_PlayerScoreCardBowling, and that cap value itself can be
		// returned.
		rowIndex = Mathf.Min(rowIndex, numRows_PlayerScoreCardBowling);
		return rowIndex;
	}

    /// <summary>
    /// Window callback listing the player's bowlers. Only players with a bowling type other than
    /// NONE are drawn. i stays the team index, so it matches BowlerIndex. j counts the drawn rows,
    /// which packs them 80 units apart with no gaps. The third listed bowler (j=2) has its name at
    /// y+133, because 160-27 = 133.
    /// </summary>
    void PlayerBowlingScoreBoard(int windowID)
    {
		//This Rect defines the ScrollView size
		Rect viewRect = new Rect(-32,63,967, 467);
		//This Rect defines scrollbars properties
        Rect cont = new Rect(0,0, 80, 971);
		//Making Scroll Region which have bowler scoring details
        scrollPosition_PlayerScoreCardBowling = GUI.BeginScrollView(viewRect,scrollPosition_PlayerScoreCardBowling,cont, false, false);
        {          
            gui.DrawTexture(19,0, 920,971, IMAGE_TYPE.TEX_PLAYER_LIST);
			gui.DrawTexture(350, 19,213,39,IMAGE_TYPE.TEX_BALL_SPRITE);
			int i=0;
		    int j=0;
			for(;i<PlayerTeam.Count;i++)
			{
				// Players with type NONE are skipped without using a row, so j only advances for
				// listed bowlers.
				if (PlayerTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
				{
					gui.Label (69, y + (j * 80) + 228-255, 250, 75, PlayerTeam [i].Name, 22,((BowlerIndex == i) ? myOrangeColor: myGrayColor));
					// A bowling type outside these three cases gets no type label, but its stat
					// labels are still drawn.
					switch (PlayerTeam[i].BowlerBowlingType) {
					case BOWLER_TYPE.FAST_BOWLER:
						gui.Label (275, y + (j * 80) + 203-255, 200, 75, "Fast", 18,((BowlerIndex == i) ? myOrangeColor: myGrayColor),TextAnchor.MiddleCenter);
						break;
					case BOWLER_TYPE.MEDIUM_FAST_BOWLER:
						gui.Label (275, y + (j * 80) + 203-255, 200, 75, "Medium Fast", 18,((BowlerIndex == i) ? myOrangeColor: myGrayColor),TextAnchor.MiddleCenter);
						break;
					case BOWLER_TYPE.SPIN_BOWLER:
						gui.Label (275, y + (j * 80) + 203-255, 200, 75, "Spin", 18,((BowlerIndex == i) ? myOrangeColor: myGrayColor),TextAnchor.MiddleCenter);
						break;
					}

					// The stat labels sit 25 units above the name baseline (203 against 228) and
					// are centred in their 200-wide boxes.
					gui.Label (392, y + (j * 80) +203-255, 200, 75, PlayerTeam [i].BowlerRuns + " Runs", 18, ((BowlerIndex == i) ? myOrangeColor : myGrayColor), TextAnchor.MiddleCenter);
					gui.Label (505, y + (j * 80) + 203-255, 200, 75, PlayerTeam [i].Wickets + " Wickets", 18, ((BowlerIndex == i) ? myOrangeColor : myGrayColor), TextAnchor.MiddleCenter);
					gui.Label (628, y + (j * 80) +203-255, 200, 75, PlayerTeam [i].Maidens + " Maidens", 18, ((BowlerIndex == i) ? myOrangeColor : myGrayColor), TextAnchor.MiddleCenter);
					gui.Label (740, y + (j * 80) + 203-255, 200, 75, PlayerTeam [i].OverCount + " Overs", 18, ((BowlerIndex == i) ? myOrangeColor : myGrayColor), TextAnchor.MiddleCenter);
				    j++;
				}
			}				
        } 
        GUI.EndScrollView();
    }

	/// <summary>
	/// Same layout as PlayerBowlingScoreBoard, applied to OpponentTeam. Its offsets subtract 264
	/// instead of 255, so every row is 9 units higher. BowlerIndex is compared against opponent
	/// team indices here.
	/// </summary>
	void OpponentBowlingScoreBoard(int windowID)
	{
		//This Rect defines the ScrollView size
		Rect viewRect = new Rect(-32,63,967, 467);
		//This Rect defines scrollbars properties
		Rect cont = new Rect(0,0, 80, 971);
		//Making Scroll Region which have bowler scoring details
		scrollPosition_PlayerScoreCardBowling = GUI.BeginScrollView(viewRect,scrollPosition_PlayerScoreCardBowling,cont, false, false);
		{          
			gui.DrawTexture(20,0, 920,971, IMAGE_TYPE.TEX_PLAYER_LIST);
			gui.DrawTexture(365, 15,252,39,IMAGE_TYPE.TEX_BALL_SPRITE);
			int i=0;
			int j=0;
			for(;i<OpponentTeam.Count;i++)
			{
				if (OpponentTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
				{
					gui.Label (69, y + (j * 80) + 228-264, 250, 75, OpponentTeam [i].Name, 22,((BowlerIndex == i) ? myOrangeColor: myGrayColor));
					switch (OpponentTeam[i].BowlerBowlingType) {
					case BOWLER_TYPE.FAST_BOWLER:
						gui.Label (275, y + (j * 80) + 203-264, 200, 75, "Fast", 18,((BowlerIndex == i) ? myOrangeColor: myGrayColor),TextAnchor.MiddleCenter);
						break;
					case BOWLER_TYPE.MEDIUM_FAST_BOWLER:
						gui.Label (275, y + (j * 80) + 203-264, 200, 75, "Medium Fast", 18,((BowlerIndex == i) ? myOrangeColor: myGrayColor),TextAnchor.MiddleCenter);
						break;
					case BOWLER_TYPE.SPIN_BOWLER:
						gui.Label (275, y + (j * 80) + 203-264, 200, 75, "Spin", 18,((BowlerIndex == i) ? myOrangeColor: myGrayColor),TextAnchor.MiddleCenter);
						break;
					}

					gui.Label (392, y + (j * 80) +203-264, 200, 75, OpponentTeam [i].BowlerRuns + " Runs", 18, ((BowlerIndex == i) ? myOrangeColor : myGrayColor), TextAnchor.MiddleCenter);
					gui.Label (505, y + (j * 80) + 203-264, 200, 75, OpponentTeam [i].Wickets + " Wickets", 18, ((BowlerIndex == i) ? myOrangeColor : myGrayColor), TextAnchor.MiddleCenter);
					gui.Label (628, y + (j * 80) +203-264, 200, 75, OpponentTeam [i].Maidens + " Maidens", 18, ((BowlerIndex == i) ? myOrangeColor : myGrayColor), TextAnchor.MiddleCenter);
					gui.Label (740, y + (j * 80) + 203-264, 200, 75, OpponentTeam [i].OverCount + " Overs", 18, ((BowlerIndex == i) ? myOrangeColor : myGrayColor), TextAnchor.MiddleCenter);
					j++;
				}
			}				

		} 
		GUI.EndScrollView();
	}


	/// <summary>
	/// Draws the store on each GUI pass. The top pack row plays a rewarded ad; the other three
	/// start in-app coin purchases. Every buy button does nothing while any popup flag is set.
	/// </summary>
	private void store()
	{
		gui.DrawTexture(0,495,960,135, IMAGE_TYPE.TEX_STORE_BUY_COINS_FRAME_ANDROID);
		gui.Label(200,530+12,200,50,"1000 Coins",30,Color.white);
		gui.Label(200,558+12,200,50,"5000 Coins",30,Color.white);
		gui.Label(200,588+12,200,50,"10000 Coins",30,Color.white);
		gui.Label(200,503+12,200,50,"100 Coins",30,Color.white);

		// This looks up "InAppSelection" by name on every call and shows its first child. The
		// object and that child must exist, or the call throws.
		GameObject.Find("InAppSelection").transform.GetChild(0).gameObject.SetActive(true); //InAppView

		DrawPowerStrip();

		gui.Label(120,30,350,300,"STORE",55,new Color(1f,0.7411765f,0f));
		gui.DrawTexture(460,485,10,10,IMAGE_TYPE.TEX_HELP_DOTS_SPRITE);
		gui.DrawTexture(475,485,10,10,IMAGE_TYPE.TEX_HELP_DOTS_SPRITE);
		gui.DrawTexture(490,485,10,10,IMAGE_TYPE.TEX_HELP_DOTS_SPRITE);
		// The highlighted dot is drawn before DotPos is updated below, so after a swipe it trails
		// the selection by one pass.
		gui.DrawTexture(DotPos,485,10,10,IMAGE_TYPE.TEX_HELP_DOTS);

		// Each of the three item renderers under the first child is tinted white when selected and
		// gray otherwise. A selection outside 0..2 leaves DotPos unchanged.
		if (SwipeScrollableObjects.currentSelectedOption == 0) 
		{
			DotPos=460;
			GameObject.Find("InAppSelection").transform.GetChild(0).gameObject.transform.GetChild(0).transform.GetComponent<Renderer>().material.color=Color.white;
		}
		else
		{
			GameObject.Find("InAppSelection").transform.GetChild(0).gameObject.transform.GetChild(0).transform.GetComponent<Renderer>().material.color=new Color(0.4784f,0.4352f, 0.4352f,1f);
		}

		if (SwipeScrollableObjects.currentSelectedOption == 1) 
		{
			DotPos=475;
			GameObject.Find("InAppSelection").transform.GetChild(0).gameObject.transform.GetChild(1).transform.GetComponent<Renderer>().material.color=Color.white;
		}
		else 
		{
			GameObject.Find("InAppSelection").transform.GetChild(0).gameObject.transform.GetChild(1).transform.GetComponent<Renderer>().material.color=new Color(0.4784f,0.4352f, 0.4352f,1f);
		}

		if (SwipeScrollableObjects.currentSelectedOption == 2) 
		{
			DotPos=490;
			GameObject.Find("InAppSelection").transform.GetChild(0).gameObject.transform.GetChild(2).transform.GetComponent<Renderer>().material.color=Color.white;
		}
		else 
		{
			GameObject.Find("InAppSelection").transform.GetChild(0).gameObject.transform.GetChild(2).transform.GetComponent<Renderer>().material.color=new Color(0.4784f,0.4352f, 0.4352f,1f);
		}


		//Player can able to buy coins

		if (IAPAdapter.Instance._Currency != null && IAPAdapter.Instance._Currency.Count >= 3) 
		{
			if (gui.Button (638, 533+12, 100, 26, IMAGE_TYPE.BTN_STORE_BUY_NORMAL, IMAGE_TYPE.BTN_STORE_BUY_ACTIVE)) 
			{
				if (store_popup == false && store_popup_success == false && store_popup_insufficient_coins == false && store_popup_Not_Succesfull == false && noADsAvailable == false) 
				{
					IAPAdapter.Instance.BuyConsumableCoins1 (); //Coins 1000
				}
			}

			gui.Label(648,535+12,200,50,IAPAdapter.Instance._Currency[0],20,Color.white);

			if (gui.Button (638, 561+12, 100, 26, IMAGE_TYPE.BTN_STORE_BUY_NORMAL, IMAGE_TYPE.BTN_STORE_BUY_ACTIVE)) 
			{
				if (store_popup == false && store_popup_success == false && store_popup_insufficient_coins == false && store_popup_Not_Succesfull == false && noADsAvailable == false) 
				{
					IAPAdapter.Instance.BuyConsumableCoins2 (); //Coins 5000
				}
			}
			gui.Label(648,563+12,200,50,IAPAdapter.Instance._Currency[1],20,Color.white);

			if (gui.Button (638, 590+12, 100, 26, IMAGE_TYPE.BTN_STORE_BUY_NORMAL, IMAGE_TYPE.BTN_STORE_BUY_ACTIVE)) 
			{
				if (store_popup == false && store_popup_success == false && store_popup_insufficient_coins == false && store_popup_Not_Succesfull == false && noADsAvailable == false) 
				{
					IAPAdapter.Instance.BuyConsumableCoins3 (); //Coins 10000
				}
			}
			gui.Label(648,592+12,200,50,IAPAdapter.Instance._Currency[2],20,Color.white);

			// This button lines up with the "100 Coins" label and plays a rewarded ad instead of a
			// purchase.
			if (gui.Button (638, 506+12, 100, 26, IMAGE_TYPE.BTN_STORE_BUY_NORMAL, IMAGE_TYPE.BTN_STORE_BUY_ACTIVE)) 
			{
				if (store_popup == false && store_popup_success == false && store_popup_insufficient_coins == false && store_popup_Not_Succesfull == false && noADsAvailable == false) 
				{
					AdmobAdapter.Instance.ShowRewardedAtFreeCoins ();
				}
			}
			gui.Label(648,510+12,200,50,"FREE",20,Color.white);
		} 
		else 
		{
			if (gui.Button (638, 533+12, 100, 26, IMAGE_TYPE.BTN_STORE_BUY_NORMAL, IMAGE_TYPE.BTN_STORE_BUY_ACTIVE)) 
			{
				if (store_popup == false && store_popup_success == false && store_popup_insufficient_coins == false && store_popup_Not_Succesfull == false && noADsAvailable == false) 
				{
					IAPAdapter.Instance.BuyConsumableCoins1 (); //Coins 1000
				}
			}
			gui.Label(648,535+12,200,50,"BUY",20,Color.white);

			if (gui.Button (638, 561+12, 100, 26, IMAGE_TYPE.BTN_STORE_BUY_NORMAL, IMAGE_TYPE.BTN_STORE_BUY_ACTIVE)) 
			{
				if (store_popup == false && store_popup_success == false && store_popup_insufficient_coins == false && store_popup_Not_Succesfull == false && noADsAvailable == false) 
				{
					IAPAdapter.Instance.BuyConsumableCoins2 (); //Coins 5000
				}
			}
			gui.Label(648,563+12,200,50,"BUY",20,Color.white);

			if (gui.Button (638, 590+12, 100, 26, IMAGE_TYPE.BTN_STORE_BUY_NORMAL, IMAGE_TYPE.BTN_STORE_BUY_ACTIVE)) 
			{
				if (store_popup == false && store_popup_success == false && store_popup_insufficient_coins == false && store_popup_Not_Succesfull == false && noADsAvailable == false) 
				{
					IAPAdapter.Instance.BuyConsumableCoins3 (); //Coins 10000
				}
			}
			gui.Label(648,592+12,200,50,"BUY",20,Color.white);

			if (gui.Button (638, 506+12, 100, 26, IMAGE_TYPE.BTN_STORE_BUY_NORMAL, IMAGE_TYPE.BTN_STORE_BUY_ACTIVE)) 
			{
				if (store_popup == false && store_popup_success == false && store_popup_insufficient_coins == false && store_popup_Not_Succesfull == false && noADsAvailable == false) 
				{
					AdmobAdapter.Instance.ShowRewardedAtFreeCoins ();
				}
			}
			gui.Label(648,510+12,200,50,"FREE",20,Color.white);
		}

		// The popup flags are checked in this order, and each one that is drawn clears the others.
		// If store_popup and store_popup_success are both set, the success flag is cleared before
		// its check. Only noADsAvailable is left standing, so both the confirmation and the no-ads
		// popup draw that pass.
		if(store_popup)
		{
			store_popup_success = false;
			store_popup_Not_Succesfull = false;
			store_popup_insufficient_coins = false;

			PopUp_Confirmation();
		}
		if(store_popup_success)
		{
			store_popup = false;
			store_popup_Not_Succesfull = false;
			store_popup_insufficient_coins = false;
			noADsAvailable = false;

			PopUP_Success();
		}
		if(store_popup_insufficient_coins)
		{
			store_popup = false;
			store_popup_success = false;
			store_popup_Not_Succesfull = false;
			noADsAvailable = false;
			
			PopUp_Insufficient_Coins();
		}
		if(store_popup_Not_Succesfull)
		{
			store_popup = false;
			store_popup_success = false;
			store_popup_insufficient_coins = false;
			noADsAvailable = false;

			PopUP_Not_SuccessFull();
		}
		if(noADsAvailable)
		{
			store_popup = false;
			store_popup_success = false;
			store_popup_insufficient_coins = false;
			store_popup_Not_Succesfull = false;

			NoAds_Avaliable();
		}
		// Back appears only with no popup open. It leaves the store for MAIN_MENU if that was the
		// previous state. For a second-list selection of 0 to 14, it returns to the previous state
		// during a match. Outside a match it goes to SPIN_TO_WIN, to the main menu in a
		// tournament, or to the challenge screen for league 1 to 3. Any other league number stays
		// in the store.
		if (noADsAvailable == false && store_popup_insufficient_coins == false && store_popup == false && store_popup_success == false && store_popup_Not_Succesfull == false) 
		{
			if (gui.Button (23, 435, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE)) 
			{
				Debug.Log ("AS Caled");

				AdmobAdapter.Instance.CancelInterstitialAtStore ();
				GameObject.Find ("InAppSelection").transform.GetChild (0).gameObject.SetActive (false);//InAppView

				if (GameStates.previousState == GAME_STATE.MAIN_MENU) 
				{
					GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
				} 
				else if (SwipeScrollableObjects2.currentSelectedOption >= 0 && SwipeScrollableObjects2.currentSelectedOption < 15) 
				{
					if(InGamecontroller.SharedInstance!=null)
					{
						GameStates.SetCurrent_State_TO (GameStates.previousState);
					}
					else
					{
						if (isgatchGame) {
							GameStates.SetCurrent_State_TO (GAME_STATE.SPIN_TO_WIN);
						} else {
							if (isPlayingTournament) {
								GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
							} else {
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
								}
							}
						}
					}
				} 
				else if (GameStates.previousState != GAME_STATE.GAME_DECISION) 
				{
					GameStates.SetCurrent_State_TO (GameStates.previousState);
				}
			}
		}
		// Purchase sets store_popup, and the confirmation popup draws from the next pass.
		if (noADsAvailable == false && store_popup_insufficient_coins == false && store_popup == false && store_popup_success == false && store_popup_Not_Succesfull == false) 
		{
			if (gui.Button (740, 435, 211, 68, IMAGE_TYPE.BTN_STORE_PURCHASE_NORMAL, IMAGE_TYPE.BTN_STORE_PURCHASE_ACTIVE)) 
			{
				store_popup = true;
			}
		}

	}

	/// <summary>
	/// Charges Total_Coins for the selected item and writes the new balance to PlayerPrefs under
	/// "Initial_coin". A failed check sets store_popup_insufficient_coins for store() to show. The
	/// bat options are one-time purchases guarded by their own PlayerPrefs flag.
	/// </summary>
	private void Purchase_Items()//Power Up
	{
		if (SwipeScrollableObjects.currentSelectedOption == 0)//5000 Coins
		{
			// Option 0 costs 5000, for example taking 7200 down to 2200. It selects Bat1 by
			// setting the string flags so that only Bat1 reads "true".
			if (Total_Coins >= 5000 && PlayerPrefs.GetInt ("Coins5000") == 0) 
			{

				Total_Coins = Total_Coins - 5000;
				PlayerPrefs.SetInt ("Initial_coin", Total_Coins);
				Bat1 = "true";
				Bat0 = "false";
				Bat2 = "false";
				PlayerPrefs.SetInt ("Coins5000", 1);
				// The balance logged to analytics is read back from PlayerPrefs after it is
				// written, so it matches the stored value.
				int balance=PlayerPrefs.GetInt("Initial_coin");

                FlurryIntegration.SharedInstance.LogEventsFlurry("" + ANALYTICS_EVENTS.BAT_POWER_MULTIPLIER_BAT1);
				AnalyticsCheck.Instance.LogEvent("CONSUMABLE_PURCHASE", "50", "", "", "", "", "", "", "", "", "", "SINK", "1",
					"5000", "", ""+balance);
			} 
			else 
			{
				store_popup_insufficient_coins = true;
			}
		}



		// Option 1 is repeatable: 1000 coins for 25 power-ups. They go into the counter for the
		// active mode, checked in order isPlayingIPL, then the weekly tournament, then the general
		// pool. Only the isPlayingIPL pool is also posted to the server.
		if (SwipeScrollableObjects.currentSelectedOption == 1)//25 PowerUps
		{
			if (Total_Coins >= 1000) 
			{
				Total_Coins = Total_Coins - 1000;
				PlayerPrefs.SetInt ("Initial_coin", Total_Coins);
				if (isPlayingIPL) 
				{
					IPL_Total_PowerUp = IPL_Total_PowerUp + 25;
					PlayerPrefs.SetInt ("IPLTotal_PowerUp", IPL_Total_PowerUp);
					PostIPLDataToServer ();
				} 
				else if (isPlayingWeekly_Tournament) 
				{
					Weekly_Total_PowerUp = Weekly_Total_PowerUp + 25;
					PlayerPrefs.SetInt ("WTotal_PowerUp", Weekly_Total_PowerUp);
				} 
				else 
				{
					Total_PowerUp = Total_PowerUp + 25;
					PlayerPrefs.SetInt ("Total_PowerUp",Total_PowerUp);
				}
				int balance=PlayerPrefs.GetInt("Initial_coin");
				AnalyticsCheck.Instance.LogEvent("CONSUMABLE_PURCHASE", "10", "", "", "", "", "", "", "", "", "", "SINK", "1","1000", "",""+balance);

			} 
			else 
			{
				store_popup_insufficient_coins = true;
			}
		}

		// Option 2 costs 10000 and selects Bat2, once per "Coins10000" flag.
		if (SwipeScrollableObjects.currentSelectedOption == 2)//Golden Bat
		{
			if (Total_Coins >= 10000 && PlayerPrefs.GetInt ("Coins10000") == 0) 
			{
				Total_Coins = Total_Coins - 10000;
				PlayerPrefs.SetInt ("Initial_coin", Total_Coins);
				Bat2 = "true";
				Bat0 = "false";
				Bat1 = "false";
				PlayerPrefs.SetInt ("Coins10000", 1);

                FlurryIntegration.SharedInstance.LogEventsFlurry("" + ANALYTICS_EVENTS.BAT_POWER_MULTIPLIER_BAT2);
				int balance=PlayerPrefs.GetInt("Initial_coin");
				AnalyticsCheck.Instance.LogEvent("CONSUMABLE_PURCHASE", "100", "", "", "", "", "", "", "", "", "", "SINK", "1", "10000", "", ""+balance);

			} 
			else 
			{
				store_popup_insufficient_coins = true;
			}
		}

	}

	/// <summary>
	/// Drawn by store() while its flag is set. It keeps isTouchedorNot true and resets the back-key
	/// flag on every pass. The one-time flag of the selected bat decides between "already
	/// purchased" and "insufficient coins". Because &amp;&amp; binds tighter than ||, each item is
	/// checked against its own flag.
	/// </summary>
	private void PopUp_Insufficient_Coins()
	{
		gui.isBackKeyPressed=false;
		isTouchedorNot=true;
		gui.DrawTexture(0, 0, 960, 670,IMAGE_TYPE.TEX_PAUSE_MENU_BG);

		// Option 1 has no one-time flag, so it always shows the insufficient-coins text.
		if (PlayerPrefs.GetInt ("Coins5000") == 1 && SwipeScrollableObjects.currentSelectedOption == 0 || PlayerPrefs.GetInt ("Coins10000") == 1 && SwipeScrollableObjects.currentSelectedOption == 2) 
		{
			gui.Label(305,270,600,150,"You have already purchased this ",26,Color.white);
		} 
		else 
		{
			gui.Label(305,270,600,150,"Insufficient Coins !\n\n Buy or Win more Coins ! ",26,Color.white);
		}

		if (gui.Button (400,370, 151, 69, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE)) 
		{
			// OK closes the popup and starts the coroutine by its string name, so a method with
			// that exact name must exist.
			store_popup_insufficient_coins = false;

			StartCoroutine ("waitForSomeTime_Touch");

			// When time is stopped (timeScale at or below zero), isTouchedorNot is cleared right
			// away.
			if (Time.timeScale <= 0) 
			{
				isTouchedorNot = false;
			}
			
			// When this popup is dismissed from GAME_DECISION, the state switches to the store.
			if (GameStates.currentState == GAME_STATE.GAME_DECISION) 
			{
				GameStates.SetCurrent_State_TO (GAME_STATE.STORE);
			}
		}
	}

}
