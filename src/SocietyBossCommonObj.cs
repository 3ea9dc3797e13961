/// <summary>
/// Holds the shared society boss settings row; Build is empty, so the fields stay exactly as Init
/// read them.
/// </summary>
public class SocietyBossCommonObj : CsvBase
{
	//Your Script Code
	public int[] society_open_date;
	public string[] society_open_time;
	public int[] society_revert;
	public int[] society_revert_buff;
	public int society_challenge_time;
	public string society_pk_winner;
	public string[] society_special_reward;
	public override void Build()
	{

	}
}
//end of file
