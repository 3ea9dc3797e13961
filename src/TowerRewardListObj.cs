/*
 * Holds one reward-list record; Init reads ID and tower_list as Int32s, list_colour as a string,
 * then a count-prefixed string array of rewards, and calls Fix.
 */
using jalvonia.game.common.manager;

public class TowerRewardListObj : CsvBase
{
	public int tower_list;
	public string list_colour;
	public string[] tower_list_reward;
	public override void Build()
	{
	
	}

}
public class TowerRewardListObj_c
{
	public static void Init( TowerRewardListObj _csv,System.IO.BinaryReader _br )
	{
		_csv.ID = _br.ReadInt32();
		_csv.tower_list = _br.ReadInt32();
		_csv.list_colour = _br.ReadString();
		int _lena = _br.ReadInt32();
		_csv.tower_list_reward = new string[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.tower_list_reward[i] = _br.ReadString();

		}
		_csv.Fix();

	}
}
