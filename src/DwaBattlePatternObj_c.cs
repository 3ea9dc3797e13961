/// <summary>
/// Reads ID and probability, then desc, desc1, name and the three pattern_effect_ strings in
/// alphabetical order, each length-prefixed, then calls Fix.
/// </summary>
public class DwaBattlePatternObj_c
{
    public static void Init(DwaBattlePatternObj _csv, System.IO.BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.probability = _br.ReadInt32();
        _csv.desc = _br.ReadString();
        _csv.desc1 = _br.ReadString();
        _csv.name = _br.ReadString();
        _csv.pattern_effect_attribute = _br.ReadString();
        _csv.pattern_effect_career = _br.ReadString();
        _csv.pattern_effect_sex = _br.ReadString();
        _csv.Fix();
    }
}
