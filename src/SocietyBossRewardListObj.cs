/// <summary>
/// One row holding raw guild boss damage reward strings.
/// </summary>
public class SocietyBossRewardListObj : CsvBase
{
	//Your Script Code
    public string[] society_hurt_list;
	public override void Build()
	{

	}
}
//end of file
