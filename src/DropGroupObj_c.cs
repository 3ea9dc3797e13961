/// <summary>
/// Reads ID, then drop_model and group_name as length-prefixed strings, then a count-prefixed
/// item_information string array, and calls Fix.
/// </summary>
public class DropGroupObj_c
{
    public static void Init(DropGroupObj _csv, System.IO.BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.drop_model = _br.ReadString();
        _csv.group_name = _br.ReadString();
        int item_informationLen = _br.ReadInt32();
        _csv.item_information = new string[item_informationLen];
        for (int i = 0; i < item_informationLen; i++)
        {
             _csv.item_information[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
