/// <summary>
/// Reads count_original, count_usually, ID and type as Int32, then hero_pool as a string, then
/// calls Fix.
/// </summary>
public class ClonePoolObj_c{public static void Init(ClonePoolObj _csv, System.IO.BinaryReader _br){_csv.count_original = _br.ReadInt32();_csv.count_usually = _br.ReadInt32();_csv.ID = _br.ReadInt32();_csv.type = _br.ReadInt32();_csv.hero_pool = _br.ReadString();_csv.Fix();}
}
