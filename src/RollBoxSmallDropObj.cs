/// <summary>
/// Holds one small bag drop row: ids, a type, a level limit, a preview type, descriptions, and
/// drop_item and drop_coin strings; Build is empty.
/// </summary>
public class RollBoxSmallDropObj : CsvBase
{
    public int small_bag_id;
    public string desc_bag;
    public string desc_item;
    public int item_list_id;
    public int drop_item_type;
    public string[] drop_item;
    public string[] drop_coin;
    public int drop_level_limit;
    public int preview_type;

    public override void Build()
    {
    }
}
