/// <summary>
/// Kind of each delivery in the over. Saved matches keep these values as ints, and a missing key
/// reads back as GOOD_BALL.
/// </summary>
public enum BALL_TYPE
{
    GOOD_BALL,
    NO_BALL,
    WIDE_BALL,
}
