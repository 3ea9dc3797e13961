/*
 * Holds one special-monster record; Init reads ID and tower_difficulty as Int32s, then an Int32
 * count and that many monster_hp_and_atk strings, and calls Fix.
 */
using jalvonia.game.common.manager;

public class TowerSpecialMonsterObj : CsvBase
{
	public string[] monster_hp_and_atk;
	public int tower_difficulty;
	public override void Build()
	{
	
	}

}
public class TowerSpecialMonsterObj_c
{
	public static void Init( TowerSpecialMonsterObj _csv,System.IO.BinaryReader _br )
	{
		_csv.ID = _br.ReadInt32();
		_csv.tower_difficulty = _br.ReadInt32();
		int _lena = _br.ReadInt32();
		_csv.monster_hp_and_atk = new string[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.monster_hp_and_atk[i] = _br.ReadString();

		}
		_csv.Fix();

	}
}
