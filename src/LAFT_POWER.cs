/// <summary>
/// How high a lofted shot goes.
/// </summary>
public enum LAFT_POWER
{
    LOW,
    MEDIUM,
    HIGH,
}
