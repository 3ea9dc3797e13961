/// <summary>
/// Reads the ID, then hp_line, active and injureAnim, each as an Int32 count followed by that many
/// elements, then calls Fix. The three counts are independent.
/// </summary>
public class ModelActiveObj_c
{
	public static void Init(ModelActiveObj _csv, System.IO.BinaryReader _br)
	{
		_csv.ID = _br.ReadInt32();
		int _count1 = _br.ReadInt32();
		_csv.hp_line = new int[_count1];
		for (int _i1 = 0; _i1 < _count1; _i1++)
		{
			_csv.hp_line[_i1] = _br.ReadInt32();
		}
		int _count2 = _br.ReadInt32();
		_csv.active = new string[_count2];
		for (int _i2 = 0; _i2 < _count2; _i2++)
		{
			_csv.active[_i2] = _br.ReadString();
		}
		int _count3 = _br.ReadInt32();
		_csv.injureAnim = new string[_count3];
		for (int _i3 = 0; _i3 < _count3; _i3++)
		{
			_csv.injureAnim[_i3] = _br.ReadString();
		}
		_csv.Fix();
	}
}
