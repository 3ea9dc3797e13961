/// <summary>
/// The sources give no values: numbered in one order.
/// </summary>
public enum AnimatorCtrlType
{
    ui,
    attack,
    arrow,
    drawcard,
}
