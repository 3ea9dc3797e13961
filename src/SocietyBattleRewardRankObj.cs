/// <summary>
/// One guild battle rank reward row.
/// </summary>
public class SocietyBattleRewardRankObj : CsvBase
{
	//Your Script Code
     public int rank_society_battle;
	 public string[] rank_reward_season;
	 public string rank_name;
     public bool is_show;

	public override void Build()
	{

	}
}
//end of file
