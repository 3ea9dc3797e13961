/// <summary>
/// Holds observe icon and text names, a shop item id, observe_level, and an observe_level_num int
/// array; Build is empty.
/// </summary>
public class ResouseTypeObserveObj : CsvBase
{
    public string my_look;
    public string observe_icon;
    public string currency_icon;
    public int shop_use_item_id;
    public int observe_level;
    public int[] observe_level_num;
    public string observe_detail;
    public string observe_icon_name;

    public override void Build()
    {
    }
}
