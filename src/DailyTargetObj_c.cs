/// <summary>
/// Reads day, ID and type, then act_text_id and total_count as length-prefixed strings, then a
/// count-prefixed award_item string array. Fix is called once every field is set.
/// </summary>
public class DailyTargetObj_c
{
    public static void Init(DailyTargetObj _csv, System.IO.BinaryReader _br)
    {
        _csv.day = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.type = _br.ReadInt32();
        _csv.act_text_id = _br.ReadString();
        _csv.total_count = _br.ReadString();
        int award_itemLen = _br.ReadInt32();
        _csv.award_item = new string[award_itemLen];
        for (int i = 0; i < award_itemLen; i++)
        {
             _csv.award_item[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
