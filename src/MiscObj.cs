/// <summary>
/// Config row of single-value settings: times, costs, award ids and an unlock level. Build derives
/// nothing, so every field is used as read.
/// </summary>
public class MiscObj : CsvBase
{
	public int award_time;
	public int act_end_time;
	public int sign_cost;
	public int recruit_fighter_duration_time;
	public int daily_target_award;
	public int daily_target_award_count;
	public int daily_target_days;
	public int combat_beg;
	public int combat_end;
	public string combat_settlement;
	public string combat_mail;
	public int combat_hero;
	public int everydaytarget_unlocklv;
	public string everydaytarget_end;

	public override void Build ()
	{
	}
}
