/// <summary>
/// Fills a DailyLevelListObj row from a binary stream: four ints, the begin_type int array, the
/// star_condition_fact float array read with ReadSingle at 4 bytes each, two strings, then the
/// star_condition string array, then Fix. star_condition and star_condition_fact each carry their
/// own count, so the two arrays can end up with different lengths.
/// </summary>
public class DailyLevelListObj_c
{
    public static void Init(DailyLevelListObj _csv, System.IO.BinaryReader _br)
    {
        _csv.condition_unlock = _br.ReadInt32();
        _csv.dynamic_double_id = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.level_unlock = _br.ReadInt32();
        int begin_typeLen = _br.ReadInt32();
        _csv.begin_type = new int[begin_typeLen];
        for (int i = 0; i < begin_typeLen; i++)
        {
             _csv.begin_type[i] = _br.ReadInt32();
        }
        int star_condition_factLen = _br.ReadInt32();
        _csv.star_condition_fact = new float[star_condition_factLen];
        for (int i = 0; i < star_condition_factLen; i++)
        {
             _csv.star_condition_fact[i] = _br.ReadSingle();
        }
        _csv.level_banner = _br.ReadString();
        _csv.name_mylook = _br.ReadString();
        int star_conditionLen = _br.ReadInt32();
        _csv.star_condition = new string[star_conditionLen];
        for (int i = 0; i < star_conditionLen; i++)
        {
             _csv.star_condition[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
