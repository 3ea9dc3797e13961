/*
 * Holds one rank-reward record; Init reads is_show as a one-byte Boolean, ID and rank_tower as
 * Int32s, rank_name as a string, then a count-prefixed string array, and calls Fix.
 */
using jalvonia.game.common.manager;

public class TowerRewardRankObj : CsvBase
{
	public int rank_tower;
	public string[] rank_reward_everyday;
	public string rank_name;
	public bool is_show;
	public override void Build()
	{
	
	}

}
public class TowerRewardRankObj_c
{
	public static void Init( TowerRewardRankObj _csv,System.IO.BinaryReader _br )
	{
		_csv.is_show = _br.ReadBoolean();
		_csv.ID = _br.ReadInt32();
		_csv.rank_tower = _br.ReadInt32();
		_csv.rank_name = _br.ReadString();
		int _lena = _br.ReadInt32();
		_csv.rank_reward_everyday = new string[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.rank_reward_everyday[i] = _br.ReadString();

		}
		_csv.Fix();

	}
}
