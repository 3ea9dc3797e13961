/// <summary>
/// Fills a DailyExpLevelObj row from a binary stream: six ints in alphabetical order (ID falls
/// between gold_buff_request and unlock_level), then back_color and name_color as count-prefixed
/// int arrays, then difficulty_art and exp_item as count-prefixed string arrays, then Fix. The read
/// order differs from the declaration order, so a new column must be read where the stream has it,
/// not where the class declares it.
/// </summary>
public class DailyExpLevelObj_c
{
    public static void Init(DailyExpLevelObj _csv, System.IO.BinaryReader _br)
    {
        _csv.basic_gold = _br.ReadInt32();
        _csv.custome_level_id = _br.ReadInt32();
        _csv.extra_basic_gold = _br.ReadInt32();
        _csv.gold_buff_request = _br.ReadInt32();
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
        int difficulty_artLen = _br.ReadInt32();
        _csv.difficulty_art = new string[difficulty_artLen];
        for (int i = 0; i < difficulty_artLen; i++)
        {
             _csv.difficulty_art[i] = _br.ReadString();
        }
        int exp_itemLen = _br.ReadInt32();
        _csv.exp_item = new string[exp_itemLen];
        for (int i = 0; i < exp_itemLen; i++)
        {
             _csv.exp_item[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
