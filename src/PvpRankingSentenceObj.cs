/// <summary>
/// Holds celebrate_test strings and celebrate_rate ints; Build is empty.
/// </summary>
public class PvpRankingSentenceObj : CsvBase
{
    public string[] celebrate_test;
    public int[] celebrate_rate;

    public override void Build()
    {
    }
}
