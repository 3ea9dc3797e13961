/// <summary>
/// Fills a DailyPoolLevelObj row from a binary stream: four ints, the camera and
/// obstacle_prefab_index count-prefixed int arrays, stay_time as a 4-byte float, award_model and
/// island_model_colour as length-prefixed strings, then the island_award string array, then Fix.
/// Reads are ordered by value type and then by name, not by declaration, and must match the stream
/// exactly.
/// </summary>
public class DailyPoolLevelObj_c
{
    public static void Init(DailyPoolLevelObj _csv, System.IO.BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.island_integral = _br.ReadInt32();
        _csv.pool_prefab_index = _br.ReadInt32();
        _csv.touch_Type = _br.ReadInt32();
        int cameraLen = _br.ReadInt32();
        _csv.camera = new int[cameraLen];
        for (int i = 0; i < cameraLen; i++)
        {
             _csv.camera[i] = _br.ReadInt32();
        }
        int obstacle_prefab_indexLen = _br.ReadInt32();
        _csv.obstacle_prefab_index = new int[obstacle_prefab_indexLen];
        for (int i = 0; i < obstacle_prefab_indexLen; i++)
        {
             _csv.obstacle_prefab_index[i] = _br.ReadInt32();
        }
        _csv.stay_time = _br.ReadSingle();
        _csv.award_model = _br.ReadString();
        _csv.island_model_colour = _br.ReadString();
        int island_awardLen = _br.ReadInt32();
        _csv.island_award = new string[island_awardLen];
        for (int i = 0; i < island_awardLen; i++)
        {
             _csv.island_award[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
