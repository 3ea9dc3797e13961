/// <summary>
/// One row of the skill model position table, holding a flat list of floats.
/// </summary>
public class SkillModelPositionObj : CsvBase
{
	//Your Script Code
	public float[] position;

	/// <summary>
	/// Nothing is derived from the row, so Build has no work to do.
	/// </summary>
	public override void Build()
	{

	}
}
//end of file
