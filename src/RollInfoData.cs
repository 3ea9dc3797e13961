/*
 * Panel model carrying a roll result message plus flags, counts and display timing for the view
 * that shows it.
 */
using jalvonia.game.common.ui.model;

public class RollInfoData : PanelModelBase
{
    public MsgPb.RetDiamondBox ItemInfo;
    public bool IsOneTime;
    public int RemainderTimes;
    public float DisplayItemInterval;
}
