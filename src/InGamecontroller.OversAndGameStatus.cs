/*
 * Runs the end-of-over bookkeeping for a cricket match and decides when an innings or the match
 * ends. setOverDetails rebuilds the over's counts from BallsTypeList. On the sixth legal ball it
 * clears the per-over sequence lists, credits maidens and achievements, rotates strike, opens
 * bowler selection and calls CheckGameStatus. CheckGameStatus either moves to the innings-end
 * state or hands off to CheckGameDecision, which settles win and draw flags, copies the results
 * onto GameManager and switches to the match-end state. Fielder helpers place fielders from
 * formation children and hand activation to whichever fielder is nearest the ball.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class InGamecontroller : MonoBehaviour
{
	/// <summary>
	/// Static, so subscribers attach to the class rather than to one controller instance.
	/// </summary>
	public static event OnStateChanged InGamecontrollerOnStateChanged;

	/// <summary>
	/// Rebuilds OverExtras and goodBallCnt from zero on every call by scanning BallsTypeList, so
	/// that list must hold every delivery of the current over, extras included.
	/// </summary>
	public void setOverDetails()
	{
		this.OverExtras = 0;
		this.goodBallCnt = 0;
		// Over-based achievements are checked only outside fun, weekly tournament, IPL and
		// quick-challenge play; goodBallCnt was just zeroed, so checkForAchievement counts legal
		// balls as whole overs only.
		if (GameManager.SharedInstance.isFunMode || GameManager.SharedInstance.isPlayingWeekly_Tournament || GameManager.SharedInstance.isPlayingIPL || GameManager.SharedInstance.isPlayingQuickChallenges)
		{
		}
		else
		{
			this.checkForAchievement();
		}
		if (GameManager.SharedInstance.isPlayingQuickChallenges)
		{
			// Only league numbers 1 and 2 run a challenge check here; any other number does
			// nothing.
			switch (GameManager.SharedInstance.LeagueSelectedNo)
			{
			case 1:
				this.isChallengesAchieved_1();
				break;
			case 2:
				this.isChallengesAchieved_2();
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			}
		}
		// The bowler's conceded runs are his total at the start of the over plus every team run
		// scored since. Example: 12 at the over's start, team moving from 40 to 47, gives 19.
		BowlerScript.SharedInstance.BowlerObject.BowlerRuns = BowlerScript.SharedInstance.bowlerRunsAtStartOfOver + (this.CurrentMatchRuns - this.RunsAtStartOfOver);
		// No-balls and wides add to OverExtras; every other ball type counts as a legal delivery
		// toward the six.
		for (int i = 0; i < this.BallsTypeList.Count; i++)
		{
			if (this.BallsTypeList[i].Equals(BALL_TYPE.NO_BALL) || this.BallsTypeList[i].Equals(BALL_TYPE.WIDE_BALL))
			{
				this.OverExtras++;
			}
			else
			{
				this.goodBallCnt++;
				BowlerScript.SharedInstance.BowlerObject.goodBallsThrown = this.goodBallCnt;
				// The over closes on the sixth legal ball unless the state is BOWLER_RETURN_BACK.
				// Example: legal, wide, then five more legal balls gives OverExtras 1 and closes
				// the over on the seventh entry.
				if (this.goodBallCnt == 6 && this.currentState != INGAME_STATES.BOWLER_RETURN_BACK)
				{
					this.NoOfOversDone++;
					this.CheckPerBallRuns();
					// isOneRun is turned into the lasting isSixBallOneRunEach flag and cleared for
					// the next over.
					if (this.isOneRun)
					{
						this.isSixBallOneRunEach = true;
						this.isOneRun = false;
						UnityEngine.Debug.Log("isOneRun" + this.isOneRun);
					}
					// Clearing the sequence lists here means the hat-trick and streak checks scan
					// only the balls of the new over.
					this.BallsTypeList.Clear();
					this.WicketSequenceList.Clear();
					this.FourSequenceList.Clear();
					this.SixSequenceList.Clear();
					this.RunsSequenceList.Clear();
					this.NoOfBallsThrown = 0;
					this.goodBallCnt = 0;
					GameManager.SharedInstance.OverChange = true;
					// An over with no change in the team total counts as a maiden for the current
					// bowler.
					if (this.RunsAtStartOfOver == this.CurrentMatchRuns)
					{
						BowlerScript.SharedInstance.BowlerObject.Maidens++;
						// While the player's side bowls, consecutive maidens unlock achievements
						// at one, two and three in a row; an over with runs resets the streak to
						// 0. At one maiden, a hat-trick counted this over unlocks a further
						// achievement.
						if (!this.isPlayerBatting)
						{
							this.HatrickMaidenOvers++;
							if (this.HatrickMaidenOvers == 1)
							{
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RAISE_TO_BALL);
								if (this.HatrickCount >= 1)
								{
									Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOLDEN_OVER_BALL);
								}
							}
							if (this.HatrickMaidenOvers == 2)
							{
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_BOWL_NATOR);
							}
							if (this.HatrickMaidenOvers == 3)
							{
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.DOT_KING);
							}
						}
					}
					else
					{
						this.HatrickMaidenOvers = 0;
					}
					// HatrickCount is cleared after the maiden checks, so a hat-trick pairs with a
					// maiden only within the same over.
					this.HatrickCount = 0;
					BowlerScript.SharedInstance.BowlerObject.goodBallsThrown = 0;
					BowlerScript.SharedInstance.BowlerObject.OverCount++;
					// Equality is tested, so OverCount must rise by exactly one per over for the
					// bowler to be marked unavailable at the limit.
					if (BowlerScript.SharedInstance.BowlerObject.OverCount == GameManager.SharedInstance.OverLimit)
					{
						BowlerScript.SharedInstance.BowlerObject.isBowlerAvailable = false;
					}
					// Strike rotates at the over's end only if the last ball's run was completed;
					// isStrikeChanged is set either way.
					if (BatsmanScript.SharedInstance.isLastBallRunComplete)
					{
						BatsmanScript.SharedInstance.StrikeChange();
					}
					BatsmanScript.SharedInstance.isStrikeChanged = true;
					// Bowler selection opens only while overs and wickets remain, the batsman is
					// not out and CheckEndOverCondition holds. GameManager's coroutines are
					// stopped first, so delayed state changes already queued there cannot overrule
					// the selection screen.
					if (this.NoOfOversDone < this.TotalOversToPlay && this.WicketCount < 10 && !BatsmanScript.SharedInstance.isBatsManOut && this.CheckEndOverCondition())
					{
						GameManager.SharedInstance.selectBowler = true;
						GameManager.SharedInstance.stopAllCoroutine = true;
						GameManager.SharedInstance.StopAllCoroutines();
						// Fun mode skips the selection screen and reuses bowler index 0.
						if (GameManager.SharedInstance.isFunMode)
						{
							GameManager.SharedInstance.BowlerIndex = 0;
							BowlerScript.SharedInstance.SetBowlerDetailsObject();
						}
						else
						{
							GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
							this.setCurrentInGameStateTo(INGAME_STATES.BOWLER_SELECT_SCREEN);
						}
					}
					// CheckGameStatus is skipped once the state is INNING_END, so the innings-end
					// transition is not triggered a second time.
					if (this.currentState != INGAME_STATES.INNING_END)
					{
						this.CheckGameStatus();
					}
				}
			}
		}
		// Run rate is runs per six legal balls. Example: 2 overs and 3 balls with 30 runs gives 30
		// / 15 * 6 = 12. Right after an over closes goodBallCnt is 0, so the rate keeps its
		// previous value until the next legal ball.
		if (this.goodBallCnt > 0)
		{
			float legalBalls = (float)(6 * this.NoOfOversDone) + (float)this.goodBallCnt;
			this.RunRate = (float)this.CurrentMatchRuns / legalBalls * 6f;
		}
	}

	/// <summary>
	/// True during the first innings of a two-innings match, or whenever runs have not passed
	/// TargetRuns. Example: second innings, target 120, runs 121 gives false.
	/// </summary>
	private bool CheckEndOverCondition()
	{
		return (!this.inningChange && this.isBattingBowling) || this.CurrentMatchRuns <= this.TargetRuns;
	}

	/// <summary>
	/// Only the final streak of consecutive 1s counts, because any other value resets `streak`. Each
	/// full three in that streak adds one hat-trick. Example: 1,1,0,1,1,1,1,1,1,1 ends in a streak
	/// of 7, so `HatrickCount` is 7 / 3 = 2.
	/// </summary>
	private void checkForHatrick()
	{
		int streak = 0;
		foreach (int entry in this.WicketSequenceList)
		{
			if (entry == 1)
			{
				streak++;
			}
			else
			{
				streak = 0;
			}
		}
		this.HatrickCount = streak / 3;
	}

	/// <summary>
	/// Temp4sHattrik ends as the trailing run of 1s divided by three. A trailing run below 4 adds
	/// that quotient to FourHatrickCount, a run of exactly 6 adds one, and runs of 4, 5 or above 6
	/// add nothing. Example: 0,1,1,1 adds 1.
	/// </summary>
	public void checkForFoursHatrick()
	{
		int streak = 0;
		foreach (int entry in this.FourSequenceList)
		{
			if (entry == 1)
			{
				streak++;
				if (streak % 3 == 0)
				{
					this.Temp4sHattrik++;
				}
			}
			else
			{
				streak = 0;
			}
		}
		this.Temp4sHattrik = streak / 3;
		if (streak < 4)
		{
			this.FourHatrickCount += this.Temp4sHattrik;
		}
		else if (streak == 6)
		{
			this.FourHatrickCount++;
		}
	}

	/// <summary>
	/// Follows the same rules as checkForFoursHatrick, applied to SixSequenceList, Temp6sHattrik
	/// and SixHatrickCount.
	/// </summary>
	public void checkForSixHatrick()
	{
		int streak = 0;
		foreach (int entry in this.SixSequenceList)
		{
			if (entry == 1)
			{
				streak++;
				if (streak % 3 == 0)
				{
					this.Temp6sHattrik++;
				}
			}
			else
			{
				streak = 0;
			}
		}
		this.Temp6sHattrik = streak / 3;
		if (streak < 4)
		{
			this.SixHatrickCount += this.Temp6sHattrik;
		}
		else if (streak == 6)
		{
			this.SixHatrickCount++;
		}
	}

	public void checkForRunsSequenceList()
	{
	}

	/// <summary>
	/// The tournament wicket tally is read from PlayerPrefs, incremented and written back, so it
	/// persists across matches; it changes only when the player's side bowls in a tournament.
	/// </summary>
	public void updateTournamentWicketCount()
	{
		if (GameManager.SharedInstance.isPlayingTournament && !this.isPlayerBatting)
		{
			this.TournamentWicketCount = PlayerPrefs.GetInt("TournamentWicketCount");
			this.TournamentWicketCount++;
			PlayerPrefs.SetInt("TournamentWicketCount", this.TournamentWicketCount);
		}
	}

	/// <summary>
	/// Same read, increment and write-back as the tournament tally, under its own key and for any
	/// mode while the player's side bowls.
	/// </summary>
	public void updateTotalWicketCount()
	{
		if (!this.isPlayerBatting)
		{
			this.TotalWicketCount = PlayerPrefs.GetInt("TotalWicketCount");
			this.TotalWicketCount++;
			PlayerPrefs.SetInt("TotalWicketCount", this.TotalWicketCount);
		}
	}

	/// <summary>
	/// Achievements come from hit and wicket counters that reset after unlocking, Check_ flags that
	/// allow one unlock per innings, and run totals measured against legal-ball limits.
	/// </summary>
	private void checkForAchievement()
	{
		if (this.isPlayerBatting)
		{
			if (this.fourHitCount_serialHitter >= 3)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.SERIAL_HITTER);
				this.fourHitCount_serialHitter = 0;
			}
			if (this.fourHitCount_BoundaryBlaster >= 6)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BOUNDARY_BLASTER);
				this.fourHitCount_BoundaryBlaster = 0;
			}
			if (this.sixHitCount_POWER_HITTER >= 3)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.POWER_HITTER);
				this.sixHitCount_POWER_HITTER = 0;
			}
			if (this.sixHitCount_ThunderBlade >= 6)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THUNDER_BLADE);
				this.sixHitCount_ThunderBlade = 0;
			}
			// The run gain since the saved snapshot must reach 20; clearing the flag stops the
			// check from firing again.
			if (this.Check_BALL_BLASTER && this.CurrentMatchRuns - this.Achievement_RunsAtStartOfOver_20 >= 20)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BALL_BLASTER);
				this.Check_BALL_BLASTER = false;
			}
			if (this.Check_GOLDEN_OVER_BAT && this.CurrentMatchRuns - this.Achievement_RunsAtStartOfOver_30 >= 30)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOLDEN_OVER_BAT);
				this.Check_GOLDEN_OVER_BAT = false;
			}
			// Example: 1 over done and 4 legal balls gives 10, so 50 runs at that point meets the
			// first limit.
			int legalBalls = this.NoOfOversDone * 6 + this.goodBallCnt;
			if (this.Check_RAISE_TO_BAT && legalBalls <= 10 && this.CurrentMatchRuns >= 50)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RAISE_TO_BAT);
				this.Check_RAISE_TO_BAT = false;
			}
			if (this.Check_QUICK_HITTER && legalBalls <= 20 && this.CurrentMatchRuns >= 50)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.QUICK_HITTER);
				this.Check_QUICK_HITTER = false;
			}
			if (this.Check_RUN_MACHINE && legalBalls <= 40 && this.CurrentMatchRuns >= 100)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RUN_MACHINE);
				this.Check_RUN_MACHINE = false;
			}
			if (this.isPlayerBatting && this.Check_MASTER_BLASTER && legalBalls <= 25 && this.CurrentMatchRuns >= 100)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.MASTER_BLASTER);
				this.Check_MASTER_BLASTER = false;
			}
			if (this.CurrentMatchRuns >= 500)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.LITTLE_MASTER);
			}
			if (this.CurrentMatchRuns >= 2000)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BLADE_MASTER);
			}
			// Unlocks only once all four listed achievements are already unlocked.
			if (Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.THUNDER_BLADE) && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.RAISE_TO_BAT) && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MASTER_BLASTER) && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.BLADE_MASTER))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOD_OF_CRICKET);
			}
		}
		else
		{
			// While bowling, the over wicket counters reset after each unlock, so a later over
			// must reach the threshold again.
			if (this.THE_DESOLATOR_overWicketCount >= 3)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_DESOLATOR);
				this.THE_DESOLATOR_overWicketCount = 0;
			}
			if (this.THE_WRECKING_BALL_overWicketCount >= 4)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_WRECKING_BALL);
				this.THE_WRECKING_BALL_overWicketCount = 0;
			}
			// checkForHatrick must run before the HatrickCount tests so they see this over's
			// wicket sequence.
			this.checkForHatrick();
			if (this.HatrickCount == 1 && this.Check_BATSMEN_DILEMMA)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BATSMEN_DILEMMA);
				this.Check_BATSMEN_DILEMMA = false;
			}
			if (this.HatrickCount == 2 && this.Check_BATSMEN_NIGHTMARE)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BATSMEN_NIGHTMARE);
				this.Check_BATSMEN_NIGHTMARE = false;
			}
			// Persistent wicket totals are compared with >= and guarded by isUnLock, so each
			// unlock is requested only once.
			if (this.TournamentWicketCount >= 70 && !Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MASTER_OF_THE_BALL))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.MASTER_OF_THE_BALL);
			}
			if (this.TotalWicketCount >= 100 && !Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.WICKET_SLAYER))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.WICKET_SLAYER);
			}
			if (this.TotalWicketCount >= 200 && !Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.WICKET_MASTER))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.WICKET_MASTER);
			}
			if (this.TotalWicketCount >= 500 && !Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.THE_GOLDEN_HAND))
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_GOLDEN_HAND);
			}
		}
	}

	/// <summary>
	/// Stores only the runs still needed and the legal balls left. Example: target 150, runs 120,
	/// 20 overs with 17 done and 2 legal balls gives 30 runs from 16 balls.
	/// </summary>
	public void CalculateRequiredRunRate()
	{
		this.runsRequireToWin = this.TargetRuns - this.CurrentMatchRuns;
		this.ballsRemaining = (this.TotalOversToPlay - this.NoOfOversDone) * 6 - this.goodBallCnt;
	}

	/// <summary>
	/// The batting side flips from the saved PlayerPrefs flag rather than the field, and the new
	/// value is written back. TargetRuns is set to the first-innings runs plus one before
	/// CurrentMatchRuns is zeroed, so that order must stay: 143 runs gives a target of 144.
	/// </summary>
	public void SetInningEndVariables()
	{
		this.inningChange = true;
		bool wasPlayerBatting = PlayerPrefs.GetInt(this.DataPrefix + "isPlayerBatting") != 0;
		this.isPlayerBatting = !wasPlayerBatting;
		PlayerPrefs.SetInt(this.DataPrefix + "isPlayerBatting", (!this.isPlayerBatting) ? 0 : 1);
		BowlerScript.SharedInstance.BowlerObject = null;
		BatsmanScript.SharedInstance.BatsmanObject = null;
		BatsmanScript.SharedInstance.RunnerObject = null;
		this.resetPowerUps();
		BatsmanScript.SharedInstance.isBatsManOut = false;
		// The batsman-out flag is cleared under a prefixed key for normal group or IPL play,
		// otherwise under a fixed key.
		if (PlayerPrefs.GetInt("GroupNormal") == 1 || this.DataPrefix.Equals("IPL"))
		{
			PlayerPrefs.SetInt(this.DataPrefix + "isBatsManOutSET", 0);
		}
		else
		{
			PlayerPrefs.SetInt("WisBatsManOutSET", 0);
		}
		this.NoOfOversDone = 0;
		this.TotalGameExtras = 0;
		this.WicketCount = 0;
		this.RunRate = 0f;
		this.NoOfBallsThrown = 0;
		this.goodBallCnt = 0;
		this.OverExtras = 0;
		this.THE_DESOLATOR_overWicketCount = 0;
		this.THE_WRECKING_BALL_overWicketCount = 0;
		this.sixHitCount_POWER_HITTER = 0;
		this.sixHitCount_ThunderBlade = 0;
		this.fourHitCount_serialHitter = 0;
		this.fourHitCount_BoundaryBlaster = 0;
		this.HatrickCount = 0;
		this.FourHatrickCount = 0;
		this.SixHatrickCount = 0;
		this.Temp4sHattrik = 0;
		this.Temp6sHattrik = 0;
		this.TargetRuns = this.CurrentMatchRuns + 1;
		this.BallsTypeList.Clear();
		this.WicketSequenceList.Clear();
		this.FourSequenceList.Clear();
		this.SixSequenceList.Clear();
		this.RunsSequenceList.Clear();
		this.CurrentMatchRuns = 0;
		this.isLeftSideBowler = true;
		// These run after isPlayerBatting flips, so the new batting side's model is shown and
		// every player is restarted.
		this.setTeamTextures();
		this.ActivateBatsMen();
		this.Check_RAISE_TO_BAT = true;
		this.Check_QUICK_HITTER = true;
		this.Check_RUN_MACHINE = true;
		this.Check_MASTER_BLASTER = true;
		this.isDisplayHud = false;
		this.isStartPlayingFunMode = false;
		GameManager.SharedInstance.selectBatsman = true;
		GameManager.SharedInstance.isBackview = (this.isPlayerBatting && GameManager.SharedInstance.cameraCount != 0);
		// A tutorial shows again when its saved flag is 0, which is also GetInt's result for a
		// missing key.
		this.showBowlingTutorial = ((PlayerPrefs.GetInt("showBowlingTutorial") != 0) ? false : true);
		this.showBattingtutorial = ((PlayerPrefs.GetInt("showBattingtutorial") != 0) ? false : true);
		this.showFunModeTutorial = ((PlayerPrefs.GetInt("showFunModeTutorial") != 0) ? false : true);
		this.setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
	}

	/// <summary>
	/// Fun mode never ends a match here, and a weekly tournament ends only on ten wickets.
	/// </summary>
	public void CheckGameStatus()
	{
		if (GameManager.SharedInstance.isFunMode)
		{
			return;
		}
		if (GameManager.SharedInstance.isPlayingWeekly_Tournament)
		{
			if (this.WicketCount >= 10)
			{
				this.CheckGameDecision();
			}
		}
		else
		{
			// Unlocks when the player's side bowls the opposition out for between 10 and 20 runs
			// inclusive.
			if (!this.isPlayerBatting && this.CurrentMatchRuns >= 10 && this.CurrentMatchRuns <= 20 && this.WicketCount >= 10)
			{
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.NUKER);
			}
			// In a two-innings match the first innings ends on all overs or ten wickets by moving
			// to INNING_END; the second innings also ends once the target is reached, going
			// straight to the match decision.
			if (this.isBattingBowling)
			{
				if (!this.inningChange)
				{
					if (this.NoOfOversDone == this.TotalOversToPlay || this.WicketCount >= 10)
					{
						Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
						GameStates.SetCurrent_State_TO(GAME_STATE.INNINGS_END);
						this.setCurrentInGameStateTo(INGAME_STATES.INNING_END);
						return;
					}
				}
				if (this.inningChange)
				{
					if (this.NoOfOversDone == this.TotalOversToPlay || this.WicketCount >= 10 || this.CurrentMatchRuns >= this.TargetRuns)
					{
						this.CheckGameDecision();
						return;
					}
				}
			}
			else if (this.isBattingOnly || this.isBowlingOnly)
			{
				// Single-innings modes end on all overs, ten wickets or reaching the target.
				if (this.NoOfOversDone == this.TotalOversToPlay || this.WicketCount >= 10 || this.CurrentMatchRuns >= this.TargetRuns)
				{
					this.CheckGameDecision();
					if (GameManager.SharedInstance.isPlayingQuickChallenges)
					{
						this.Load_Star_For_Subchallenges();
						// ballsRemaining holds whatever CalculateRequiredRunRate last stored; one
						// less is passed on.
						GameManager.SharedInstance.ballsRemaining = this.ballsRemaining - 1;
						UnityEngine.Debug.Log("JORDANNN>>" + InGamecontroller.CurrentStarCount);
					}
				}
			}
		}
	}

	/// <summary>
	/// Nine rewards in three run-rate bands per difficulty, so DifficultyIndex 0 to 2 covers the
	/// table. Example: index 1 and run rate 7.5 give entry 4, 175 coins.
	/// </summary>
	private void calculateCoinsEarned()
	{
		int[] coinRewards = new int[]
		{
			75,
			100,
			125,
			150,
			175,
			200,
			300,
			350,
			400
		};
		if (this.RunRate <= 5f)
		{
			GameManager.SharedInstance.updateTotalcoinsEarned(coinRewards[PlayerPrefs.GetInt("DifficultyIndex") * 3]);
		}
		else if (this.RunRate > 5f && this.RunRate <= 10f)
		{
			GameManager.SharedInstance.updateTotalcoinsEarned(coinRewards[PlayerPrefs.GetInt("DifficultyIndex") * 3 + 1]);
		}
		else if (this.RunRate > 10f)
		{
			GameManager.SharedInstance.updateTotalcoinsEarned(coinRewards[PlayerPrefs.GetInt("DifficultyIndex") * 3 + 2]);
		}
	}

	public void stopCrowdSounds()
	{
	}

	/// <summary>
	/// Copies the results like CheckGameDecision but without the MatchEnd guard, and it can only
	/// clear isPlayerTeamWin, never set it.
	/// </summary>
	public void CheckForWeekly()
	{
		if (this.isPlayerBatting && this.CurrentMatchRuns < this.TargetRuns && (this.NoOfOversDone >= this.TotalOversToPlay || this.WicketCount >= 10))
		{
			this.isPlayerTeamWin = false;
		}
		// Runs one below TargetRuns means the scores are level, which counts as a draw and not a
		// win.
		if (this.CurrentMatchRuns == this.TargetRuns - 1)
		{
			this.isMatchDraw = true;
			this.isPlayerTeamWin = false;
		}
		else
		{
			this.isMatchDraw = false;
		}
		this.stopCrowdSounds();
		GameManager.SharedInstance.isMatchDraw = this.isMatchDraw;
		GameManager.SharedInstance.isPlayerTeamWin = this.isPlayerTeamWin;
		GameManager.SharedInstance.isPlayerBatting = this.isPlayerBatting;
		GameManager.SharedInstance.isBattingOnly = this.isBattingOnly;
		GameManager.SharedInstance.isBowlingOnly = this.isBowlingOnly;
		GameManager.SharedInstance.isBattingBowling = this.isBattingBowling;
		GameManager.SharedInstance.CurrentMatchRuns = this.CurrentMatchRuns;
		GameManager.SharedInstance.TargetRuns = this.TargetRuns;
		GameManager.SharedInstance.WicketCount = this.WicketCount;
		GameManager.SharedInstance.CurrentCoinsEarned = this.CurrentCoinsEarned;
		GameStates.SetCurrent_State_TO(GAME_STATE.GAME_DECISION);
		this.setCurrentInGameStateTo(INGAME_STATES.MATCH_END);
	}

	/// <summary>
	/// MatchEnd makes the decision run once per match; later calls do nothing.
	/// </summary>
	public void CheckGameDecision()
	{
		if (!this.MatchEnd)
		{
			this.MatchEnd = true;
			// In IPL play, reaching the target while batting still leaves isPlayerTeamWin false.
			if (this.isPlayerBatting && this.CurrentMatchRuns >= this.TargetRuns && this.NoOfOversDone <= this.TotalOversToPlay && this.WicketCount <= 10)
			{
				if (GameManager.SharedInstance.isPlayingIPL)
				{
					this.isPlayerTeamWin = false;
				}
				else
				{
					this.isPlayerTeamWin = true;
				}
			}
			if (!this.isPlayerBatting && this.CurrentMatchRuns < this.TargetRuns && (this.NoOfOversDone == this.TotalOversToPlay || this.WicketCount >= 10))
			{
				this.isPlayerTeamWin = true;
			}
			if (this.isPlayerBatting && this.CurrentMatchRuns < this.TargetRuns && (this.NoOfOversDone >= this.TotalOversToPlay || this.WicketCount >= 10))
			{
				this.isPlayerTeamWin = false;
				FlurryIntegration.SharedInstance.LogEventsFlurry(string.Empty + ANALYTICS_EVENTS.YOULOSE);
			}
			// The level-scores check runs last, so it overrides any win set above. Example: target
			// 144 and runs 143 gives a draw.
			if (this.CurrentMatchRuns == this.TargetRuns - 1)
			{
				this.isMatchDraw = true;
				this.isPlayerTeamWin = false;
			}
			else
			{
				this.isMatchDraw = false;
			}
			this.stopCrowdSounds();
			GameManager.SharedInstance.isMatchDraw = this.isMatchDraw;
			GameManager.SharedInstance.isPlayerTeamWin = this.isPlayerTeamWin;
			GameManager.SharedInstance.isPlayerBatting = this.isPlayerBatting;
			GameManager.SharedInstance.isBattingOnly = this.isBattingOnly;
			GameManager.SharedInstance.isBowlingOnly = this.isBowlingOnly;
			GameManager.SharedInstance.isBattingBowling = this.isBattingBowling;
			GameManager.SharedInstance.CurrentMatchRuns = this.CurrentMatchRuns;
			GameManager.SharedInstance.TargetRuns = this.TargetRuns;
			GameManager.SharedInstance.WicketCount = this.WicketCount;
			GameManager.SharedInstance.CurrentCoinsEarned = this.CurrentCoinsEarned;
			GameStates.SetCurrent_State_TO(GAME_STATE.GAME_DECISION);
			this.setCurrentInGameStateTo(INGAME_STATES.MATCH_END);
			// The win event is logged only after the results reach GameManager and the state has
			// switched.
			if (this.isPlayerTeamWin)
			{
				FlurryIntegration.SharedInstance.LogEventsFlurry(string.Empty + ANALYTICS_EVENTS.YOUWIN);
			}
		}
	}

	/// <summary>
	/// After a fixed wait, moves to the decision state and clears CoroutineCalled.
	/// </summary>
	private IEnumerator GoMainMenu()
	{
		yield return new WaitForSeconds(6.217f);
		GameStates.SetCurrent_State_TO(GAME_STATE.GAME_DECISION);
		this.CoroutineCalled = false;
		yield break;
	}

	/// <summary>
	/// Clears stopCoroutine so the delayed change is applied unless something sets the flag again
	/// before the wait ends.
	/// </summary>
	public void setCurrentInGameStateAfter(INGAME_STATES state, float sec)
	{
		this.stopCoroutine = false;
		base.StartCoroutine(this.setCurrentInGameStateAfterDelay(state, sec));
	}

	private IEnumerator setCurrentInGameStateAfterDelay(INGAME_STATES state, float sec)
	{
		yield return new WaitForSeconds(sec);
		// The state is applied only when stopCoroutine is still false after the wait, since the
		// fun-mode clause also requires that.
		if (!this.stopCoroutine || (GameManager.SharedInstance.isFunMode && state != this.currentState && !this.stopCoroutine))
		{
			this.setCurrentInGameStateTo(state);
		}
		yield break;
	}

	/// <summary>
	/// Activation moves to the non-bowler fielder nearest the ball, and the previous one is
	/// deactivated; nothing changes when the nearest stays the same. FielderIndexPrev of -1 means
	/// no fielder is active yet.
	/// </summary>
	public void ActivateNearFielder()
	{
		float nearestDistance = float.PositiveInfinity;
		int nearestIndex = -1;
		for (int i = 0; i < this.Fielders.Length; i++)
		{
			if (this.Fielders[i] != null && this.Fielders[i].Bowler == null)
			{
				float distance = Vector3.Distance(this.Fielders[i].transform.position, BallScript.SharedInstance.transform.position);
				if (distance < nearestDistance)
				{
					nearestDistance = distance;
					nearestIndex = i;
				}
			}
		}
		if (this.FielderIndexPrev != nearestIndex)
		{
			if (this.FielderIndexPrev != -1)
			{
				this.Fielders[this.FielderIndexPrev].activate = false;
			}
			this.FielderIndexPrev = nearestIndex;
			this.Fielders[nearestIndex].activate = true;
		}
	}

	/// <summary>
	/// `positionIndex` advances only for non-bowler fielders, so those fielders take the children of the
	/// chosen formation in order. Right-handed batsmen use the formation offset by half the length
	/// of `FieldingPositions`.
	/// </summary>
	public void spawnFielders()
	{
		int i = 0;
		int positionIndex = 0;
		while (i < this.Fielders.Length)
		{
			if (this.Fielders[i] != null)
			{
				if (this.Fielders[i].Bowler == null)
				{
					this.Fielders[i].IdlePosition = this.FieldingPositions[((BatsmanScript.SharedInstance.batsManType != BATSMAN_TYPE.LH_BATSMAN) ? (this.FieldingIndex + this.FieldingPositions.Length / 2) : this.FieldingIndex)].GetChild(positionIndex++).position;
				}
				this.Fielders[i].StartFielder();
			}
			i++;
		}
	}

	public void OffFielderColliders()
	{
	}

	/// <summary>
	/// Each non-null fielder must carry a CharacterController, since GetComponent's result is used
	/// directly.
	/// </summary>
	public void OffFielderCharacterController()
	{
		for (int i = 0; i < this.Fielders.Length; i++)
		{
			if (this.Fielders[i] != null)
			{
				this.Fielders[i].transform.GetComponent<CharacterController>().enabled = false;
			}
		}
	}

	/// <summary>
	/// FielderIndexPrev is reset before spawnFielders so the next ActivateNearFielder does not
	/// deactivate a fielder from the last delivery.
	/// </summary>
	private void resetPlayers()
	{
		if (Runner.SharedInstance != null)
		{
			Runner.SharedInstance.StartRunner();
		}
		if (BowlerScript.SharedInstance != null)
		{
			BowlerScript.SharedInstance.StartBowler();
		}
		Fielder.fieldingActivated = false;
		this.FielderIndexPrev = -1;
		this.spawnFielders();
		if (BatsmanScript.SharedInstance != null)
		{
			BatsmanScript.SharedInstance.StartBatsMan();
		}
		if (WicketKeeper.SharedInstance != null)
		{
			WicketKeeper.SharedInstance.StartWicketKeeper();
		}
		Umpire.SharedInstance.UmpireStart();
	}

	/// <summary>
	/// Only one of the two batsman objects stays active, chosen by isPlayerBatting, before every
	/// player is restarted.
	/// </summary>
	private void ActivateBatsMen()
	{
		if (this.isPlayerBatting)
		{
			this.playerBatsMan_RH.gameObject.SetActive(true);
			this.OpponentBatsMan_RH.gameObject.SetActive(false);
		}
		else
		{
			this.playerBatsMan_RH.gameObject.SetActive(false);
			this.OpponentBatsMan_RH.gameObject.SetActive(true);
		}
		this.resetPlayers();
	}

	/// <summary>
	/// Clears all six power-up flags so none carries into the next innings.
	/// </summary>
	private void resetPowerUps()
	{
		if (this.use_Power_BatMadUmpire)
		{
			this.use_Power_BatMadUmpire = false;
		}
		if (this.use_Power_VampireBatsMan)
		{
			this.use_Power_VampireBatsMan = false;
		}
		if (this.use_Power_SpringBat)
		{
			this.use_Power_SpringBat = false;
		}
		if (this.use_Power_BallMadUmpire)
		{
			this.use_Power_BallMadUmpire = false;
		}
		if (this.use_Power_FireBall)
		{
			this.use_Power_FireBall = false;
		}
		if (this.use_Power_SpeedBall)
		{
			this.use_Power_SpeedBall = false;
		}
	}

	private void Adds()
	{
		if (!InGamecontroller.SharedInstance)
		{
			return;
		}
		if (this.currentState != INGAME_STATES.SET_BALL_CURSOR && this.currentState != INGAME_STATES.BATSMAN_ENTERING_GROUND && this.currentState != INGAME_STATES.SET_SPIN_DIR && this.currentState != INGAME_STATES.READY_TO_PLAY && this.currentState != INGAME_STATES.START_BOWLING && this.currentState != INGAME_STATES.SET_SPIN_DIR && this.currentState != INGAME_STATES.BOWLER_RETURN_BACK && this.currentState != INGAME_STATES.SET_BOWLING_SPEED && this.currentState != INGAME_STATES.SET_GAMEPLAY && this.currentState != INGAME_STATES.UMPIRE_DECISION && this.currentState != INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW && this.currentState != INGAME_STATES.SHOW_PITCH && GameStates.currentState != GAME_STATE.LEADERBOARD && GameStates.currentState != GAME_STATE.STORE && this.currentState != INGAME_STATES.TARGET_SCREEN && !this.facebookpostflag && !this.showFunModeTutorial && GameManager.SharedInstance.isFunMode)
		{
		}
	}
}
