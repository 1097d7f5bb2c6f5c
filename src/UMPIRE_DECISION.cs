/// <summary>
/// Umpire signals. A decision's value indexes Umpire.animationClip[], so that array lists one clip
/// per value in this order. IDLE is first, the umpire's resting pose.
/// </summary>
public enum UMPIRE_DECISION
{
    IDLE,
    OUT,
    NO_BALL,
    WIDE,
    BYE,
    FOUR,
    SIX,
    NODDING,
    LEG_BYE,
    THIRD_UMPIRE,
    POWER_PLAY,
    FREE_HIT,
}
