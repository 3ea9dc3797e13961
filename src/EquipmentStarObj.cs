//装备星级表
public class EquipmentStarObj : CsvBase {
    public string equipment_name;//装备名称 （覆盖按钮）
    public string equipment_name_mylook;//装备名称 （覆盖文本编辑器）
    public string owner;//备注说明 橙典1,2,3
    public string equipment_icon;//下图
    public string equipment_base1;//底座1
    public string equipment_base2;//底座2
    public string wakeup_ui;//被激活的页签按钮
    public string wakeup_ui_mylook;//未被激活的页签按钮
    public int equipment_type;//装备类型
    public int[] attribute_type;//自身属性type
    public int star_level;//星级
    public int frame_colour;//阶级框颜色
    /// <summary>
    /// A single byte in the stream. ReadBoolean treats any nonzero byte as true.
    /// </summary>
    public bool lv_max;//是否升到满级 false：没有满级 true：满级
    public float growth_atk;//阶级叠加值（加在后段常量b上）
    public float growth_def;//阶级叠加值（加在后段常量b上）
    public float growth_hp;//阶级叠加值（加在后段常量b上）
    public int value;//解锁材料数量
    public string[] wakeup_property;//激活的神装属性
    public string[] consume_item;//消耗道具（当前阶级全部解锁之后的消耗）
    public int consume_gold;//消耗金币
    public EquipmentStarObj() { }
    public override void Build() {
    }
}

public class EquipmentStarObj_c {
    public EquipmentStarObj_c() { }
    public static void Init(EquipmentStarObj _csv, System.IO.BinaryReader _br) {
        // The bool comes first, followed by the Int32 values.
        _csv.lv_max = _br.ReadBoolean();
        // The six Int32 values are read alphabetically: consume_gold, equipment_type,
        // frame_colour, ID, star_level, value. ID is the fourth.
        _csv.consume_gold = _br.ReadInt32();
        _csv.equipment_type = _br.ReadInt32();
        _csv.frame_colour = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.star_level = _br.ReadInt32();
        _csv.value = _br.ReadInt32();
        // attribute_type is the only int array. It sits between the Int32 values and the floats.
        int _attribute_typeCount = _br.ReadInt32();
        _csv.attribute_type = new int[_attribute_typeCount];
        for (int i = 0; i < _attribute_typeCount; ++i) {
            _csv.attribute_type[i] = _br.ReadInt32();
        }
        // The three growth values are read as 4-byte floats in alphabetical order: atk, def, hp.
        _csv.growth_atk = _br.ReadSingle();
        _csv.growth_def = _br.ReadSingle();
        _csv.growth_hp = _br.ReadSingle();
        // Eight single strings follow alphabetically, from equipment_base1 to wakeup_ui_mylook.
        // Inserting or reordering a read here shifts every string after it.
        _csv.equipment_base1 = _br.ReadString();
        _csv.equipment_base2 = _br.ReadString();
        _csv.equipment_icon = _br.ReadString();
        _csv.equipment_name = _br.ReadString();
        _csv.equipment_name_mylook = _br.ReadString();
        _csv.owner = _br.ReadString();
        _csv.wakeup_ui = _br.ReadString();
        _csv.wakeup_ui_mylook = _br.ReadString();
        // The two string arrays come last: consume_item, then wakeup_property. Each has its own
        // Int32 count, and a count of 0 gives an empty array.
        int _consume_itemCount = _br.ReadInt32();
        _csv.consume_item = new string[_consume_itemCount];
        for (int i = 0; i < _consume_itemCount; ++i) {
            _csv.consume_item[i] = _br.ReadString();
        }
        int _wakeup_propertyCount = _br.ReadInt32();
        _csv.wakeup_property = new string[_wakeup_propertyCount];
        for (int i = 0; i < _wakeup_propertyCount; ++i) {
            _csv.wakeup_property[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
