/// <summary>
/// Reads one WorldbossObj in a fixed sequence: eight ints, four count-prefixed int arrays, the
/// float message_time, then two count-prefixed string arrays, and finally Fix. The order must match
/// the stream byte for byte. It groups fields by type and sorts them by name, so it does not follow
/// the declaration order.
/// </summary>
public  class WorldbossObj_c {
	public WorldbossObj_c(){}

	public static void Init(WorldbossObj _csv, System.IO.BinaryReader _br)
	{

        _csv.afk_vip = _br.ReadInt32();

        _csv.bgm_id = _br.ReadInt32();

        _csv.custome_level = _br.ReadInt32();

        _csv.fight_cd = _br.ReadInt32();

        _csv.fight_limit_time = _br.ReadInt32();

        _csv.flush_cd = _br.ReadInt32();

        _csv.ID = _br.ReadInt32();

        _csv.rage_hp_percent = _br.ReadInt32();
		// An array with a zero count is allocated empty and its loop reads nothing, which leaves
		// the stream positioned at the next count.
		int fight_timelen = _br.ReadInt32();
		_csv.fight_time = new int[fight_timelen];
		for (int i = 0; i < fight_timelen; i++)
			_csv.fight_time[i] = _br.ReadInt32();
		int rank_award_reset_timelen = _br.ReadInt32();
		_csv.rank_award_reset_time = new int[rank_award_reset_timelen];
		for (int i = 0; i < rank_award_reset_timelen; i++)
			_csv.rank_award_reset_time[i] = _br.ReadInt32();
		int reset_timelen = _br.ReadInt32();
		_csv.reset_time = new int[reset_timelen];
		for (int i = 0; i < reset_timelen; i++)
			_csv.reset_time[i] = _br.ReadInt32();
		int send_rank_award_timelen = _br.ReadInt32();
		_csv.send_rank_award_time = new int[send_rank_award_timelen];
		for (int i = 0; i < send_rank_award_timelen; i++)
			_csv.send_rank_award_time[i] = _br.ReadInt32();

        _csv.message_time = _br.ReadSingle();
		int drop_group_listlen = _br.ReadInt32();
		_csv.drop_group_list = new string[drop_group_listlen];
		for (int i = 0; i < drop_group_listlen; i++)
			_csv.drop_group_list[i] = _br.ReadString();
		int kill_rewardlen = _br.ReadInt32();
		_csv.kill_reward = new string[kill_rewardlen];
		for (int i = 0; i < kill_rewardlen; i++)
			_csv.kill_reward[i] = _br.ReadString();

		_csv.Fix();
	}
}
