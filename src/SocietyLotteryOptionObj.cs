/// <summary>
/// One lottery option row holding only an icon name.
/// </summary>
public class SocietyLotteryOptionObj : CsvBase
{
	//Your Script Code
    public string lottery_icon;

	public override void Build()
	{

	}
}
//end of file
