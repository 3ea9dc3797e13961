/// <summary>
/// Fills a DailyGoldLevelObj row from a binary stream: five ints in alphabetical order, then
/// back_color and name_color as count-prefixed int arrays, then basic_drop and difficulty_art as
/// count-prefixed string arrays, then Fix. Each array read consumes its count and then exactly that
/// many elements, so a wrong count shifts every later field.
/// </summary>
public class DailyGoldLevelObj_c
{
    public static void Init(DailyGoldLevelObj _csv, System.IO.BinaryReader _br)
    {
        _csv.custome_level_id = _br.ReadInt32();
        _csv.exp_buff_request = _br.ReadInt32();
        _csv.extra_basic_gold = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.unlock_level = _br.ReadInt32();
        int back_colorLen = _br.ReadInt32();
        _csv.back_color = new int[back_colorLen];
        for (int i = 0; i < back_colorLen; i++)
        {
             _csv.back_color[i] = _br.ReadInt32();
        }
        int name_colorLen = _br.ReadInt32();
        _csv.name_color = new int[name_colorLen];
        for (int i = 0; i < name_colorLen; i++)
        {
             _csv.name_color[i] = _br.ReadInt32();
        }
        int basic_dropLen = _br.ReadInt32();
        _csv.basic_drop = new string[basic_dropLen];
        for (int i = 0; i < basic_dropLen; i++)
        {
             _csv.basic_drop[i] = _br.ReadString();
        }
        int difficulty_artLen = _br.ReadInt32();
        _csv.difficulty_art = new string[difficulty_artLen];
        for (int i = 0; i < difficulty_artLen; i++)
        {
             _csv.difficulty_art[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
