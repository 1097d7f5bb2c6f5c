/// <summary>
/// Stumps clips. The value indexes Stumps.animationClips[]: 0 is the standing stumps and the
/// numbered ones follow their numbers.
/// </summary>
public enum STUMPS_ANIMATION
{
    NORMAL,
    FAST_BALL_1,
    SPIN_TURN_2,
    SPIN_TURN_3,
}
