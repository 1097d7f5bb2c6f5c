/// <summary>
/// Timing of a shot. BallScript takes the index of the nearest marker in shotAccuracyTypes[] as
/// the value, so that array lists its markers in this order; NONE, after them, means no reading.
/// </summary>
public enum SHOT_ACCURACY
{
    EARLY,
    PERFECT,
    LATE,
    NONE,
}
