/// <summary>
/// Fills a DailyWomanLevelObj row from a binary stream: custom_level__id, ID and unlock_level, then
/// back_color and name_color as count-prefixed int arrays, then basic_award and difficulty_art as
/// count-prefixed string arrays, then Fix. A zero count leaves an empty array and consumes no
/// element bytes, so the next count is read immediately.
/// </summary>
public class DailyWomanLevelObj_c
{
    public static void Init(DailyWomanLevelObj _csv, System.IO.BinaryReader _br)
    {
        _csv.custom_level__id = _br.ReadInt32();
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
        int basic_awardLen = _br.ReadInt32();
        _csv.basic_award = new string[basic_awardLen];
        for (int i = 0; i < basic_awardLen; i++)
        {
             _csv.basic_award[i] = _br.ReadString();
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
