/// <summary>
/// Reads condition_multiple and ID, then an Int32 count and that many reward strings for Build to
/// parse, then calls Fix.
/// </summary>
public  class WorldbossPersonalDamageAwardObj_c {
	public WorldbossPersonalDamageAwardObj_c(){}

	public static void Init(WorldbossPersonalDamageAwardObj _csv, System.IO.BinaryReader _br)
	{

        _csv.condition_multiple = _br.ReadInt32();

        _csv.ID = _br.ReadInt32();
		int rank_reward_everydaylen = _br.ReadInt32();
		_csv.rank_reward_everyday = new string[rank_reward_everydaylen];
		for (int i = 0; i < rank_reward_everydaylen; i++)
			_csv.rank_reward_everyday[i] = _br.ReadString();

		_csv.Fix();
	}
}
