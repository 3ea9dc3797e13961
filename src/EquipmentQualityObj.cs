//装备品级表
public class EquipmentQualityObj : CsvBase {
    public string owner;//类型（备注）
    public int equipment_type;//装备类型
    public string equipment_name;//装备品级名称
    public string quality_lv_translate;//装备品级格子（*主图 *1005 *1004强化页）
    public int quality_colour;//品质框颜色
    public string mylook;//md品级名称（带强化+X）
    public bool lv_max;//是否升到满级 false:没有满 true:满级了
    public float hp_total;//总生命（满级值）
    public float atk_total;//总攻击（满级值）
    public float def_total;//总防御（满级值）
    public string[] consume_item;//消耗道具
    public int consume_gold;//消耗金币
    public int consume_tower_coin;//消耗通天塔币（PVP）
    public int consume_ladder_coin;//消耗竞技场币
    public int upgrade_condition;//转职等级限制
    public int reborn_cost;//水晶消耗倍率
    public EquipmentQualityObj() { }
    public override void Build() {
    }
}

public class EquipmentQualityObj_c {
    public EquipmentQualityObj_c() { }
    public static void Init(EquipmentQualityObj _csv, System.IO.BinaryReader _br) {
        // lv_max is read first as one byte, where any nonzero byte gives true.
        _csv.lv_max = _br.ReadBoolean();
        // Eight Int32 values follow alphabetically, from consume_gold to upgrade_condition. ID is
        // the fifth of them.
        _csv.consume_gold = _br.ReadInt32();
        _csv.consume_ladder_coin = _br.ReadInt32();
        _csv.consume_tower_coin = _br.ReadInt32();
        _csv.equipment_type = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.quality_colour = _br.ReadInt32();
        _csv.reborn_cost = _br.ReadInt32();
        _csv.upgrade_condition = _br.ReadInt32();
        // The three totals are read as floats in the order atk_total, def_total, hp_total, unlike
        // their declaration order.
        _csv.atk_total = _br.ReadSingle();
        _csv.def_total = _br.ReadSingle();
        _csv.hp_total = _br.ReadSingle();
        // Four strings come alphabetically: equipment_name, mylook, owner, quality_lv_translate.
        _csv.equipment_name = _br.ReadString();
        _csv.mylook = _br.ReadString();
        _csv.owner = _br.ReadString();
        _csv.quality_lv_translate = _br.ReadString();
        // consume_item is the only array and the last value, an Int32 count followed by that many
        // strings.
        int _consume_itemCount = _br.ReadInt32();
        _csv.consume_item = new string[_consume_itemCount];
        for (int i = 0; i < _consume_itemCount; ++i) {
            _csv.consume_item[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
