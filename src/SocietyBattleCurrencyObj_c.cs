/// <summary>
/// Fills a SocietyBattleCurrencyObj from one binary record and then calls Fix. It reads ten Int32
/// values, twenty floats, two strings and six string arrays, each group in name order. The record
/// does not start with ID: command_integral_m, command_integral_n and custome_id come first, so ID
/// begins at byte 12.
/// </summary>
public class SocietyBattleCurrencyObj_c
{

	public static void Init( SocietyBattleCurrencyObj _csv , System.IO.BinaryReader _br )
	{
		_csv.command_integral_m =  _br.ReadInt32(); 
		_csv.command_integral_n =  _br.ReadInt32(); 
		_csv.custome_id =  _br.ReadInt32(); 
		_csv.ID =  _br.ReadInt32(); 
		_csv.participation_award =  _br.ReadInt32(); 
		_csv.reggie_integral_m =  _br.ReadInt32(); 
		_csv.reggie_integral_n =  _br.ReadInt32(); 
		_csv.vanguard_integral_m =  _br.ReadInt32(); 
		_csv.vanguard_integral_n =  _br.ReadInt32(); 
		_csv.vip_lv =  _br.ReadInt32(); 
		// The floats start after the ten Int32 values, at byte 40, and take 20 × 4 = 80 bytes, so
		// the first string begins at byte 120.
		_csv.command_byewin_x =  _br.ReadSingle(); 
		_csv.command_byewinfeats_x =  _br.ReadSingle(); 
		_csv.command_lose_x =  _br.ReadSingle(); 
		_csv.command_losefeats_x =  _br.ReadSingle(); 
		_csv.command_win_x =  _br.ReadSingle(); 
		_csv.command_winfeats_x =  _br.ReadSingle(); 
		_csv.reggie_byewin_x =  _br.ReadSingle(); 
		_csv.reggie_byewinfeats_x =  _br.ReadSingle(); 
		_csv.reggie_lose_x =  _br.ReadSingle(); 
		_csv.reggie_losefeats_x =  _br.ReadSingle(); 
		_csv.reggie_win_x =  _br.ReadSingle(); 
		_csv.reggie_winfeats_x =  _br.ReadSingle(); 
		_csv.vanguard_currency_m =  _br.ReadSingle(); 
		_csv.vanguard_currency_x =  _br.ReadSingle(); 
		_csv.vanguard_currency_y =  _br.ReadSingle(); 
		_csv.vanguard_currency_z =  _br.ReadSingle(); 
		_csv.vanguard_feats_m =  _br.ReadSingle(); 
		_csv.vanguard_feats_x =  _br.ReadSingle(); 
		_csv.vanguard_feats_y =  _br.ReadSingle(); 
		_csv.vanguard_feats_z =  _br.ReadSingle(); 
		// automatic_array_time and match_time are single strings; the six time lists after them
		// are string arrays, each an Int32 count followed by that many strings.
		_csv.automatic_array_time =  _br.ReadString();
		_csv.match_time =  _br.ReadString();
		// string[]
		int _adjustment_time_lenth = _br.ReadInt32(); 
		_csv.adjustment_time = new string[_adjustment_time_lenth];
		for ( int _adjustment_time_i = 0; _adjustment_time_i < _adjustment_time_lenth; _adjustment_time_i++ )
		{
			_csv.adjustment_time[_adjustment_time_i] =  _br.ReadString();
		}
		// string[]
		int _command_time_lenth = _br.ReadInt32(); 
		_csv.command_time = new string[_command_time_lenth];
		for ( int _command_time_i = 0; _command_time_i < _command_time_lenth; _command_time_i++ )
		{
			_csv.command_time[_command_time_i] =  _br.ReadString();
		}
		// string[]
		int _pioneer_time_lenth = _br.ReadInt32(); 
		_csv.pioneer_time = new string[_pioneer_time_lenth];
		for ( int _pioneer_time_i = 0; _pioneer_time_i < _pioneer_time_lenth; _pioneer_time_i++ )
		{
			_csv.pioneer_time[_pioneer_time_i] =  _br.ReadString();
		}
		// string[]
		int _reggie_time_lenth = _br.ReadInt32(); 
		_csv.reggie_time = new string[_reggie_time_lenth];
		for ( int _reggie_time_i = 0; _reggie_time_i < _reggie_time_lenth; _reggie_time_i++ )
		{
			_csv.reggie_time[_reggie_time_i] =  _br.ReadString();
		}
		// string[]
		int _registration_time_lenth = _br.ReadInt32(); 
		// registration_time is read fifth of the arrays, after reggie_time, because the arrays
		// follow name order rather than the order the fields are declared.
		_csv.registration_time = new string[_registration_time_lenth];
		for ( int _registration_time_i = 0; _registration_time_i < _registration_time_lenth; _registration_time_i++ )
		{
			_csv.registration_time[_registration_time_i] =  _br.ReadString();
		}
		// string[]
		int _vacuum_time_lenth = _br.ReadInt32(); 
		_csv.vacuum_time = new string[_vacuum_time_lenth];
		for ( int _vacuum_time_i = 0; _vacuum_time_i < _vacuum_time_lenth; _vacuum_time_i++ )
		{
			_csv.vacuum_time[_vacuum_time_i] =  _br.ReadString();
		}
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
