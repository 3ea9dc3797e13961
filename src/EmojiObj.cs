//新增emoji表情对应图片
public class EmojiObj : CsvBase {
    public float unit_size;//图片大小 长 * 高
    public float width;//长
    public float hight;//高
    public string myLook;
    public string name;
    public EmojiObj() { }
    public override void Build() {
    }
}

public class EmojiObj_c {
    public EmojiObj_c() { }
    public static void Init(EmojiObj _csv, System.IO.BinaryReader _br) {
        _csv.ID = _br.ReadInt32();
        // The three floats are read alphabetically: hight, unit_size, width. unit_size is taken
        // from the stream, not computed as width times hight.
        _csv.hight = _br.ReadSingle();
        _csv.unit_size = _br.ReadSingle();
        _csv.width = _br.ReadSingle();
        _csv.myLook = _br.ReadString();
        _csv.name = _br.ReadString();
        _csv.Fix();
    }
}
