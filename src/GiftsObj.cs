//礼包召唤
public class GiftsObj : CsvBase {
    public string items;//道具
    public string name_zijikan;//台词
    public GiftsObj() { }
    public override void Build() {
    }
}

public class GiftsObj_c {
    public GiftsObj_c() { }
    public static void Init(GiftsObj _csv, System.IO.BinaryReader _br) {
        // ID is read first, then the two strings alphabetically: items before name_zijikan.
        _csv.ID = _br.ReadInt32();
        _csv.items = _br.ReadString();
        _csv.name_zijikan = _br.ReadString();
        _csv.Fix();
    }
}
