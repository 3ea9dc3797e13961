/// <summary>
/// Fills a SocietyBossCommonObj from one binary record and then calls Fix. It reads ID and
/// society_challenge_time, three counted Int32 arrays, society_pk_winner, then two counted string
/// arrays. Every array is an Int32 count followed by that many elements, so a society_open_date of
/// two entries takes 4 + 2 × 4 = 12 bytes.
/// </summary>
public class SocietyBossCommonObj_c
{

	public static void Init( SocietyBossCommonObj _csv , System.IO.BinaryReader _br )
	{
		_csv.ID =  _br.ReadInt32(); 
		_csv.society_challenge_time =  _br.ReadInt32(); 
		// int[]
		int _society_open_date_lenth = _br.ReadInt32(); 
		_csv.society_open_date = new int[_society_open_date_lenth];
		for ( int _society_open_date_i = 0; _society_open_date_i < _society_open_date_lenth; _society_open_date_i++ )
		{
			_csv.society_open_date[_society_open_date_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _society_revert_lenth = _br.ReadInt32(); 
		// society_revert and society_revert_buff are read as separate arrays with their own
		// counts, so nothing here keeps them the same length.
		_csv.society_revert = new int[_society_revert_lenth];
		for ( int _society_revert_i = 0; _society_revert_i < _society_revert_lenth; _society_revert_i++ )
		{
			_csv.society_revert[_society_revert_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _society_revert_buff_lenth = _br.ReadInt32(); 
		_csv.society_revert_buff = new int[_society_revert_buff_lenth];
		for ( int _society_revert_buff_i = 0; _society_revert_buff_i < _society_revert_buff_lenth; _society_revert_buff_i++ )
		{
			_csv.society_revert_buff[_society_revert_buff_i] =  _br.ReadInt32(); 
		}
		// This single string sits between the Int32 arrays and the string arrays, and it must stay
		// at this position for society_open_time to be read correctly.
		_csv.society_pk_winner =  _br.ReadString();
		// string[]
		int _society_open_time_lenth = _br.ReadInt32(); 
		_csv.society_open_time = new string[_society_open_time_lenth];
		for ( int _society_open_time_i = 0; _society_open_time_i < _society_open_time_lenth; _society_open_time_i++ )
		{
			_csv.society_open_time[_society_open_time_i] =  _br.ReadString();
		}
		// string[]
		int _society_special_reward_lenth = _br.ReadInt32(); 
		_csv.society_special_reward = new string[_society_special_reward_lenth];
		for ( int _society_special_reward_i = 0; _society_special_reward_i < _society_special_reward_lenth; _society_special_reward_i++ )
		{
			_csv.society_special_reward[_society_special_reward_i] =  _br.ReadString();
		}
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
