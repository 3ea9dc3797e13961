/// <summary>
/// Reads count, ID and type as ints, then award_list, desc, desc_introduce and desc_time as
/// strings, then calls Fix.
/// </summary>
public  class XjObj_c {
	public XjObj_c(){}

	public static void Init(XjObj _csv, System.IO.BinaryReader _br)
	{

        _csv.count = _br.ReadInt32();

        _csv.ID = _br.ReadInt32();

        _csv.type = _br.ReadInt32();

        _csv.award_list = _br.ReadString();

        _csv.desc = _br.ReadString();

        _csv.desc_introduce = _br.ReadString();

        _csv.desc_time = _br.ReadString();

		_csv.Fix();
	}
}
