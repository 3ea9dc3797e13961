/// <summary>
/// The sources give no values: numbered in one order.
/// </summary>
public enum IslandColorType
{
    Null,
    NoneType,
    Red,
    Green,
    Blue,
}
