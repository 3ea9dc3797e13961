/// <summary>
/// One lottery cost row; the row marked num_max sets the shared MaxCount.
/// </summary>
public class SocietyLotteryConsumeObj : CsvBase
{
	//Your Script Code
	public bool num_max;
	public static int MaxCount = 15;
	public string[] consume;
	public override void Build()
	{
		// MaxCount keeps 15 unless some row sets num_max; if several do, the last one built wins.
		if (num_max)
			MaxCount = ID;
	}
}
//end of file
