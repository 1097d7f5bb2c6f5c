/// <summary>
/// Bowler kinds, fastest first. The value indexes BallScript's per-type speed, bounce and spin
/// tables (5 and 6 entries), where bounce falls and spin grows from FAST_BOWLER down to
/// SPIN_BOWLER. NONE marks a player who does not bowl.
/// </summary>
public enum BOWLER_TYPE
{
    FAST_BOWLER,
    MEDIUM_FAST_BOWLER,
    MEDIUM_BOWLER,
    SPIN_BOWLER,
    NONE,
}
