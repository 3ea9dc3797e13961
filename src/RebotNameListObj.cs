/// <summary>
/// Plain row holding three name parts.
/// </summary>
public class RebotNameListObj : CsvBase
{
    /// <summary>
    /// 后
    /// </summary>
    public string last_name;
    /// <summary>
    /// 中
    /// </summary>
    public string middle_name;
    /// <summary>
    /// 先
    /// </summary>
    public string first_name;

    public override void Build()
    {
    }
}
