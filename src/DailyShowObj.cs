/// <summary>
/// Holds one DailyShowObj row made of six independent arrays, each with its own length; Build is
/// empty.
/// </summary>
public class DailyShowObj : CsvBase
{
    public int[] show_ID;
    public int[] unlockId;
    public string[] intro_daily;
    public string[] banner_name;
    public string[] activity_name;
    public int[] is_open;

    public override void Build()
    {
    }
}
