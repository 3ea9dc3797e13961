/// <summary>
/// Reads contribute_need and ID, the two name strings, then an Int32 count and that many box_award
/// strings, and calls Fix; the record starts with contribute_need, not ID.
/// </summary>
public class SocietyDailyContributeObj_c
{

	public static void Init( SocietyDailyContributeObj _csv , System.IO.BinaryReader _br )
	{
		_csv.contribute_need =  _br.ReadInt32(); 
		_csv.ID =  _br.ReadInt32(); 
		_csv.contribute_name =  _br.ReadString();
		_csv.contribute_name_mylook =  _br.ReadString();
		// string[]
		int _box_award_lenth = _br.ReadInt32(); 
		_csv.box_award = new string[_box_award_lenth];
		for ( int _box_award_i = 0; _box_award_i < _box_award_lenth; _box_award_i++ )
		{
			_csv.box_award[_box_award_i] =  _br.ReadString();
		}
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
