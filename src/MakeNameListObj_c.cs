/// <summary>
/// Reads the type codes and ID, then the first, last and middle name strings, then calls Fix.
/// </summary>
public class MakeNameListObj_c
{
	public static void Init(MakeNameListObj _csv, System.IO.BinaryReader _br)
	{
		_csv.first_type = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.last_type = _br.ReadInt32();
		_csv.first_name = _br.ReadString();
		_csv.last_name = _br.ReadString();
		_csv.middle_name = _br.ReadString();
		_csv.Fix();
	}
}
