/// <summary>
/// Reads six Int32 values (hero_id, ID, increment, initial_probability, max_count, price), then a
/// count-prefixed Int32 reward_list, where a count of 0 gives an empty array, then four strings,
/// and finally calls Fix.
/// </summary>
public class CloneAwardObj_c{public static void Init(CloneAwardObj _csv, System.IO.BinaryReader _br){_csv.hero_id = _br.ReadInt32();_csv.ID = _br.ReadInt32();_csv.increment = _br.ReadInt32();_csv.initial_probability = _br.ReadInt32();_csv.max_count = _br.ReadInt32();_csv.price = _br.ReadInt32();int reward_listlenght = _br.ReadInt32();_csv.reward_list=new int[reward_listlenght];for (int i = 0; i < reward_listlenght; i++){_csv.reward_list[i]=_br.ReadInt32();}_csv.Award_1 = _br.ReadString();_csv.Award_2 = _br.ReadString();_csv.Award_3 = _br.ReadString();_csv.special_award = _br.ReadString();_csv.Fix();}
}
