/// <summary>
/// Reads four ints, then continue_time as a 4-byte float, then event_hit_effect and event_model as
/// length-prefixed strings, then calls Fix; no arrays are involved.
/// </summary>
public class DailyPoorRandomEventObj_c
{
    public static void Init(DailyPoorRandomEventObj _csv, System.IO.BinaryReader _br)
    {
        _csv.cd_time = _br.ReadInt32();
        _csv.event_weary_value = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.type = _br.ReadInt32();
        _csv.continue_time = _br.ReadSingle();
        _csv.event_hit_effect = _br.ReadString();
        _csv.event_model = _br.ReadString();
        _csv.Fix();
    }
}
