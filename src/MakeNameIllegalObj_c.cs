/// <summary>
/// Reads the ID, then the banned substring, then calls Fix.
/// </summary>
public class MakeNameIllegalObj_c
{
	public static void Init(MakeNameIllegalObj _csv, System.IO.BinaryReader _br)
	{
		_csv.ID = _br.ReadInt32();
		_csv.illegal_name = _br.ReadString();
		_csv.Fix();
	}
}
