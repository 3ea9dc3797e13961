/// <summary>
/// Holds one month card row; Build is empty, so nothing is derived after loading.
/// </summary>
public class MonthCardForeignObj : CsvBase
{
    public string desc;
    public int buy_a_gift;
    public int days;

    public override void Build()
    {
    }
}
