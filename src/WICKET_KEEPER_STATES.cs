/// <summary>
/// Wicket keeper states.
/// </summary>
public enum WICKET_KEEPER_STATES
{
    GET_READY,
    APPEAL,
}
