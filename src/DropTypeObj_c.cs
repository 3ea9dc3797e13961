/// <summary>
/// Fills a DropTypeObj row: expected_chance and ID, then positive_corrected_chance and
/// subtractive_corrected_chance as count-prefixed int arrays, then drop_model, group_name and
/// my_look as strings, then Fix. The two chance arrays carry separate counts, so nothing here keeps
/// them the same length.
/// </summary>
public class DropTypeObj_c
{
    public static void Init(DropTypeObj _csv, System.IO.BinaryReader _br)
    {
        _csv.expected_chance = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        int positive_corrected_chanceLen = _br.ReadInt32();
        _csv.positive_corrected_chance = new int[positive_corrected_chanceLen];
        for (int i = 0; i < positive_corrected_chanceLen; i++)
        {
             _csv.positive_corrected_chance[i] = _br.ReadInt32();
        }
        int subtractive_corrected_chanceLen = _br.ReadInt32();
        _csv.subtractive_corrected_chance = new int[subtractive_corrected_chanceLen];
        for (int i = 0; i < subtractive_corrected_chanceLen; i++)
        {
             _csv.subtractive_corrected_chance[i] = _br.ReadInt32();
        }
        _csv.drop_model = _br.ReadString();
        _csv.group_name = _br.ReadString();
        _csv.my_look = _br.ReadString();
        _csv.Fix();
    }
}
