/// <summary>
/// Values of OpenPanelVO.State as the modules read it: 0 closed, 1 open (and idle). DOAUIPanelManager sets only 0 and 1.
/// </summary>
public static class ModuleState
{
    public const int CLOSED = 0;
    public const int Idle = 1;
    public const int Opend = 1;
}
