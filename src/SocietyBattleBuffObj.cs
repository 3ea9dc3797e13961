/// <summary>
/// One guild battle buff row holding two int columns.
/// </summary>
public class SocietyBattleBuffObj : CsvBase
{
	//Your Script Code
     public int society_battle_matches;
	 public int society_battle_buff;

	public override void Build()
	{

	}
}
//end of file
