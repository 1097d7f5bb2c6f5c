/// <summary>
/// Sounds played through MySound. The four commentary clips are 13 to 16 and the six commentary
/// clips 17 to 20, because BallScript picks them as 13 + i and 17 + i with i from 0 to 3.
/// </summary>
public enum SOUND_CLIP
{
    MAIN_MENU,
    BALL_HIT,
    CROWD_MEDIUM,
    INGAME_CROWD_MUSIC,
    CHEER_GIRLS,
    YOU_WIN,
    YOU_LOST,
    YOUWIN_CROWD,
    COINS_COLLECT,
    SC_LOFT_CLICKED,
    SC_POWERUSED,
    WICKET_COMMENTRY_1,
    WICKET_COMMENTRY_2,
    FOUR_COMMENTRY_1,
    FOUR_COMMENTRY_2,
    FOUR_COMMENTRY_3,
    FOUR_COMMENTRY_4,
    SIX_COMMENTRY_1,
    SIX_COMMENTRY_2,
    SIX_COMMENTRY_3,
    SIX_COMMENTRY_4,
    COMMENTARY_INTRO,
    GACHA_REEL,
    GACHA_FOUR,
    GACHA_SIX,
    GACHA_OUT,
}
