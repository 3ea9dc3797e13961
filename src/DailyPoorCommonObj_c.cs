/// <summary>
/// Fills a DailyPoorCommonObj row from a binary stream: ID and swimsuit_id, then four
/// count-prefixed int arrays in alphabetical order (begin_position_ai, begin_position_me,
/// island_id_ai, island_id_user), then Fix. The ai and user arrays each read their own count, so
/// nothing here keeps paired arrays the same length, and a count of 0 leaves an empty array.
/// </summary>
public class DailyPoorCommonObj_c
{
    public static void Init(DailyPoorCommonObj _csv, System.IO.BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.swimsuit_id = _br.ReadInt32();
        int begin_position_aiLen = _br.ReadInt32();
        _csv.begin_position_ai = new int[begin_position_aiLen];
        for (int i = 0; i < begin_position_aiLen; i++)
        {
             _csv.begin_position_ai[i] = _br.ReadInt32();
        }
        int begin_position_meLen = _br.ReadInt32();
        _csv.begin_position_me = new int[begin_position_meLen];
        for (int i = 0; i < begin_position_meLen; i++)
        {
             _csv.begin_position_me[i] = _br.ReadInt32();
        }
        int island_id_aiLen = _br.ReadInt32();
        _csv.island_id_ai = new int[island_id_aiLen];
        for (int i = 0; i < island_id_aiLen; i++)
        {
             _csv.island_id_ai[i] = _br.ReadInt32();
        }
        int island_id_userLen = _br.ReadInt32();
        _csv.island_id_user = new int[island_id_userLen];
        for (int i = 0; i < island_id_userLen; i++)
        {
             _csv.island_id_user[i] = _br.ReadInt32();
        }
        _csv.Fix();
    }
}
