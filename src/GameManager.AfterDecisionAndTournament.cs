/*
 * Draws the match result screen for wins, losses and draws, then routes the player onward once OK
 * is pressed. Aftergamedecision draws everything and checks every button in a single pass, using
 * immediate-mode calls where gui.Button both draws and reports a click. Each call starts by hiding
 * the main-menu ad and stopping coroutines. Pressing OK resets saved match state and calls
 * skipButton. skipButton moves tournament progress forward through updateTournamentRoundIndex,
 * updateTournamentWinCount and setGroupTablePoints, all saved in PlayerPrefs, or returns to the
 * main menu. Result popups are raised by flags such as TournamentLoseFlag and
 * store_popup_insufficient_coins, which skipButton sets and this screen's later passes draw.
 */
using System;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Draws the whole result screen once and handles any click made on it. The outcome is picked
    /// from isPlayerTeamWin and isMatchDraw. A win needs isMatchDraw to be false, so a draw only
    /// reaches the draw block further down, even if isPlayerTeamWin is also set. The OK button's
    /// position is worked out per branch in okButtonX and okButtonY, and then used once near the
    /// end.
    /// </summary>
    private void Aftergamedecision()
    {
        AdmobAdapter.Instance.DestroyMainMenu();
        float okButtonX = 0f;
        float okButtonY = 0f;
        // The flag is set together with StopAllCoroutines on every call, so no coroutine started
        // earlier keeps running while the result screen is up.
        this.stopAllCoroutine = true;
        base.StopAllCoroutines();
        if (this.isPlayerTeamWin && !this.isMatchDraw)
        {
            // The camera is looked up only while the field is null. Once it is found, the coin
            // sound plays a single time and not on every pass. If the lookup fails, it is tried
            // again on the next pass.
            if (this.TieTexture_Camera == null)
            {
                this.TieTexture_Camera = GameObject.Find("TieTexture_Camera");
                if (this.TieTexture_Camera != null)
                {
                    MySound.playSound(SOUND_CLIP.COINS_COLLECT, this.TieTexture_Camera.transform, false);
                }
            }
            gui.DrawTexture(-25f, 0f, 960f, 640f, IMAGE_TYPE.TEX_WEEKLY_TOUR_BG);
            gui.DrawTexture(0f, 504f, 960f, 124f, IMAGE_TYPE.TEX_YOUWIN_COINS);
            // Round index 4 is treated as the last tournament match here. Winning it shows the cup
            // message instead of the plain win text.
            if (this.isPlayingTournament && this.playerTournamentRoundIndex == 4)
            {
                gui.Label((float)(280 + this.TempX), (float)(176 + this.TempY), 500f, 500f, "CONGRATULATIONS ! \nYOU WON THE WORLD CUP!", 33, this.myOrangeColor);
            }
            else
            {
                gui.Label((float)(300 + this.TempX), (float)(176 + this.TempY), 500f, 500f, "YOU WON !", 65, this.myOrangeColor);
            }
            gui.DrawTexture(506f, 2f, 471f, 37f, IMAGE_TYPE.TEX_STRIP_MAINMENU_POWERUP);
            gui.Label(562f, 9f, 250f, 50f, string.Empty + GameManager.SharedInstance.Total_Runs, 20, Color.white);
            gui.Label(704f, 9f, 200f, 50f, string.Empty + GameManager.SharedInstance.Total_PowerUp, 20, Color.white);
            gui.Label(935f, 9f, 250f, 50f, string.Empty + this.Total_level, 20, Color.white);
            // The group clips the bat sprite strip to a 22-pixel window. Shifting the strip left
            // by 22 * BatNo shows frame BatNo; for example, BatNo 2 draws the strip at x = -44.
            gui.BeginGroup(83f, 516f, 22f, 27f, string.Empty);
            gui.DrawTexture(-22f * (float)this.BatNo, 0f, 66f, 27f, IMAGE_TYPE.TEX_SPRITE_BAT);
            gui.EndGroup();
            // count grows by getCoinCounter(Total_Coins) on each pass, so the coin total counts up
            // over several redraws. The label below caps it at Total_Coins. For example, with a
            // step of 50 and a total of 120, it shows 50, 100, then 120 and stays there.
            this.count += this.getCoinCounter(this.Total_Coins);
            gui.Label(700f, -2f, 250f, 50f, string.Empty + ((this.count < this.Total_Coins) ? this.count : this.Total_Coins), 20, Color.white, TextAnchor.MiddleCenter);
            if (this.isPlayingTournament)
            {
                // The bet reward is twice the saved BetValue; a bet of 500 shows 1000.
                gui.Label(266f, 575f, 500f, 30f, string.Empty + PlayerPrefs.GetInt(this.DataPrefix + "BetValue") * 2, 19, Color.white);
                if (this.isPlayerBatting)
                {
                    // The total adds the batting reward (runs times BatPowerMultiplier) to the
                    // doubled bet. For example, 40 runs with multiplier 2 and bet 500 gives 80 +
                    // 1000 = 1080.
                    gui.Label(269f, 602f, 500f, 30f, string.Empty + (this.CurrentMatchRuns * this.BatPowerMultiplier + PlayerPrefs.GetInt(this.DataPrefix + "BetValue") * 2), 19, Color.white);
                    gui.Label(156f, 545f, 500f, 30f, string.Empty + this.CurrentMatchRuns, 19, Color.white);
                    // When the saved CoinsAdded flag is 1, BatPowerMultiplier is recalculated
                    // before it is shown. Otherwise the value already held is used. Both branches
                    // draw the same two labels. The total label above reads the multiplier before
                    // this recalculation on the same pass.
                    if (PlayerPrefs.GetInt(this.DataPrefix + "CoinsAdded") == 1)
                    {
                        this.CalculateBatPowerMultiplier();
                        gui.Label(82f, 545f, 500f, 30f, string.Empty + this.BatPowerMultiplier, 19, Color.white);
                        gui.Label(280f, 546f, 500f, 30f, string.Empty + this.CurrentMatchRuns * this.BatPowerMultiplier, 19, Color.white);
                    }
                    else
                    {
                        gui.Label(82f, 545f, 500f, 30f, string.Empty + this.BatPowerMultiplier, 19, Color.white);
                        gui.Label(280f, 546f, 500f, 30f, string.Empty + this.CurrentMatchRuns * this.BatPowerMultiplier, 19, Color.white);
                    }
                }
                else
                {
                    // When the player was bowling, the reward is based on the run margin,
                    // TargetRuns - CurrentMatchRuns. For example, target 150 with 120 conceded
                    // gives 30, times the multiplier, plus the doubled bet.
                    gui.Label(269f, 602f, 500f, 30f, string.Empty + ((this.TargetRuns - this.CurrentMatchRuns) * this.BatPowerMultiplier + PlayerPrefs.GetInt(this.DataPrefix + "BetValue") * 2), 19, Color.white);
                    gui.Label(156f, 545f, 500f, 30f, string.Empty + (this.TargetRuns - this.CurrentMatchRuns), 19, Color.white);
                    if (PlayerPrefs.GetInt(this.DataPrefix + "CoinsAdded") == 1)
                    {
                        this.CalculateBatPowerMultiplier();
                        gui.Label(82f, 545f, 500f, 30f, string.Empty + this.BatPowerMultiplier, 19, Color.white);
                        gui.Label(280f, 546f, 500f, 30f, string.Empty + (this.TargetRuns - this.CurrentMatchRuns) * this.BatPowerMultiplier, 19, Color.white);
                    }
                    else
                    {
                        gui.Label(82f, 545f, 500f, 30f, string.Empty + this.BatPowerMultiplier, 19, Color.white);
                        gui.Label(280f, 546f, 500f, 30f, string.Empty + (this.TargetRuns - this.CurrentMatchRuns) * this.BatPowerMultiplier, 19, Color.white);
                    }
                }
            }
            else
            {
                // Outside a tournament the same reward figures are drawn as in the tournament
                // branch. In the batting case, the runs and total labels are drawn after the
                // CoinsAdded check, so they use the freshly calculated multiplier.
                gui.Label(266f, 575f, 500f, 30f, string.Empty + PlayerPrefs.GetInt(this.DataPrefix + "BetValue") * 2, 19, Color.white);
                if (this.isPlayerBatting)
                {
                    if (PlayerPrefs.GetInt(this.DataPrefix + "CoinsAdded") == 1)
                    {
                        this.CalculateBatPowerMultiplier();
                        gui.Label(82f, 545f, 500f, 30f, string.Empty + this.BatPowerMultiplier, 19, Color.white);
                        gui.Label(280f, 546f, 500f, 30f, string.Empty + this.CurrentMatchRuns * this.BatPowerMultiplier, 19, Color.white);
                    }
                    else
                    {
                        gui.Label(82f, 545f, 500f, 30f, string.Empty + this.BatPowerMultiplier, 19, Color.white);
                        gui.Label(280f, 546f, 500f, 30f, string.Empty + this.CurrentMatchRuns * this.BatPowerMultiplier, 19, Color.white);
                    }
                    gui.Label(156f, 545f, 500f, 30f, string.Empty + this.CurrentMatchRuns, 19, Color.white);
                    gui.Label(269f, 602f, 500f, 30f, string.Empty + (this.CurrentMatchRuns * this.BatPowerMultiplier + PlayerPrefs.GetInt(this.DataPrefix + "BetValue") * 2), 19, Color.white);
                }
                else
                {
                    gui.Label(269f, 602f, 500f, 30f, string.Empty + ((this.TargetRuns - this.CurrentMatchRuns) * this.BatPowerMultiplier + PlayerPrefs.GetInt(this.DataPrefix + "BetValue") * 2), 19, Color.white);
                    gui.Label(156f, 545f, 500f, 30f, string.Empty + (this.TargetRuns - this.CurrentMatchRuns), 19, Color.white);
                    if (PlayerPrefs.GetInt(this.DataPrefix + "CoinsAdded") == 1)
                    {
                        this.CalculateBatPowerMultiplier();
                        gui.Label(82f, 545f, 500f, 30f, string.Empty + this.BatPowerMultiplier, 19, Color.white);
                        gui.Label(280f, 546f, 500f, 30f, string.Empty + (this.TargetRuns - this.CurrentMatchRuns) * this.BatPowerMultiplier, 19, Color.white);
                    }
                    else
                    {
                        gui.Label(82f, 545f, 500f, 30f, string.Empty + this.BatPowerMultiplier, 19, Color.white);
                        gui.Label(280f, 546f, 500f, 30f, string.Empty + (this.TargetRuns - this.CurrentMatchRuns) * this.BatPowerMultiplier, 19, Color.white);
                    }
                }
            }
            // These two values feed only the analytics events below.
            int rewardCoins = PlayerPrefs.GetInt(this.DataPrefix + "BetValue") * 2;
            int initialCoins = PlayerPrefs.GetInt("Initial_coin");
            // Each start flag is cleared as soon as its MATCH_END event is logged, so the event
            // goes out once per match even though this method runs many times. Only the first flag
            // found set, in this order, is logged. The champions-cup event logs the tournament
            // team indices, while the other two events log the normal ones.
            if (this.isChampionsCupStart)
            {
                this.isChampionsCupStart = false;
                AnalyticsCheck.Instance.LogEvent("MATCH_END", "CHAMPIONS_CUP", this.TournamentplayerTeamIndex.ToString(), this.TournamentOppenentTeamIndex.ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "1", rewardCoins.ToString(), string.Empty, initialCoins.ToString());
            }
            else if (this.isQuickChallnegeStart)
            {
                this.isQuickChallnegeStart = false;
                AnalyticsCheck.Instance.LogEvent("MATCH_END", "QUICK_CHALLENGE", this.playerTeamIndex.ToString(), this.opponentTeamIndex.ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "1", rewardCoins.ToString(), string.Empty, initialCoins.ToString());
            }
            else if (this.isQuickmatchStart)
            {
                this.isQuickmatchStart = false;
                AnalyticsCheck.Instance.LogEvent("MATCH_END", "QUICK_MATCH", this.playerTeamIndex.ToString(), this.opponentTeamIndex.ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Source", "1", rewardCoins.ToString(), string.Empty, initialCoins.ToString());
            }
            // The button is drawn on every pass. Its click is ignored while isFBShare or
            // isallowFbshare is set. A failure to open the page link is caught and only logged.
            if (gui.Button(630f, 510f, 100f, 100f, IMAGE_TYPE.BTN_FB_NORMAL, IMAGE_TYPE.BTN_FB_ACTIVE, false, null, string.Empty) && !this.isFBShare && !this.isallowFbshare)
            {
                FlurryIntegration.SharedInstance.LogEventsFlurry(string.Empty + ANALYTICS_EVENTS.FACEBOOK_PAGE_LIKE);
                try
                {
                    Application.OpenURL("https://www.facebook.com/examplegamepage/");
                }
                catch (Exception ex)
                {
                    Debug.Log("Exception in FB OpenURL" + ex);
                }
            }
            // The reward-doubler video button is hidden once isResultScreenVideoShown is true.
            // Pressing OK resets that flag to false.
            if (!this.isResultScreenVideoShown && gui.Button(745f, 510f, 162f, 79f, IMAGE_TYPE.BTN_QUICKCHALLENGE_VIDEO_NORMAL, IMAGE_TYPE.BTN_QUICKCHALLENGE_VIDEO_ACTIVE, false, null, string.Empty))
            {
                AdmobAdapter.Instance.ShowRewardedAtRewardDoubler();
            }
            okButtonY = 510f;
            // The OK button sits at x 475 when the saved login flag is 1 and at x 470 otherwise.
            // The same flag decides whether the share label and button are drawn.
            if (PlayerPrefs.GetInt("isLoginAsFacebookUser") == 1)
            {
                okButtonX = 475f;
            }
            else
            {
                okButtonX = 470f;
            }
            if (PlayerPrefs.GetInt("isLoginAsFacebookUser") == 1)
            {
                gui.Label(870f, 514f, 200f, 200f, "SHARE", 18, Color.white);
                // A click is accepted only when neither share flag is set. It leaves
                // isallowFbshare true, which then blocks both share buttons until those flags are
                // cleared again.
                if (gui.Button(856f, 547f, 75f, 71f, IMAGE_TYPE.BTN_FB_DECISION_NORMAL, IMAGE_TYPE.BTN_FB_DECISION_ACTIVE, false, null, string.Empty) && !this.isFBShare && !this.isallowFbshare)
                {
                    this.isFBShare = false;
                    this.isallowFbshare = true;
                    FlurryIntegration.SharedInstance.LogEventsFlurry(string.Empty + ANALYTICS_EVENTS.FACEBOOK_POST);
                }
            }
        }
        else if (!this.isPlayerTeamWin && !this.isMatchDraw)
        {
            gui.DrawTexture(506f, 2f, 471f, 37f, IMAGE_TYPE.TEX_STRIP_MAINMENU_POWERUP);
            if (this.isPlayingIPL)
            {
                gui.DrawTexture(33.2f, 0f, 960f, 640f, IMAGE_TYPE.TEX_WEEKLY_TOUR_BG);
                // The IPL total score comes from the saved IPLCurrentMatchRunsSET value, which is
                // also shown in the runs slot of the top strip.
                gui.Label(308.5f, 173f, 700f, 500f, "Your Total  IPL Score  " + PlayerPrefs.GetInt("IPLCurrentMatchRunsSET"), 35, Color.white);
                gui.Label(295.6f, 219f, 600f, 500f, "Keep Scoring!!!", 55, this.myOrangeColor);
                gui.Label(700f, -2f, 250f, 50f, string.Empty + this.Total_Coins, 20, Color.white, TextAnchor.MiddleCenter);
                gui.Label(562f, 9f, 250f, 50f, string.Empty + PlayerPrefs.GetInt("IPLCurrentMatchRunsSET").ToString(), 20, Color.white);
                gui.Label(704f, 9f, 200f, 50f, string.Empty + this.IPL_Total_PowerUp, 20, Color.white);
                // In IPL mode the level slot shows fixed text instead of Total_level.
                gui.Label(935f, 9f, 250f, 50f, "6", 20, Color.white);
                okButtonX = 389.2f;
                okButtonY = 510f;
            }
            else if (this.isPlayingWeekly_Tournament)
            {
                gui.DrawTexture(33.2f, 0f, 960f, 640f, IMAGE_TYPE.TEX_WEEKLY_TOUR_BG);
                gui.Label(308.5f, 173f, 700f, 500f, "Your Total Score  " + PlayerPrefs.GetInt("WCurrentMatchRunsSET"), 35, Color.white);
                gui.Label(295.6f, 219f, 600f, 500f, "Keep Scoring!!!", 55, this.myOrangeColor);
                gui.Label(700f, -2f, 250f, 50f, string.Empty + this.Total_Coins, 20, Color.white, TextAnchor.MiddleCenter);
                gui.Label(562f, 9f, 250f, 50f, string.Empty + PlayerPrefs.GetInt("Weekly_Tournament_TotalRuns"), 20, Color.white);
                gui.Label(704f, 9f, 200f, 50f, string.Empty + GameManager.SharedInstance.Weekly_Total_PowerUp, 20, Color.white);
                gui.Label(935f, 9f, 250f, 50f, string.Empty + this.Total_level, 20, Color.white);
                okButtonX = 389.2f;
                okButtonY = 510f;
            }
            else
            {
                gui.DrawTexture(125f, 0f, 724f, 235f, IMAGE_TYPE.TEX_LOSE);
                gui.DrawTexture(223f, 233f, 380f, 365f, IMAGE_TYPE.TEX_LOSE1);
                // From round index 3 onward, a tournament loss shows the tournament-lost text
                // instead of the plain loss text.
                if (this.isPlayingTournament && this.playerTournamentRoundIndex >= 3)
                {
                    gui.Label(397f, 55f, 285f, 65f, "     YOU LOST\nThe Tournament", 25, this.myBlueColor);
                }
                else
                {
                    gui.Label(347f, 55f, 285f, 65f, "YOU LOST", 65, this.myBlueColor);
                }
                okButtonX = 420f;
                okButtonY = 522f;
                // The standard loss screen uses the same capped coin count-up as the win screen.
                this.count += this.getCoinCounter(this.Total_Coins);
                gui.Label(700f, -2f, 250f, 50f, string.Empty + ((this.count < this.Total_Coins) ? this.count : this.Total_Coins), 20, Color.white, TextAnchor.MiddleCenter);
                gui.Label(562f, 9f, 250f, 50f, string.Empty + GameManager.SharedInstance.Total_Runs, 20, Color.white);
                gui.Label(704f, 9f, 200f, 50f, string.Empty + GameManager.SharedInstance.Total_PowerUp, 20, Color.white);
                gui.Label(935f, 9f, 250f, 50f, string.Empty + this.Total_level, 20, Color.white);
            }
        }
        // The draw screen is drawn after the branches above. It overrides the OK button position
        // with 413, 450.
        if (this.isMatchDraw)
        {
            gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_COMMON_BG);
            gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_LOSE);
            gui.DrawTexture(395f, 50f, 154f, 78f, IMAGE_TYPE.TEX_MATCH_TIE);
            okButtonX = 413f;
            okButtonY = 450f;
        }
        // The margin text uses the same rule in both blocks below. A batting win and a bowling
        // loss are shown in wickets, 10 - WicketCount; for example, WicketCount 3 shows "BY 7
        // WICKETS". The other two cases are shown in runs, TargetRuns - CurrentMatchRuns. Weekly
        // and IPL matches get no margin text.
        if (!this.isMatchDraw && !this.isPlayingTournament && !this.isPlayingWeekly_Tournament && !this.isPlayingIPL)
        {
            if (this.isPlayerTeamWin)
            {
                if (this.isPlayerBatting)
                {
                    gui.Label(327f, 252f, 300f, 75f, " BY " + (10 - this.WicketCount) + " WICKETS", 28, Color.white, TextAnchor.MiddleLeft);
                }
                else
                {
                    gui.Label(344f, 252f, 300f, 75f, " BY " + (this.TargetRuns - this.CurrentMatchRuns) + " RUNS", 28, Color.white, TextAnchor.MiddleLeft);
                }
            }
            else if (!this.isPlayerBatting)
            {
                gui.Label(390f, 108f, 300f, 75f, " BY " + (10 - this.WicketCount) + " WICKETS", 28, Color.white, TextAnchor.MiddleLeft);
            }
            else
            {
                gui.Label(407f, 108f, 300f, 75f, " BY " + (this.TargetRuns - this.CurrentMatchRuns) + " RUNS", 28, Color.white, TextAnchor.MiddleLeft);
            }
        }
        else if (this.isPlayingTournament && this.playerTournamentRoundIndex < 4 && !this.isMatchDraw && !this.isPlayingWeekly_Tournament && !this.isPlayingIPL)
        {
            if (this.isPlayerTeamWin)
            {
                if (this.isPlayerBatting)
                {
                    gui.Label(349f, 252f, 300f, 75f, " BY " + (10 - this.WicketCount) + " WICKETS", 28, Color.white, TextAnchor.MiddleLeft);
                }
                else
                {
                    gui.Label(344f, 252f, 300f, 75f, " BY " + (this.TargetRuns - this.CurrentMatchRuns) + " RUNS", 28, Color.white, TextAnchor.MiddleLeft);
                }
            }
            else if (!this.isPlayerBatting)
            {
                gui.Label(412f, 108f, 300f, 75f, " BY " + (10 - this.WicketCount) + " WICKETS", 20, Color.white, TextAnchor.MiddleLeft);
            }
            else
            {
                gui.Label(407f, 108f, 300f, 75f, " BY " + (this.TargetRuns - this.CurrentMatchRuns) + " RUNS", 28, Color.white, TextAnchor.MiddleLeft);
            }
        }
        // The share message follows the same win/loss and wickets/runs cases as the margin text.
        // Team names come from Teams_lowerCase using playerTeamIndex and opponentTeamIndex here,
        // and the tournament indices in the next block. The message is rebuilt on every pass.
        if (!this.isMatchDraw && !this.isPlayingTournament && !this.isPlayingWeekly_Tournament && !this.isPlayingIPL)
        {
            if (this.isPlayerTeamWin)
            {
                if (this.isPlayerBatting)
                {
                    this.faceBookPostMsg = string.Concat(new object[]
                    {
                        "I am playing Cricket Unlimited and  I won by playing ",
                        this.Teams_lowerCase[this.playerTeamIndex],
                        " team and defeated ",
                        this.Teams_lowerCase[this.opponentTeamIndex],
                        " by ",
                        10 - this.WicketCount,
                        " wickets."
                    });
                }
                else
                {
                    this.faceBookPostMsg = string.Concat(new object[]
                    {
                        "I am playing Cricket Unlimited and I won by playing ",
                        this.Teams_lowerCase[this.playerTeamIndex],
                        " team and defeated ",
                        this.Teams_lowerCase[this.opponentTeamIndex],
                        " by ",
                        this.TargetRuns - this.CurrentMatchRuns,
                        " runs."
                    });
                }
            }
            else if (!this.isPlayerBatting)
            {
                this.faceBookPostMsg = string.Concat(new object[]
                {
                    "I am playing Cricket Unlimited and I lost by playing ",
                    this.Teams_lowerCase[this.playerTeamIndex],
                    " team and  ",
                    this.Teams_lowerCase[this.opponentTeamIndex],
                    " Won by ",
                    10 - this.WicketCount,
                    " wickets."
                });
            }
            else
            {
                this.faceBookPostMsg = string.Concat(new object[]
                {
                    "I am playing Cricket Unlimited and I lost by playing ",
                    this.Teams_lowerCase[this.playerTeamIndex],
                    " team and  ",
                    this.Teams_lowerCase[this.opponentTeamIndex],
                    " Won by ",
                    this.TargetRuns - this.CurrentMatchRuns,
                    " runs."
                });
            }
        }
        else if (this.isPlayingTournament && !this.isMatchDraw && !this.isPlayingWeekly_Tournament && !this.isPlayingIPL)
        {
            if (this.isPlayerTeamWin)
            {
                if (this.isPlayerBatting)
                {
                    this.faceBookPostMsg = string.Concat(new object[]
                    {
                        "I am playing Cricket Unlimited and I won by playing ",
                        this.Teams_lowerCase[this.TournamentplayerTeamIndex],
                        " team and defeated ",
                        this.Teams_lowerCase[this.TournamentOppenentTeamIndex],
                        " by ",
                        10 - this.WicketCount,
                        " wickets."
                    });
                }
                else
                {
                    this.faceBookPostMsg = string.Concat(new object[]
                    {
                        "I am playing Cricket Unlimited and I won by playing ",
                        this.Teams_lowerCase[this.TournamentplayerTeamIndex],
                        " team and defeated ",
                        this.Teams_lowerCase[this.TournamentOppenentTeamIndex],
                        " by ",
                        this.TargetRuns - this.CurrentMatchRuns,
                        " runs."
                    });
                }
            }
            else if (!this.isPlayerBatting)
            {
                this.faceBookPostMsg = string.Concat(new object[]
                {
                    "I am playing Cricket Unlimited and I lost by playing ",
                    this.Teams_lowerCase[this.TournamentplayerTeamIndex],
                    " team and  ",
                    this.Teams_lowerCase[this.TournamentOppenentTeamIndex],
                    " Won by ",
                    10 - this.WicketCount,
                    " wickets."
                });
            }
            else
            {
                this.faceBookPostMsg = string.Concat(new object[]
                {
                    "I am playing Cricket Unlimited and I lost by playing ",
                    this.Teams_lowerCase[this.TournamentplayerTeamIndex],
                    " team and  ",
                    this.Teams_lowerCase[this.TournamentOppenentTeamIndex],
                    " Won by ",
                    this.TargetRuns - this.CurrentMatchRuns,
                    " runs."
                });
            }
        }
        // Application.isLoadingLevel is checked first, so the OK button is not even drawn while a
        // level loads. A click is ignored while the tournament-lose or insufficient-coins popup is
        // open.
        if (!Application.isLoadingLevel && gui.Button(okButtonX, okButtonY, 162f, 79f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false, null, string.Empty) && !this.TournamentLoseFlag && !this.store_popup_insufficient_coins)
        {
            this.isResultScreenVideoShown = false;
            AdmobAdapter.Instance.ShowMainMenu();
            if (this.isMatchDraw)
            {
                FlurryIntegration.SharedInstance.LogEventsFlurry(string.Empty + ANALYTICS_EVENTS.MATCH_TIE);
            }
            // CoinsAdded is cleared for every mode, so the next result screen starts without the
            // multiplier recalculation.
            PlayerPrefs.SetInt(this.DataPrefix + "CoinsAdded", 0);
            if (this.isPlayingWeekly_Tournament)
            {
                // Weekly matches clear their saved popup flag and their run total before
                // ResetWeeklyMatchPrefs runs. IPL matches also go through ResetWeeklyMatchPrefs
                // and record the current T20 as played.
                PlayerPrefs.SetInt("WisShowGameSaveDataPopup", 0);
                this.CurrentMatchRuns = 0;
                PlayerPrefs.SetInt("WCurrentMatchRunsSET", 0);
                this.ResetWeeklyMatchPrefs();
            }
            else if (this.isPlayingIPL)
            {
                PlayerPrefs.SetInt("IPLisShowGameSaveDataPopup", 0);
                PlayerPrefs.SetString("isPlayedCurrentT20", "yes");
                this.ResetWeeklyMatchPrefs();
            }
            else
            {
                PlayerPrefs.SetInt(this.DataPrefix + "isShowGameSaveDataPopup", 0);
                // IngameFlag is true only while ResetNormalMatchPrefs runs, because it is set back
                // to false right after on every path.
                this.IngameFlag = true;
                this.ResetNormalMatchPrefs();
            }
            this.IngameFlag = false;
            // The object is looked up again for the SetActive call. Only this path checks that it
            // exists; the popup blocks below and skipButton look it up without a check.
            if (GameObject.Find("DuckObject") != null)
            {
                GameObject.Find("DuckObject").transform.GetChild(0).gameObject.SetActive(false);
            }
            // skipButton decides where the player goes next. It may set
            // store_popup_insufficient_coins or TournamentLoseFlag, and those popups are then
            // drawn on the following passes.
            this.skipButton();
        }
        // Clearing the other store popup flags leaves the insufficient-coins popup as the only
        // store popup shown.
        if (this.store_popup_insufficient_coins)
        {
            GameObject.Find("DuckObject").transform.GetChild(0).gameObject.SetActive(false);
            this.store_popup = false;
            this.store_popup_success = false;
            this.store_popup_Not_Succesfull = false;
            this.PopUp_Insufficient_Coins();
        }
        if (this.TournamentLoseFlag)
        {
            GameObject.Find("DuckObject").transform.GetChild(0).gameObject.SetActive(false);
            this.Tournament_Lose_PopUp();
        }
        // The confirmation popup is drawn only while both share flags are true, and its OK button
        // clears both.
        if (this.isFBShare && this.isallowFbshare)
        {
            this.FaceBook_Confirmation_PopUp();
        }
    }

    private void FaceBook_Confirmation_PopUp()
    {
        gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
        gui.Label(285f, 230f, 385f, 100f, "You Have Successfully Posted Your Score On FaceBook", 24, Color.white, TextAnchor.MiddleCenter);
        if (gui.Button(407f, 420f, 162f, 79f, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false, null, string.Empty))
        {
            this.isFBShare = false;
            this.isallowFbshare = false;
        }
    }

    /// <summary>
    /// Clears the per-match result flags and logs a win or loss event, then chooses the next
    /// screen. Full matches (isBattingBowling) follow the tournament route or return to the main
    /// menu. Batting-only and bowling-only matches go straight to the main menu. If none of the
    /// three mode flags is set, only the resets and the log happen.
    /// </summary>
    private void skipButton()
    {
        this.isCoinsAdded = false;
        this.CallWinOnce = false;
        this.showWinScreen = false;
        if (this.isPlayerTeamWin)
        {
            FlurryIntegration.SharedInstance.LogEventsFlurry(string.Empty + ANALYTICS_EVENTS.YOUWIN);
        }
        else
        {
            FlurryIntegration.SharedInstance.LogEventsFlurry(string.Empty + ANALYTICS_EVENTS.YOULOSE);
        }
        if (this.isBattingBowling)
        {
            if (this.isPlayingTournament)
            {
                // The win count is raised before the round checks, so this match's win counts
                // toward qualification. For example, 1 saved win plus a win in round 2 gives 2,
                // which meets the round-2 check below.
                if (this.isPlayerTeamWin)
                {
                    this.updateTournamentWinCount();
                }
                // Round indices 0 and 1 are group matches. The group table is updated, the round
                // advances, and the next match is set up. Going on to the points table needs at
                // least 1000 coins; with fewer, the insufficient-coins popup is raised instead.
                if (this.playerTournamentRoundIndex < 2)
                {
                    this.setGroupTablePoints();
                    this.updateTournamentRoundIndex();
                    this.setTournamentParameters();
                    if (this.Total_Coins >= 1000)
                    {
                        GameObject.Find("DuckObject").transform.GetChild(0).gameObject.SetActive(false);
                        GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
                    }
                    else
                    {
                        this.store_popup_insufficient_coins = true;
                    }
                }
                else if (this.playerTournamentWinCount >= 2 && this.playerTournamentRoundIndex == 2)
                {
                    this.updateTournamentRoundIndex();
                    this.setTournamentParameters();
                    if (this.Total_Coins >= 1000)
                    {
                        GameObject.Find("DuckObject").transform.GetChild(0).gameObject.SetActive(false);
                        GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
                    }
                    else
                    {
                        this.store_popup_insufficient_coins = true;
                    }
                    FlurryIntegration.SharedInstance.LogEventsFlurry(string.Empty + ANALYTICS_EVENTS.SEMIFINAL);
                }
                else if (this.isPlayerTeamWin && this.playerTournamentRoundIndex == 3)
                {
                    this.updateTournamentRoundIndex();
                    this.setTournamentParameters();
                    if (this.Total_Coins >= 1000)
                    {
                        GameObject.Find("DuckObject").transform.GetChild(0).gameObject.SetActive(false);
                        GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
                    }
                    else
                    {
                        this.store_popup_insufficient_coins = true;
                    }
                    FlurryIntegration.SharedInstance.LogEventsFlurry(string.Empty + ANALYTICS_EVENTS.FINAL_MATCH);
                }
                else if (this.playerTournamentRoundIndex >= 4)
                {
                    this.TournamentLoseFlag = false;
                    this.resetTournament();
                    GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
                    Application.LoadLevel("MainMenu");
                }
                else
                {
                    this.TournamentLoseFlag = true;
                }
            }
            else
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
                this.resetInGameVariables();
                Application.LoadLevel("MainMenu");
            }
        }
        else if (this.isBattingOnly || this.isBowlingOnly)
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            this.resetInGameVariables();
            Application.LoadLevel("MainMenu");
        }
    }

    /// <summary>
    /// Reads the saved round rather than the field, adds one, and saves it back, so PlayerPrefs
    /// holds the current round. For example, saved 1 becomes 2 in both the field and the prefs.
    /// </summary>
    private void updateTournamentRoundIndex()
    {
        this.playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");
        this.playerTournamentRoundIndex++;
        PlayerPrefs.SetInt("playerTournamentRoundIndex", this.playerTournamentRoundIndex);
    }

    /// <summary>
    /// Works like updateTournamentRoundIndex, but for the saved tournament win count.
    /// </summary>
    private void updateTournamentWinCount()
    {
        this.playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");
        this.playerTournamentWinCount++;
        PlayerPrefs.SetInt("playerTournamentWinCount", this.playerTournamentWinCount);
    }

    /// <summary>
    /// Sets three wins at round 2. With these values, the next skipButton call meets its round-2
    /// check and advances to round 3. The saved flag is set so the tournament team select screen
    /// shows, and the store item is locked.
    /// </summary>
    private void setJumpToSemiFinal_from_MatchEnd()
    {
        PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);
        this.playerTournamentWinCount = 3;
        PlayerPrefs.SetInt("playerTournamentWinCount", this.playerTournamentWinCount);
        this.playerTournamentRoundIndex = 2;
        PlayerPrefs.SetInt("playerTournamentRoundIndex", this.playerTournamentRoundIndex);
        Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
    }

    /// <summary>
    /// Unlike the match-end version, this places the player directly at round 3 with three wins. It
    /// leaves the team-select flag and the store item untouched.
    /// </summary>
    private void setJumpToSemiFinal_From_Menu()
    {
        this.playerTournamentWinCount = 3;
        PlayerPrefs.SetInt("playerTournamentWinCount", this.playerTournamentWinCount);
        this.playerTournamentRoundIndex = 3;
        PlayerPrefs.SetInt("playerTournamentRoundIndex", this.playerTournamentRoundIndex);
    }

    /// <summary>
    /// Shows the not-qualified message. Pressing OK clears TournamentLoseFlag, resets the
    /// tournament and loads the main menu, which also stops Aftergamedecision from drawing this
    /// popup again.
    /// </summary>
    private void Tournament_Lose_PopUp()
    {
        gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_QUIT_GAME_BG);
        gui.Label(300f, 210f, 350f, 150f, "You Are Not Qualified For Next Round", 24, Color.white, TextAnchor.UpperCenter);
        if (gui.Button(440f, 350f, 121f, 67f, IMAGE_TYPE.BTN_OK_ACTIVE, IMAGE_TYPE.BTN_OK_NORMAL, false, null, string.Empty))
        {
            this.TournamentLoseFlag = false;
            this.resetTournament();
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            Application.LoadLevel("MainMenu");
        }
    }

    /// <summary>
    /// Updates the group table after a group match. Judging by the updates, column 0 counts wins, 1
    /// losses, 2 draws, and 3 points, with 2 points for a win and 1 for a draw. The win branch is
    /// checked before the draw branch, so a result flagged as both is scored as a win.
    /// </summary>
    private void setGroupTablePoints()
    {
        if (this.isPlayerTeamWin)
        {
            this.GroupTable[this.playerTeamGroupIndex, 0]++;
            this.GroupTable[this.playerTeamGroupIndex, 3] += 2;
            this.GroupTable[this.opponentTeamGroupindex, 1]++;
        }
        else if (this.isMatchDraw)
        {
            this.GroupTable[this.playerTeamGroupIndex, 2]++;
            this.GroupTable[this.opponentTeamGroupindex, 2]++;
            this.GroupTable[this.playerTeamGroupIndex, 3]++;
            this.GroupTable[this.opponentTeamGroupindex, 3]++;
        }
        else if (!this.isPlayerTeamWin)
        {
            this.GroupTable[this.playerTeamGroupIndex, 1]++;
            this.GroupTable[this.opponentTeamGroupindex, 0]++;
            this.GroupTable[this.opponentTeamGroupindex, 3] += 2;
        }
        // The other two group teams get a simulated result that is never a draw. Range(0, 100)
        // returns 0 to 99, and values 51 to 99 count as a win for otherGroupTeam_1, so that team
        // wins 49 times in 100.
        bool firstOtherTeamWins = (UnityEngine.Random.Range(0, 100) > 50) ? true : false;
        if (firstOtherTeamWins)
        {
            this.GroupTable[this.otherGroupTeam_1, 0]++;
            this.GroupTable[this.otherGroupTeam_1, 3] += 2;
            this.GroupTable[this.otherGroupTeam_2, 1]++;
        }
        else
        {
            this.GroupTable[this.otherGroupTeam_1, 1]++;
            this.GroupTable[this.otherGroupTeam_2, 0]++;
            this.GroupTable[this.otherGroupTeam_2, 3] += 2;
        }
        // The updated table is saved only after both the player's match and the simulated match
        // are applied.
        this.saveGroupTable();
    }
}
