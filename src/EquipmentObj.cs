//装备信息表
public class EquipmentObj : CsvBase {
    public string equipment_mylook;//装备名称
    public int equipment_type;//装备类型
    public int equipment_lv;//等级
    public string first_name;//橙品质的名称
    public int first_quality;//初始品质
    public string first_icon;//初始图标
    public int[] attribute_type;//自身属性type
    public int[] quality_up_level;//每阶强化等级上限
    public string[] piecewise_function_level;//强化页激活/高亮条件
    public int money_type;//消耗item类型
    public int money_level;//消耗item属性属性
    public int[] attribute_quote;//对应attribute系数
    public EquipmentObj() { }
    public override void Build() {
    }
}

public class EquipmentObj_c {
    public EquipmentObj_c() { }
    public static void Init(EquipmentObj _csv, System.IO.BinaryReader _br) {
        // Six Int32 values are read alphabetically: equipment_lv, equipment_type, first_quality,
        // ID, money_level, money_type. ID is the fourth value in the record, not the first.
        _csv.equipment_lv = _br.ReadInt32();
        _csv.equipment_type = _br.ReadInt32();
        _csv.first_quality = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.money_level = _br.ReadInt32();
        _csv.money_type = _br.ReadInt32();
        // Three int arrays follow: attribute_quote, attribute_type, quality_up_level. Each is an
        // Int32 count and then that many Int32 values, so a wrong count shifts every later read.
        int _attribute_quoteCount = _br.ReadInt32();
        _csv.attribute_quote = new int[_attribute_quoteCount];
        for (int i = 0; i < _attribute_quoteCount; ++i) {
            _csv.attribute_quote[i] = _br.ReadInt32();
        }
        int _attribute_typeCount = _br.ReadInt32();
        _csv.attribute_type = new int[_attribute_typeCount];
        for (int i = 0; i < _attribute_typeCount; ++i) {
            _csv.attribute_type[i] = _br.ReadInt32();
        }
        int _quality_up_levelCount = _br.ReadInt32();
        _csv.quality_up_level = new int[_quality_up_levelCount];
        for (int i = 0; i < _quality_up_levelCount; ++i) {
            _csv.quality_up_level[i] = _br.ReadInt32();
        }
        // The three single strings come alphabetically: equipment_mylook, first_icon, first_name.
        // They appear after all the int arrays and before the one string array.
        _csv.equipment_mylook = _br.ReadString();
        _csv.first_icon = _br.ReadString();
        _csv.first_name = _br.ReadString();
        // piecewise_function_level is the only string array and the last value in the record.
        int _piecewise_function_levelCount = _br.ReadInt32();
        _csv.piecewise_function_level = new string[_piecewise_function_levelCount];
        for (int i = 0; i < _piecewise_function_levelCount; ++i) {
            _csv.piecewise_function_level[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
