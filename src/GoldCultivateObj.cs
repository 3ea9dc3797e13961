//玩家修为数据
public class GoldCultivateObj : CsvBase {
    public int equipment_base_1;//装备1归属修为：百分比加成
    public int equipment_base_2;//装备2归属修为：百分比加成
    public int equipment_base_3;//装备3归属修为：百分比加成
    public int reborn_cost;//水晶消耗倍率
    public GoldCultivateObj() { }
    public override void Build() {
    }
}

public class GoldCultivateObj_c {
    public GoldCultivateObj_c() { }
    public static void Init(GoldCultivateObj _csv, System.IO.BinaryReader _br) {
        // The five Int32 values are read alphabetically: equipment_base_1, equipment_base_2,
        // equipment_base_3, ID, reborn_cost. ID is the fourth.
        _csv.equipment_base_1 = _br.ReadInt32();
        _csv.equipment_base_2 = _br.ReadInt32();
        _csv.equipment_base_3 = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.reborn_cost = _br.ReadInt32();
        _csv.Fix();
    }
}
