/// <summary>
/// Reads ID, then an Int32 count and that many strings into society_hurt_list, and calls Fix; a
/// count of 0 leaves an empty array.
/// </summary>
public class SocietyBossRewardListObj_c
{

	public static void Init( SocietyBossRewardListObj _csv , System.IO.BinaryReader _br )
	{
		_csv.ID =  _br.ReadInt32(); 
		// string[]
		int _society_hurt_list_lenth = _br.ReadInt32(); 
		_csv.society_hurt_list = new string[_society_hurt_list_lenth];
		for ( int _society_hurt_list_i = 0; _society_hurt_list_i < _society_hurt_list_lenth; _society_hurt_list_i++ )
		{
			_csv.society_hurt_list[_society_hurt_list_i] =  _br.ReadString();
		}
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
