/// <summary>
/// Reads custom_id, hero_id, ID and nest_custom_ID as Int32, then a count and that many floats via
/// ReadSingle, so a count of 2 fills [x,y], then four strings, then Fix.
/// </summary>
public class CloneCustomObj_c{public static void Init(CloneCustomObj _csv, System.IO.BinaryReader _br){_csv.custom_id = _br.ReadInt32();_csv.hero_id = _br.ReadInt32();_csv.ID = _br.ReadInt32();_csv.nest_custom_ID = _br.ReadInt32();int custom_picture1_poslenght = _br.ReadInt32();_csv.custom_picture1_pos=new float[custom_picture1_poslenght];for (int i = 0; i < custom_picture1_poslenght; i++){_csv.custom_picture1_pos[i]=_br.ReadSingle();}_csv.custom_name1 = _br.ReadString();_csv.custom_name2 = _br.ReadString();_csv.custom_picture1 = _br.ReadString();_csv.custom_picture2 = _br.ReadString();_csv.Fix();}
}
