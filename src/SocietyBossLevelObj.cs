/// <summary>
/// Holds one boss level row, with reward and drop lists kept as raw strings; Build is empty, so
/// nothing is parsed here.
/// </summary>
public class SocietyBossLevelObj : CsvBase
{
	//Your Script Code
     public int society_level;
	 public string[] society_boss_reward;
	 public int society_boss_id;
	 public string[] society_drop_id;
	 public string society_boss_name;
	 public string society_boss_image;
	 public string society_boss_image_big;
	 public string society_boss_introduction;
	public override void Build()
	{

	}
}
//end of file
