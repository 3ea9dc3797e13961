/// <summary>
/// Holds item and condition strings, a percentage, a description and a name; Build is empty.
/// </summary>
public class RebornObj : CsvBase
{
    public string[] item;
    public int percentage;
    public string[] condition;
    public string condition_desc;
    public string name;

    public override void Build()
    {
    }
}
