/// <summary>
/// Declares champion-box settings as public fields of a CsvBase subclass whose Build override does
/// nothing; the three award arrays, model and scene stay null and the numbers zero until something
/// assigns them.
/// </summary>
public class ChampionBoxCommonObj : CsvBase { public ChampionBoxCommonObj(){} 	public override void Build(){}  
	public float max_attack_space ;
	public float map_space ;
	public float speed ;
	public int born_point ;
	public int refresh_point_per ;
	public int kill_monster_energy ;
	public int gold_monster_score ;
	public int diamond_monster_score ;
	public int friend_monster_score ;
	public int[] gold_monster_award ;
	public int[] diamond_monster_award ;
	public int[] friend_monster_award ;
	public int sub_energy_per ;
	public int max_energy_val ;
	public int game_time ;
	public int max_cnt ;
	public string[] model ;
	public string scene ;
}
