/// <summary>
/// One guild log text row.
/// </summary>
public class SocietyLogMessageObj : CsvBase
{
	//Your Script Code
	public string log_text;
	public string log_text_mylook;
	public override void Build()
	{

	}
}
//end of file
