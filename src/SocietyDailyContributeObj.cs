/// <summary>
/// One daily guild donation tier row.
/// </summary>
public class SocietyDailyContributeObj : CsvBase
{
	//Your Script Code
    public string contribute_name;
    public string contribute_name_mylook;
    public string[] box_award;
    public int contribute_need;

	public override void Build()
	{

	}
}
//end of file
