/// <summary>
/// Config row holding the hp_line, active and injureAnim arrays, used as read.
/// </summary>
public class ModelActiveObj : CsvBase
{
	public int[] hp_line;
	public string[] active;
	public string[] injureAnim;

	public override void Build ()
	{
	}
}
