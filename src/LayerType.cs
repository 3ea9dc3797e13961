/// <summary>
/// The sources give no values: numbered in one order.
/// </summary>
public enum LayerType
{
    TypeNone,
    TypeMain,
    TypePanel,
    TypeAlert,
}
