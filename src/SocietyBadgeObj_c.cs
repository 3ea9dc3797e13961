/// <summary>
/// Reads a badge record as ID, unlock_condition and unlock_type, then five strings in name order,
/// and calls Fix; CheckBadgeIsUnlock uses the two Int32 values read here.
/// </summary>
public class SocietyBadgeObj_c
{

	public static void Init( SocietyBadgeObj _csv , System.IO.BinaryReader _br )
	{
		_csv.ID =  _br.ReadInt32(); 
		_csv.unlock_condition =  _br.ReadInt32(); 
		_csv.unlock_type =  _br.ReadInt32(); 
		_csv.badge_desc =  _br.ReadString();
		_csv.badge_desc_mylook =  _br.ReadString();
		_csv.badge_icon =  _br.ReadString();
		_csv.badge_name =  _br.ReadString();
		_csv.badge_name_mylook =  _br.ReadString();
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
