/// <summary>
/// Batting hand. Team data turns "RH" into 0 and the score card shows 0 as "Right".
/// </summary>
public enum BATSMAN_TYPE
{
    RH_BATSMAN,
    LH_BATSMAN,
}
