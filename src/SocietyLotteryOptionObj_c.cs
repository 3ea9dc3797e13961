public class SocietyLotteryOptionObj_c
{

	/// <summary>
	/// Reads the ID, then the icon string.
	/// </summary>
	public static void Init( SocietyLotteryOptionObj _csv , System.IO.BinaryReader _br )
	{
		_csv.ID =  _br.ReadInt32(); 
		_csv.lottery_icon =  _br.ReadString();
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
