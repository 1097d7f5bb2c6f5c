/// <summary>
/// Batsman and runner states. Each value i also names AnimationClips/i (BatsmanAnimationClips[i])
/// and the scene object "Collider - i", for i from 0 to 53, so order and names both matter.
/// </summary>
public enum BATSMAN_STATES
{
    /// <summary>
    /// 0 to 13 are the swipe shots, one per 25 degree slice of the swipe angle, going round from
    /// fine leg through the keeper, the off side and straight to square leg. A slice of 14 or more
    /// folds into PULL.
    /// </summary>
    HOOK,
    LEG_GLANCE,
    BYE_AREA,
    SCOOP,
    LATE_CUT,
    SQUARE_CUT,
    COVER_DRIVE,
    FRONTFOOT_COVER_DRIVE,
    FRONTFOOT_OFF_DRIVE,
    OFF_DRIVE,
    STRAIGHT_DRIVE,
    ON_DRIVE,
    BIG_SHOT,
    PULL,

    /// <summary>
    /// A bounce shot keeps its follow-through in the next value.
    /// </summary>
    HOOK_BOUNCE,
    HOOK_BOUNCE_RETURN,
    PULL_BOUNCE,
    PULL_BOUNCE_RETURN,
    LEG_GLANCE_BOUNCE,
    LEG_GLANCE_BOUNCE_RETURN,
    SQUARE_CUT_BOUNCE,
    SQUARE_CUT_BOUNCE_RETURN,

    /// <summary>
    /// 22 to 35: the follow-through of each swipe shot, 22 values after the shot.
    /// </summary>
    HOOK_RETURN,
    LEG_GLANCE_RETURN,
    BYE_AREA_RETURN,
    SCOOP_RETURN,
    LATE_CUT_RETURN,
    SQUARE_CUT_RETURN,
    COVER_DRIVE_RETURN,
    FRONTFOOT_COVER_DRIVE_RETURN,
    FRONTFOOT_OFF_DRIVE_RETURN,
    OFF_DRIVE_RETURN,
    STRAIGHT_DRIVE_RETURN,
    ON_DRIVE_RETURN,
    BIG_SHOT_RETURN,
    PULL_RETURN,

    LATE_CUT_BOUNCE,
    LATE_CUT_BOUNCE_RETURN,

    /// <summary>
    /// The runner queues clip 39 after entering with TYPE_2 and clip 40 after TYPE_1, so the two
    /// walk-ins are 39 and 40.
    /// </summary>
    EXIT_GROUND,
    BATSMAN_ENTER_GROUND_TYPE_1,
    BATSMAN_ENTER_GROUND_TYPE_2,

    UPPER_CUT,
    UPPER_CUT_RETURN,

    IDLE_STAND,
    IDLE_STAND_TO_TAP,
    IDLE_TAP,
    SKIP_SHOT,
    RUN,
    CANCEL_RUN,
    CREASE_BAT,
    RUNNER_STAND,
    RUNNER_RUNUP,
    DISSAPOINTMENT,
    CENTURY,

    /// <summary>
    /// 54: past the clip and collider slots. A swipe that is not finished returns NONE.
    /// </summary>
    NONE,
}
