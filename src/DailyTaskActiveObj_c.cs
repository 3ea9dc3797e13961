/// <summary>
/// Fills a DailyTaskActiveObj row: three ints, the count-prefixed daily_play_level int array, the
/// active_name_mylook string and the box_award string array, then Fix. Build on the same class
/// reads daily_play_level[0] and [1], so a stored count of 1 makes that grouping throw.
/// </summary>
public class DailyTaskActiveObj_c
{
    public static void Init(DailyTaskActiveObj _csv, System.IO.BinaryReader _br)
    {
        _csv.active_need = _br.ReadInt32();
        _csv.daily_active_id = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        int daily_play_levelLen = _br.ReadInt32();
        _csv.daily_play_level = new int[daily_play_levelLen];
        for (int i = 0; i < daily_play_levelLen; i++)
        {
             _csv.daily_play_level[i] = _br.ReadInt32();
        }
        _csv.active_name_mylook = _br.ReadString();
        int box_awardLen = _br.ReadInt32();
        _csv.box_award = new string[box_awardLen];
        for (int i = 0; i < box_awardLen; i++)
        {
             _csv.box_award[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
