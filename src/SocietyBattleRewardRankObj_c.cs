/// <summary>
/// Reads a reward rank record as one bool byte for is_show, then ID, rank_society_battle, rank_name
/// and a counted string array of season rewards, then calls Fix.
/// </summary>
public class SocietyBattleRewardRankObj_c
{

	public static void Init( SocietyBattleRewardRankObj _csv , System.IO.BinaryReader _br )
	{
		_csv.is_show =  _br .ReadBoolean(); 
		_csv.ID =  _br.ReadInt32(); 
		_csv.rank_society_battle =  _br.ReadInt32(); 
		_csv.rank_name =  _br.ReadString();
		// string[]
		int _rank_reward_season_lenth = _br.ReadInt32(); 
		_csv.rank_reward_season = new string[_rank_reward_season_lenth];
		for ( int _rank_reward_season_i = 0; _rank_reward_season_i < _rank_reward_season_lenth; _rank_reward_season_i++ )
		{
			_csv.rank_reward_season[_rank_reward_season_i] =  _br.ReadString();
		}
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
