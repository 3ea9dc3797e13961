/// <summary>
/// Plain row whose position values are ints.
/// </summary>
public class RollBoxSmallObj : CsvBase
{
    /// <summary>
    /// 大框框ID
    /// </summary>
    public int bag_id;
    /// <summary>
    /// 小框框ID
    /// </summary>
    public int small_bag_id;
    public string desc;
    public int small_bag_e;
    /// <summary>
    /// 小框框X坐标
    /// </summary>
    public int small_bag_x;
    /// <summary>
    /// 小框框Y坐标
    /// </summary>
    public int small_bag_y;

    public override void Build()
    {
    }
}
