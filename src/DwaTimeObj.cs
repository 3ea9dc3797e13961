//dwa时间表
public class DwaTimeObj : CsvBase {
    public int main_state;//大状态
    public int sub_state;//小状态
    public int beg_time;//开始时间
    public int end_time;//结束时间
    public DwaTimeObj() { }
    public override void Build() {
    }
}

public class DwaTimeObj_c {
    public DwaTimeObj_c() { }
    public static void Init(DwaTimeObj _csv, System.IO.BinaryReader _br) {
        // The five Int32 values are read alphabetically (beg_time, end_time, ID, main_state,
        // sub_state), not in declaration order. ID is therefore the third value in the record.
        _csv.beg_time = _br.ReadInt32();
        _csv.end_time = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.main_state = _br.ReadInt32();
        _csv.sub_state = _br.ReadInt32();
        _csv.Fix();
    }
}
