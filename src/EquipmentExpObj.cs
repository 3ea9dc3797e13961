//装备熔炼
public class EquipmentExpObj : CsvBase {
	public int equipment_badge_exp;//装备徽章经验
	public int equipment_handbook_gold;//装备图鉴金币
	public int reborn_cost;//水晶消耗倍率
	public EquipmentExpObj() { }
	public override void Build() {
	}
}

public class EquipmentExpObj_c {
	public EquipmentExpObj_c() { }
	public static void Init(EquipmentExpObj _csv, System.IO.BinaryReader _br) {
		// The four Int32 values are read alphabetically, so ID is third, after equipment_badge_exp
		// and equipment_handbook_gold.
		_csv.equipment_badge_exp = _br.ReadInt32();
		_csv.equipment_handbook_gold = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.reborn_cost = _br.ReadInt32();
		_csv.Fix();
	}
}
