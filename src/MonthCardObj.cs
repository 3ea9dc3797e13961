/// <summary>
/// Holds one month card row; Build is empty, so nothing is derived.
/// </summary>
public class MonthCardObj : CsvBase
{
    public string desc;
    public int condition;
    public int days;
    public int viplevel;

    public override void Build()
    {
    }
}
