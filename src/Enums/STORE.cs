/// <summary>
/// Store power-ups. The value indexes GameManager.StoreProducts and picks the button images
/// 296 + 2 * value in IMAGE_TYPE, so the order follows both. Values below 3 are batting power-ups,
/// above 3 bowling ones.
/// </summary>
public enum STORE
{
    SPRING_BAT,
    VAMPIRE_BATSMAN,
    BAT_MAD_UMPIRE,
    JUMP_TO_SEMIFINAL,
    FIRE_BALL,
    SPEED_BALL,
    BALL_MAD_UMPIRE,
}
