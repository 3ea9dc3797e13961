/// <summary>
/// Reads ID, rank and type as ints, then rank_name, then a count-prefixed list of the reward
/// strings that Build parses, then calls Fix.
/// </summary>
public  class WorldbossDamageRankObj_c {
	public WorldbossDamageRankObj_c(){}

	public static void Init(WorldbossDamageRankObj _csv, System.IO.BinaryReader _br)
	{

        _csv.ID = _br.ReadInt32();

        _csv.rank = _br.ReadInt32();

        _csv.type = _br.ReadInt32();

        _csv.rank_name = _br.ReadString();
		int rank_reward_everydaylen = _br.ReadInt32();
		_csv.rank_reward_everyday = new string[rank_reward_everydaylen];
		for (int i = 0; i < rank_reward_everydaylen; i++)
			_csv.rank_reward_everyday[i] = _br.ReadString();

		_csv.Fix();
	}
}
