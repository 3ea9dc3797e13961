//装备套装加成
public class EquipmentSuitValueObj : CsvBase {
    public string suit_lv;//套装等级
    public string suit_lv_mylook;//套装等级替换文本
    public int[] quality_lv;//需求品质
    public float[] three_suit;//套装3加成
    public float[] four_suit;//套装4加成
    public float[] five_suit;//套装5加成
    public int suit_colour;//框颜色
    public EquipmentSuitValueObj() { }
    public override void Build() {
    }
}

public class EquipmentSuitValueObj_c {
    public EquipmentSuitValueObj_c() { }
    public static void Init(EquipmentSuitValueObj _csv, System.IO.BinaryReader _br) {
        // ID and suit_colour are the two Int32 values read first.
        _csv.ID = _br.ReadInt32();
        _csv.suit_colour = _br.ReadInt32();
        // quality_lv is an Int32 count followed by that many Int32 values.
        int _quality_lvCount = _br.ReadInt32();
        _csv.quality_lv = new int[_quality_lvCount];
        for (int i = 0; i < _quality_lvCount; ++i) {
            _csv.quality_lv[i] = _br.ReadInt32();
        }
        // The float arrays are read alphabetically as five_suit, four_suit, three_suit, the
        // reverse of their declaration order. Each has its own count, so their lengths can differ.
        int _five_suitCount = _br.ReadInt32();
        _csv.five_suit = new float[_five_suitCount];
        for (int i = 0; i < _five_suitCount; ++i) {
            _csv.five_suit[i] = _br.ReadSingle();
        }
        int _four_suitCount = _br.ReadInt32();
        _csv.four_suit = new float[_four_suitCount];
        for (int i = 0; i < _four_suitCount; ++i) {
            _csv.four_suit[i] = _br.ReadSingle();
        }
        int _three_suitCount = _br.ReadInt32();
        _csv.three_suit = new float[_three_suitCount];
        for (int i = 0; i < _three_suitCount; ++i) {
            _csv.three_suit[i] = _br.ReadSingle();
        }
        // The two strings come last: suit_lv, then suit_lv_mylook.
        _csv.suit_lv = _br.ReadString();
        _csv.suit_lv_mylook = _br.ReadString();
        _csv.Fix();
    }
}
