//dwa最终排名奖励
public class DwaRewardRankObj : CsvBase {
    /// <summary>
    /// Upper rank bound for this reward row, read as a single Int32.
    /// </summary>
    public int rank_dwa;//排名上限
    public string[] rank_reward_everyday;//道具列表(每日发奖)
    public DwaRewardRankObj() { }
    public override void Build() {
    }
}

public class DwaRewardRankObj_c {
    public DwaRewardRankObj_c() { }
    /// <summary>
    /// Reads ID, then rank_dwa, then the reward list. The stream must hold these values in exactly
    /// this order and with these types.
    /// </summary>
    public static void Init(DwaRewardRankObj _csv, System.IO.BinaryReader _br) {
        _csv.ID = _br.ReadInt32();
        _csv.rank_dwa = _br.ReadInt32();
        // The Int32 count sets the array length: a count of 0 gives an empty array.
        int _rank_reward_everydayCount = _br.ReadInt32();
        _csv.rank_reward_everyday = new string[_rank_reward_everydayCount];
        for (int i = 0; i < _rank_reward_everydayCount; ++i) {
            _csv.rank_reward_everyday[i] = _br.ReadString();
        }
        // Fix runs only after every field is set, so it sees the complete row.
        _csv.Fix();
    }
}
