public class SocietyLogMessageObj_c
{

	/// <summary>
	/// Reads the ID, then the two strings in order.
	/// </summary>
	public static void Init( SocietyLogMessageObj _csv , System.IO.BinaryReader _br )
	{
		_csv.ID =  _br.ReadInt32(); 
		_csv.log_text =  _br.ReadString();
		_csv.log_text_mylook =  _br.ReadString();
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
