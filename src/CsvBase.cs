/// <summary>
/// Base of every config table row. ID is the key the row is stored under (LoadCsv.Init adds each
/// row by it). Fix runs at the end of each row reader (*_c.Init); Build runs once every table is
/// loaded, so a row may look up rows of other tables there.
/// </summary>
public class CsvBase
{
    public int ID;

    public virtual void Fix()
    {
    }

    public virtual void Build()
    {
    }
}
