/// <summary>
/// Reads the five ints from condition_kill through probability_me in alphabetical order, then
/// dec_attack and dec_death, then calls Fix.
/// </summary>
public  class WorldbossNewspaperObj_c {
	public WorldbossNewspaperObj_c(){}

	public static void Init(WorldbossNewspaperObj _csv, System.IO.BinaryReader _br)
	{

        _csv.condition_kill = _br.ReadInt32();

        _csv.damage_type = _br.ReadInt32();

        _csv.ID = _br.ReadInt32();

        _csv.probability_boss = _br.ReadInt32();

        _csv.probability_me = _br.ReadInt32();

        _csv.dec_attack = _br.ReadString();

        _csv.dec_death = _br.ReadString();

		_csv.Fix();
	}
}
