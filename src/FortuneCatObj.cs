//悬赏财神配置
public class FortuneCatObj : CsvBase {
    public int need_diamond_count;//花费数量
    public int display_diamond_count;//显示水晶数
    public int need_vip_level;//需求vip等级
    public string[] award_list;//奖励列表
    public FortuneCatObj() { }
    public override void Build() {
    }
}

public class FortuneCatObj_c {
    public FortuneCatObj_c() { }
    public static void Init(FortuneCatObj _csv, System.IO.BinaryReader _br) {
        // Int32 values are read alphabetically: display_diamond_count, ID, need_diamond_count,
        // need_vip_level. The award_list string array follows them.
        _csv.display_diamond_count = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.need_diamond_count = _br.ReadInt32();
        _csv.need_vip_level = _br.ReadInt32();
        // A count of 0 leaves award_list as an empty array rather than null.
        int _award_listCount = _br.ReadInt32();
        _csv.award_list = new string[_award_listCount];
        for (int i = 0; i < _award_listCount; ++i) {
            _csv.award_list[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
