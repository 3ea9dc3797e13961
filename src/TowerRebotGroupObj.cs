/*
 * Holds a record whose payload is the rebot_quality Int32 array; Init reads ID, an Int32 count and
 * that many values, then calls Fix.
 */
using jalvonia.game.common.manager;

public class TowerRebotGroupObj : CsvBase
{
	public int[] rebot_quality;
	public override void Build()
	{
	
	}

}
public class TowerRebotGroupObj_c
{
	public static void Init( TowerRebotGroupObj _csv,System.IO.BinaryReader _br )
	{
		_csv.ID = _br.ReadInt32();
		int _lena = _br.ReadInt32();
		_csv.rebot_quality = new int[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.rebot_quality[i] = _br.ReadInt32();

		}
		_csv.Fix();

	}
}
