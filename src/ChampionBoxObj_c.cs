/// <summary>
/// Fills a ChampionBoxObj from the reader in a fixed order: ID, refresh_monster_cnt, refresh_time,
/// stay_time, then an Int32 count followed by that many Int32 weights; Fix runs last.
/// </summary>
public class ChampionBoxObj_c{public static void Init(ChampionBoxObj _csv, System.IO.BinaryReader _br){_csv.ID = _br.ReadInt32();_csv.refresh_monster_cnt = _br.ReadInt32();_csv.refresh_time = _br.ReadInt32();_csv.stay_time = _br.ReadInt32();int refresh_monster_weightlenght = _br.ReadInt32();_csv.refresh_monster_weight=new int[refresh_monster_weightlenght];for (int i = 0; i < refresh_monster_weightlenght; i++){_csv.refresh_monster_weight[i]=_br.ReadInt32();}_csv.Fix();}
}
