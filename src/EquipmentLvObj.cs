//装备等级对应属性
public class EquipmentLvObj : CsvBase {
    public float[] attribute_num;//自身属性系数
    public float[] attribute_k;//基础属性系数
    public float attribute_b;//自身属性常量
    public EquipmentLvObj() { }
    public override void Build() {
    }
}

public class EquipmentLvObj_c {
    public EquipmentLvObj_c() { }
    public static void Init(EquipmentLvObj _csv, System.IO.BinaryReader _br) {
        _csv.ID = _br.ReadInt32();
        // The scalar attribute_b comes before both arrays.
        _csv.attribute_b = _br.ReadSingle();
        // attribute_k is read before attribute_num, although it is declared after it. Each array
        // has its own Int32 count, and the code does not require the two lengths to match.
        int _attribute_kCount = _br.ReadInt32();
        _csv.attribute_k = new float[_attribute_kCount];
        for (int i = 0; i < _attribute_kCount; ++i) {
            _csv.attribute_k[i] = _br.ReadSingle();
        }
        int _attribute_numCount = _br.ReadInt32();
        _csv.attribute_num = new float[_attribute_numCount];
        for (int i = 0; i < _attribute_numCount; ++i) {
            _csv.attribute_num[i] = _br.ReadSingle();
        }
        _csv.Fix();
    }
}
