/// <summary>
/// Holds the game services identifiers as string constants: one leaderboard and 26 achievements.
/// AchievementIds lists every achievement constant once, and Achievement.UnLock indexes it by the
/// integer value of an ACHIEVEMENTS entry. Its order must therefore match that enum and
/// GameManager's AchievementIcons, which UnLock indexes the same way. Reordering or inserting
/// entries would report a different achievement for the same unlock. The leaderboard id is not in
/// the array.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_global_runs = "YOUR_LEADERBOARD_ID_GLOBAL_RUNS";
    public const string achievement_demolisher = "YOUR_ACHIEVEMENT_ID_DEMOLISHER";
    public const string achievement_running_successfully = "YOUR_ACHIEVEMENT_ID_RUNNING_SUCCESSFULLY";
    public const string achievement_bowled_by_a_maiden = "YOUR_ACHIEVEMENT_ID_BOWLED_BY_A_MAIDEN";
    public const string achievement_boundary_lover = "YOUR_ACHIEVEMENT_ID_BOUNDARY_LOVER";
    public const string achievement_ball_wizard = "YOUR_ACHIEVEMENT_ID_BALL_WIZARD";
    public const string achievement_no_stopping = "YOUR_ACHIEVEMENT_ID_NO_STOPPING";
    public const string achievement_sexy_hitter = "YOUR_ACHIEVEMENT_ID_SEXY_HITTER";
    public const string achievement_hatrick = "YOUR_ACHIEVEMENT_ID_HATRICK";
    public const string achievement_the_champion = "YOUR_ACHIEVEMENT_ID_THE_CHAMPION";
    public const string achievement_the_run_collector = "YOUR_ACHIEVEMENT_ID_THE_RUN_COLLECTOR";
    public const string achievement_maiden_lover = "YOUR_ACHIEVEMENT_ID_MAIDEN_LOVER";
    public const string achievement_fast_and_furious = "YOUR_ACHIEVEMENT_ID_FAST_AND_FURIOUS";
    public const string achievement_triplet = "YOUR_ACHIEVEMENT_ID_TRIPLET";
    public const string achievement_wicket_century = "YOUR_ACHIEVEMENT_ID_WICKET_CENTURY";
    public const string achievement_charged = "YOUR_ACHIEVEMENT_ID_CHARGED";
    public const string achievement_rolling_balls = "YOUR_ACHIEVEMENT_ID_ROLLING_BALLS";
    public const string achievement_ms_speedy = "YOUR_ACHIEVEMENT_ID_MS_SPEEDY";
    public const string achievement_the_slinga = "YOUR_ACHIEVEMENT_ID_THE_SLINGA";
    public const string achievement_run_machine = "YOUR_ACHIEVEMENT_ID_RUN_MACHINE";
    public const string achievement_wicket_machine = "YOUR_ACHIEVEMENT_ID_WICKET_MACHINE";
    public const string achievement_deadly_strike = "YOUR_ACHIEVEMENT_ID_DEADLY_STRIKE";
    public const string achievement_wicket_greedy = "YOUR_ACHIEVEMENT_ID_WICKET_GREEDY";
    public const string achievement_wicket_hungry = "YOUR_ACHIEVEMENT_ID_WICKET_HUNGRY";
    public const string achievement_no_mercy = "YOUR_ACHIEVEMENT_ID_NO_MERCY";
    public const string achievement_maiden_triplet = "YOUR_ACHIEVEMENT_ID_MAIDEN_TRIPLET";
    public const string achievement_superwoman = "YOUR_ACHIEVEMENT_ID_SUPERWOMAN";

    public static string[] AchievementIds = new string[]{achievement_triplet, achievement_boundary_lover, achievement_sexy_hitter, achievement_superwoman, achievement_rolling_balls
                                                        ,achievement_running_successfully, achievement_charged, achievement_no_mercy, achievement_ms_speedy, achievement_fast_and_furious
                                                        ,achievement_run_machine, achievement_the_run_collector, achievement_the_champion, achievement_wicket_hungry, achievement_hatrick
                                                        ,achievement_ball_wizard, achievement_the_slinga, achievement_wicket_machine, achievement_wicket_century, achievement_wicket_greedy
                                                        ,achievement_no_stopping, achievement_bowled_by_a_maiden, achievement_maiden_lover, achievement_maiden_triplet, achievement_demolisher
                                                        ,achievement_deadly_strike};

    
}
