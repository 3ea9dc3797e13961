/// <summary>
/// Reads ID then item_num as two Int32s and calls Fix.
/// </summary>
public class DefaultItemObj_c
{
    public static void Init(DefaultItemObj _csv, System.IO.BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.item_num = _br.ReadInt32();
        _csv.Fix();
    }
}
