//gm操作
public class GmToolObj : CsvBase {
    public int total_type;//类型
    public string total_type_desc;//类型
    public string sub_type_desc;//类型
    public string[] para;//参数
    public GmToolObj() { }
    public override void Build() {
    }
}

public class GmToolObj_c {
    public GmToolObj_c() { }
    public static void Init(GmToolObj _csv, System.IO.BinaryReader _br) {
        // The two Int32 values come first, ID then total_type.
        _csv.ID = _br.ReadInt32();
        _csv.total_type = _br.ReadInt32();
        // sub_type_desc is read before total_type_desc, following alphabetical order.
        _csv.sub_type_desc = _br.ReadString();
        _csv.total_type_desc = _br.ReadString();
        // para is an Int32 count followed by that many strings, and it is the last value in the
        // record.
        int _paraCount = _br.ReadInt32();
        _csv.para = new string[_paraCount];
        for (int i = 0; i < _paraCount; ++i) {
            _csv.para[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
