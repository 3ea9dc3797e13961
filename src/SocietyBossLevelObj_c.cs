/// <summary>
/// Reads a boss level record as ID, society_boss_id and society_level, four strings in name order,
/// then the counted reward and drop string arrays, and calls Fix.
/// </summary>
public class SocietyBossLevelObj_c
{

	public static void Init( SocietyBossLevelObj _csv , System.IO.BinaryReader _br )
	{
		_csv.ID =  _br.ReadInt32(); 
		_csv.society_boss_id =  _br.ReadInt32(); 
		_csv.society_level =  _br.ReadInt32(); 
		// society_boss_image is read before society_boss_image_big, and the introduction before
		// the name, following name order rather than declaration order.
		_csv.society_boss_image =  _br.ReadString();
		_csv.society_boss_image_big =  _br.ReadString();
		_csv.society_boss_introduction =  _br.ReadString();
		_csv.society_boss_name =  _br.ReadString();
		// string[]
		int _society_boss_reward_lenth = _br.ReadInt32(); 
		_csv.society_boss_reward = new string[_society_boss_reward_lenth];
		for ( int _society_boss_reward_i = 0; _society_boss_reward_i < _society_boss_reward_lenth; _society_boss_reward_i++ )
		{
			_csv.society_boss_reward[_society_boss_reward_i] =  _br.ReadString();
		}
		// string[]
		int _society_drop_id_lenth = _br.ReadInt32(); 
		_csv.society_drop_id = new string[_society_drop_id_lenth];
		for ( int _society_drop_id_i = 0; _society_drop_id_i < _society_drop_id_lenth; _society_drop_id_i++ )
		{
			_csv.society_drop_id[_society_drop_id_i] =  _br.ReadString();
		}
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
