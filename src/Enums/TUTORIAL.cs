/// <summary>
/// In-match tutorial hints shown by Tutorial. NONE is first, the state before any hint.
/// </summary>
public enum TUTORIAL
{
    NONE,
    TAP_TO_CONTINUE,
    BALL_CURSOR,
    BOWLING_SPEED,
    BOWLING_DIRECTION,
    BOWLING_SIDE_CHANGE,
    FIELD_POSITION_LEFT,
    FIELD_POSITION_RIGHT,
    BATTING_LEFT_ARROW,
    BATTING_RIGHT_ARROW,
    BATTING_LOFT,
    BATTING_SWIPE_CONTROL,
}
