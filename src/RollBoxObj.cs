/// <summary>
/// Holds big_bag_id, list_id, system_type, type and desc; Build is empty.
/// </summary>
public class RollBoxObj : CsvBase
{
    public int system_type;
    public int big_bag_id;
    public int type;
    public int list_id;
    public string desc;

    public override void Build()
    {
    }
}
