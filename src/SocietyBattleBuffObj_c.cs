public class SocietyBattleBuffObj_c
{

	/// <summary>
	/// buff is read before matches because of name ordering; swapping them would mix up the two
	/// values.
	/// </summary>
	public static void Init( SocietyBattleBuffObj _csv , System.IO.BinaryReader _br )
	{
		_csv.ID =  _br.ReadInt32(); 
		_csv.society_battle_buff =  _br.ReadInt32(); 
		_csv.society_battle_matches =  _br.ReadInt32(); 
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
