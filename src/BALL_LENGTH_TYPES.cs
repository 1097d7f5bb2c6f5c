/// <summary>
/// Ball lengths, fullest first. The value indexes the markers BallIndicatorScript.BallLengthTypes[]
/// and sets the launch pitch -19.5 / (5 - value), flat for a yorker and steep for a bouncer. Spin
/// bowlers use only 0 to 2; SHORT_PITCHED and BOUNCER come last because the shots compare lengths
/// with >=.
/// </summary>
public enum BALL_LENGTH_TYPES
{
    YORKER,
    FULL_PITCHED,
    GOOD_LENGTH,
    SHORT_PITCHED,
    BOUNCER,
}
