/// <summary>
/// Module run state read against OpenPanelVO.State (1 = open).
/// </summary>
public static class ActState
{
    public const int RUN = 1;
}
