/// <summary>
/// Holds one contribution option row; Build is empty, so costs, awards and crit values stay as
/// read.
/// </summary>
public class SocietyContributeObj : CsvBase
{
	//Your Script Code
    public string contribute_name;
    public int[] contribute_cost;
    public int contribute_award_1;
    public int[] contribute_award_2;
    public int contribute_award_3;
    public float award_crit;
    public float crit_effect;

	public override void Build()
	{


	}
}
//end of file
