//在线有礼
public class DynamicOnlineAwardObj : CsvBase {
    public int last_time;//条件
    public int target_time;//当前在线时间
    public string award_list;//奖励
    public string text_task;//任务文本
    public string text_time;//时间文本
    public string text_introduce;//介绍文本
    public DynamicOnlineAwardObj() { }
    public override void Build() {
    }
}

public class DynamicOnlineAwardObj_c {
    public DynamicOnlineAwardObj_c() { }
    public static void Init(DynamicOnlineAwardObj _csv, System.IO.BinaryReader _br) {
        // Int32 values ID, last_time, target_time come first. The three text fields then follow
        // alphabetically (text_introduce, text_task, text_time), not in declaration order.
        _csv.ID = _br.ReadInt32();
        _csv.last_time = _br.ReadInt32();
        _csv.target_time = _br.ReadInt32();
        _csv.award_list = _br.ReadString();
        _csv.text_introduce = _br.ReadString();
        _csv.text_task = _br.ReadString();
        _csv.text_time = _br.ReadString();
        _csv.Fix();
    }
}
