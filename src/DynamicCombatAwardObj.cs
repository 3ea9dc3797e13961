//战斗力达标
public class DynamicCombatAwardObj : CsvBase {
    public int combat_value;//战斗力
    public string award_list;//奖励列表
    public string text_1;//文本1
    public DynamicCombatAwardObj() { }
    public override void Build() {
    }
}

public class DynamicCombatAwardObj_c {
    public DynamicCombatAwardObj_c() { }
    public static void Init(DynamicCombatAwardObj _csv, System.IO.BinaryReader _br) {
        // combat_value comes before ID in the stream. The two strings follow alphabetically,
        // award_list before text_1, each as a length-prefixed string.
        _csv.combat_value = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.award_list = _br.ReadString();
        _csv.text_1 = _br.ReadString();
        _csv.Fix();
    }
}
