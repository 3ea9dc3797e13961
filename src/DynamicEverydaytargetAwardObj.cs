//每日目标
public class DynamicEverydaytargetAwardObj : CsvBase {
    public int type;//类型
    public string type_desc;//描述
    /// <summary>
    /// total_count is declared as a string, not a number, so it is read with ReadString among the
    /// other strings.
    /// </summary>
    public string total_count;//完成度
    public int day;//天数
    public string award_list;//奖励列表
    public string introduce;//文本
    public string text_progress;//文本1
    public DynamicEverydaytargetAwardObj() { }
    public override void Build() {
    }
}

public class DynamicEverydaytargetAwardObj_c {
    public DynamicEverydaytargetAwardObj_c() { }
    public static void Init(DynamicEverydaytargetAwardObj _csv, System.IO.BinaryReader _br) {
        // The Int32 values come first, as day, ID, type. Then five strings follow alphabetically:
        // award_list, introduce, text_progress, total_count, type_desc.
        _csv.day = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.type = _br.ReadInt32();
        _csv.award_list = _br.ReadString();
        _csv.introduce = _br.ReadString();
        _csv.text_progress = _br.ReadString();
        _csv.total_count = _br.ReadString();
        _csv.type_desc = _br.ReadString();
        _csv.Fix();
    }
}
