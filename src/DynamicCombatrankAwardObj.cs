//战力排行
public class DynamicCombatrankAwardObj : CsvBase {
    public int combat_value;//战斗力
    public string award_list;//奖励列表
    public string text_1;//文本1
    public string text_2;//文本2
    public string text_3;//文本3
    public string text_4;//文本4
    public string text_5;//文本5
    public string text_6;//文本6
    public string text_7;//文本7
    public DynamicCombatrankAwardObj() { }
    public override void Build() {
    }
}

public class DynamicCombatrankAwardObj_c {
    public DynamicCombatrankAwardObj_c() { }
    public static void Init(DynamicCombatrankAwardObj _csv, System.IO.BinaryReader _br) {
        // The stream holds two Int32 values, combat_value then ID, followed by eight strings.
        _csv.combat_value = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        // The strings come in alphabetical order: award_list, then text_1 through text_7. If the
        // stream ends early, ReadString throws EndOfStreamException and Fix is never reached.
        _csv.award_list = _br.ReadString();
        _csv.text_1 = _br.ReadString();
        _csv.text_2 = _br.ReadString();
        _csv.text_3 = _br.ReadString();
        _csv.text_4 = _br.ReadString();
        _csv.text_5 = _br.ReadString();
        _csv.text_6 = _br.ReadString();
        _csv.text_7 = _br.ReadString();
        _csv.Fix();
    }
}
