/// <summary>
/// The sources give no values: numbered in one order.
/// </summary>
public enum EQualityType
{
    GREEN,
    BLUE,
    PURPLE,
    ORANGE,
    RED,
}
