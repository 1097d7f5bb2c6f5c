/// <summary>
/// Bowling hand. Team data turns "Right-Hand" into 0.
/// </summary>
public enum BOWLER_HAND_TYPE
{
    RH_BOWLER,
    LH_BOWLER,
}
