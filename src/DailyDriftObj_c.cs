/*
 * Fills one DailyDriftObj row from a binary stream in a fixed order: ID and unlock_level, then
 * four count-prefixed int arrays, then scene_name, then the difficulty_art string array. It ends
 * by calling Fix on the filled row. Reading is strictly sequential, so the stream must follow this
 * order exactly or every later field is misread.
 */
using game.CsvObj;
public class DailyDriftObj_c
{
    public static void Init(DailyDriftObj _csv, System.IO.BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.unlock_level = _br.ReadInt32();
        // Each array is stored as an Int32 count followed by that many values. For example, 2, 7,
        // 9 gives award_id = {7, 9}, and a count of 0 gives an empty array, not null.
        int award_idLen = _br.ReadInt32();
        _csv.award_id = new int[award_idLen];
        for (int i = 0; i < award_idLen; i++)
        {
             _csv.award_id[i] = _br.ReadInt32();
        }
        int back_colorLen = _br.ReadInt32();
        _csv.back_color = new int[back_colorLen];
        for (int i = 0; i < back_colorLen; i++)
        {
             _csv.back_color[i] = _br.ReadInt32();
        }
        int groupLen = _br.ReadInt32();
        _csv.group = new int[groupLen];
        for (int i = 0; i < groupLen; i++)
        {
             _csv.group[i] = _br.ReadInt32();
        }
        int name_colorLen = _br.ReadInt32();
        _csv.name_color = new int[name_colorLen];
        for (int i = 0; i < name_colorLen; i++)
        {
             _csv.name_color[i] = _br.ReadInt32();
        }
        _csv.scene_name = _br.ReadString();
        int difficulty_artLen = _br.ReadInt32();
        _csv.difficulty_art = new string[difficulty_artLen];
        for (int i = 0; i < difficulty_artLen; i++)
        {
             _csv.difficulty_art[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
