//dwa分轮奖励
public class DwaRewardRoundObj : CsvBase {
    public string winner_reward;//赢了
    public string loser_reward;//输了
    public DwaRewardRoundObj() { }
    public override void Build() {
    }
}

public class DwaRewardRoundObj_c {
    public DwaRewardRoundObj_c() { }
    public static void Init(DwaRewardRoundObj _csv, System.IO.BinaryReader _br) {
        _csv.ID = _br.ReadInt32();
        // loser_reward is read before winner_reward, the reverse of the declaration order.
        // Swapping these reads would give each outcome the other's reward.
        _csv.loser_reward = _br.ReadString();
        _csv.winner_reward = _br.ReadString();
        _csv.Fix();
    }
}
