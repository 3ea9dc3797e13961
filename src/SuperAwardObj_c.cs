/// <summary>
/// Fills a SuperAwardObj from a binary stream: three Int32 fields, a count-prefixed award string
/// array, then Fix.
/// </summary>
public class SuperAwardObj_c
{
	public static void Init( SuperAwardObj _csv,System.IO.BinaryReader _br )
	{
		_csv.ID = _br.ReadInt32();
		_csv.is_end = _br.ReadInt32();
		_csv.need_pay = _br.ReadInt32();
		int _lena = _br.ReadInt32();
		_csv.award = new string[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.award[i] = _br.ReadString();

		}
		_csv.Fix();

	}
}
