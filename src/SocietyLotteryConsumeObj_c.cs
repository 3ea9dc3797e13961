/// <summary>
/// Reads the num_max flag byte, ID, then a counted consume string array, and calls Fix; a true
/// num_max later makes Build set the static MaxCount to this ID.
/// </summary>
public class SocietyLotteryConsumeObj_c
{

	public static void Init( SocietyLotteryConsumeObj _csv , System.IO.BinaryReader _br )
	{
		_csv.num_max =  _br .ReadBoolean(); 
		_csv.ID =  _br.ReadInt32(); 
		// string[]
		int _consume_lenth = _br.ReadInt32(); 
		_csv.consume = new string[_consume_lenth];
		for ( int _consume_i = 0; _consume_i < _consume_lenth; _consume_i++ )
		{
			_csv.consume[_consume_i] =  _br.ReadString();
		}
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
