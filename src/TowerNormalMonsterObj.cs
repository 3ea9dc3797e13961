/*
 * Holds one tower monster record; Init reads ID and min_fighting_power, then an Int32 array and
 * two string arrays, each prefixed by its own Int32 count, and calls Fix.
 */
using jalvonia.game.common.manager;

public class TowerNormalMonsterObj : CsvBase
{
	public int[] tower_postion;
	public string[] tower_formt;
	public string[] hp_atk_to_fighting_power;
	public int min_fighting_power;
	public override void Build()
	{
	
	}

}
public class TowerNormalMonsterObj_c
{
	public static void Init( TowerNormalMonsterObj _csv,System.IO.BinaryReader _br )
	{
		_csv.ID = _br.ReadInt32();
		_csv.min_fighting_power = _br.ReadInt32();
		int _lena = _br.ReadInt32();
		_csv.tower_postion = new int[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.tower_postion[i] = _br.ReadInt32();

		}
		// hp_atk_to_fighting_power is read before tower_formt, the reverse of their declaration
		// order, matching the stream layout.
		int _lenb = _br.ReadInt32();
		_csv.hp_atk_to_fighting_power = new string[_lenb];
		for( int i = 0;i < _lenb;i++ )
		{
			_csv.hp_atk_to_fighting_power[i] = _br.ReadString();

		}
		int _lenc = _br.ReadInt32();
		_csv.tower_formt = new string[_lenc];
		for( int i = 0;i < _lenc;i++ )
		{
			_csv.tower_formt[i] = _br.ReadString();

		}
		_csv.Fix();

	}
}
