/// <summary>
/// Fills a SocietyLevelObj from one binary record and then calls Fix. It reads fifteen Int32 values
/// in name order, with ID ninth at byte 32. Then come the counted unlock_function Int32 array and
/// the elite, president and vicepresident award string arrays. SocietyLevelObj.Build depends on
/// what is read here: it loops over unlock_function and splits every award string on '%'.
/// </summary>
public class SocietyLevelObj_c
{

	public static void Init( SocietyLevelObj _csv , System.IO.BinaryReader _br )
	{
		_csv.diamonds_redenvelopes_num =  _br.ReadInt32(); 
		_csv.diamonds_redenvelopes_quota =  _br.ReadInt32(); 
		_csv.elite_count =  _br.ReadInt32(); 
		_csv.exp_all =  _br.ReadInt32(); 
		_csv.exp_daily =  _br.ReadInt32(); 
		_csv.exp_now =  _br.ReadInt32(); 
		_csv.gold_redenvelopes_num =  _br.ReadInt32(); 
		_csv.gold_redenvelopes_quota =  _br.ReadInt32(); 
		_csv.ID =  _br.ReadInt32(); 
		_csv.lottery_free_num =  _br.ReadInt32(); 
		_csv.lottery_num =  _br.ReadInt32(); 
		_csv.people_num =  _br.ReadInt32(); 
		_csv.scientific_redenvelopes_num =  _br.ReadInt32(); 
		_csv.scientific_redenvelopes_quota =  _br.ReadInt32(); 
		_csv.vicepresident_count =  _br.ReadInt32(); 
		// int[]
		int _unlock_function_lenth = _br.ReadInt32(); 
		// A zero count gives an empty array, for which Build registers no functions; Init never
		// leaves these arrays null, which matters because Build reads their Length.
		_csv.unlock_function = new int[_unlock_function_lenth];
		for ( int _unlock_function_i = 0; _unlock_function_i < _unlock_function_lenth; _unlock_function_i++ )
		{
			_csv.unlock_function[_unlock_function_i] =  _br.ReadInt32(); 
		}
		// string[]
		int _elite_award_lenth = _br.ReadInt32(); 
		// elite_award is read before president_award because the arrays follow name order, not the
		// Leader, ViceChairman, Elite order that Build uses.
		_csv.elite_award = new string[_elite_award_lenth];
		for ( int _elite_award_i = 0; _elite_award_i < _elite_award_lenth; _elite_award_i++ )
		{
			_csv.elite_award[_elite_award_i] =  _br.ReadString();
		}
		// string[]
		int _president_award_lenth = _br.ReadInt32(); 
		_csv.president_award = new string[_president_award_lenth];
		for ( int _president_award_i = 0; _president_award_i < _president_award_lenth; _president_award_i++ )
		{
			_csv.president_award[_president_award_i] =  _br.ReadString();
		}
		// string[]
		int _vicepresident_award_lenth = _br.ReadInt32(); 
		_csv.vicepresident_award = new string[_vicepresident_award_lenth];
		for ( int _vicepresident_award_i = 0; _vicepresident_award_i < _vicepresident_award_lenth; _vicepresident_award_i++ )
		{
			_csv.vicepresident_award[_vicepresident_award_i] =  _br.ReadString();
		}
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
