/// <summary>
/// The steps of a match run by InGamecontroller.setCurrentInGameStateTo. NONE is first because a
/// new InGamecontroller starts with the default value.
/// </summary>
public enum INGAME_STATES
{
    NONE,
    SHOW_ENTIRE_GROUND_VIEW,
    TOSS_SCREEN,
    TOSS_RESULT,
    TARGET_SCREEN,
    START_BATSMAN_SELECT_SCREEN,
    BOWLER_RETURN_BACK,
    TUTORIAL_BATTING,
    TUTORIAL_BOWLING,
    TUTORIAL_FUNMODE,
    SHOW_PITCH,
    SET_GAMEPLAY,
    READY_TO_PLAY,
    SET_BALL_CURSOR,
    SET_BOWLING_SPEED,
    SET_SPIN_DIR,
    START_BOWLING,
    UMPIRE_DECISION,
    BATSMAN_DISSAPOINTMENT_STATE,
    BATSMAN_EXIT_GROUND,
    BATSMAN_ENTERING_GROUND,
    SHOW_CHEERS_GIRLS,
    BOWLER_SELECT_SCREEN,
    BATSMAN_SELECT_SCREEN,
    INNING_END,
    MATCH_END,
    SET_FUN_MODE,
    RESET_FUN_MODE,
    SAVEDATA_GAMEMODE,
    SET_WEEKELY_TOURNAMENT,
    SET_IPL,
    SAVEDATA_WEEKELY_TOURNAMENT,
    BOWLER_CELEBRATION,
    BATSMAN_BOWLED_OUT,
    BATSMAN_CAUGTH_OUT,
    FUN_MODE,
    SHOT_HISTORY,

    /// <summary>
    /// Second names of the same steps: a fresh match starts with SET (the ground view), fun mode
    /// with SET_FUNMODE, a resumed match with SAVEDATA, and a fun-mode dismissal goes to BEGIN (the
    /// fun-mode result). When the computer's pick on a selection screen times out
    /// (GameManager.StateDelay), the openers walk in (PLAYER_SELECTION_PLAYING, as the start
    /// screen's Continue) or the next ball is set up (CREATE_BOWLER_AND_BATSMAN_ON_COMPUTERS, as
    /// the other screens' Continue). Aliases come last so that they shift no other value.
    /// </summary>
    SET = SHOW_ENTIRE_GROUND_VIEW,
    SET_FUNMODE = SET_FUN_MODE,
    SAVEDATA = SAVEDATA_GAMEMODE,
    BEGIN = RESET_FUN_MODE,
    PLAYER_SELECTION_PLAYING = BATSMAN_ENTERING_GROUND,
    CREATE_BOWLER_AND_BATSMAN_ON_COMPUTERS = SHOW_PITCH,
}
