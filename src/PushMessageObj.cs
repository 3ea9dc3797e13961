/// <summary>
/// Holds a push message's text, type, and its apper_ and interval_ times, each split into separate
/// hour, minute and second ints.
/// </summary>
public class PushMessageObj : CsvBase
{
    public string desc;
    public int type;
    public string desc_designer;
    public int apper_hour;
    public int apper_minute;
    public int apper_second;
    public int interval_hour;
    public int interval_minute;
    public int interval_second;

    public override void Build()
    {
    }
}
