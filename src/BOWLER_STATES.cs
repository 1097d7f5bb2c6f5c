/// <summary>
/// Bowler states. A state's value indexes BowlerScript.animationClip[]; a spin bowler plays the
/// clip 5 values later, except for BOWLER_RETURN_BACK and BOWLER_CHEERING, and clips 11 to 14 are
/// the run-ups. So the five delivery states are 0 to 4 with their spin clips at 5 to 9, the walk is
/// 10 with its spin clip at 15, and the shared clips follow at 16 and 17: the array needs 18 clips.
/// FIELDER plays no clip.
/// </summary>
public enum BOWLER_STATES
{
    IDLE,
    IDLE_TO_RUN_POSE,
    RUNCYCLE,
    THROWBALL,
    BODY_SETTLEMENT_1,
    WALKCYCLE = 10,
    BOWLER_RETURN_BACK = 16,
    BOWLER_CHEERING,
    FIELDER,
}
