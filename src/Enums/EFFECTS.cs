/// <summary>
/// On-screen effects. EffectHandler draws effect e with IMAGE_TYPE 270 + e, so EFFECT_1_RUN to
/// EFFECT_WIDE (0 to 13) follow TEX_EFFECT_1_RUN to TEX_EFFECT_WIDE in IMAGE_TYPE. The run
/// effects 1, 2 and 3 are the values 0 to 2.
/// </summary>
public enum EFFECTS
{
    EFFECT_1_RUN,
    EFFECT_2_RUNS,
    EFFECT_3_RUNS,
    EFFECT_4_RUNS,
    EFFECT_6_RUNS,
    EFFECT_50_RUNS,
    EFFECT_100_RUNS,
    EFFECT_FREE_HITS,
    EFFECT_NO_BALL,
    EFFECT_NOT_OUT,
    EFFECT_OUT,
    EFFECT_POWER_PLAY,
    EFFECT_RUN_OUT,
    EFFECT_WIDE,
    DUCK_ANIMATION,
    NONE,
}
