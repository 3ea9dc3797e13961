/*
 * Holds one test config record; Init reads seven Int32 scalars, two count-prefixed int arrays, a
 * single float, a count-prefixed float array and two strings, then calls Fix.
 */
using jalvonia.game.common.manager;

public class TestBakObj : CsvBase
{
	public int begin;
	public int end;
	public float[] area_parameter;
	public string formt;
	public int robot_first_attack;
	public string formt_observe;
	public int[] npc_hero_id;
	public int[] user_head_id;
	public int robot_level;
	public int robot_power;
	public float robot_power_k;
	public int rebot_x_max;
	public override void Build()
	{
	
	}

}
public class TestBakObj_c
{
	public static void Init( TestBakObj _csv,System.IO.BinaryReader _br )
	{
		_csv.begin = _br.ReadInt32();
		_csv.end = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.rebot_x_max = _br.ReadInt32();
		_csv.robot_first_attack = _br.ReadInt32();
		_csv.robot_level = _br.ReadInt32();
		_csv.robot_power = _br.ReadInt32();
		// A count larger than the bytes left in the stream ends in EndOfStreamException partway
		// through the record.
		int _lena = _br.ReadInt32();
		_csv.npc_hero_id = new int[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.npc_hero_id[i] = _br.ReadInt32();

		}
		int _lenb = _br.ReadInt32();
		_csv.user_head_id = new int[_lenb];
		for( int i = 0;i < _lenb;i++ )
		{
			_csv.user_head_id[i] = _br.ReadInt32();

		}
		// robot_power_k sits between the int arrays and the float array in the stream, so it must
		// be read at exactly this point.
		_csv.robot_power_k = _br.ReadSingle();
		int _lenc = _br.ReadInt32();
		_csv.area_parameter = new float[_lenc];
		for( int i = 0;i < _lenc;i++ )
		{
			_csv.area_parameter[i] = _br.ReadSingle();

		}
		_csv.formt = _br.ReadString();
		_csv.formt_observe = _br.ReadString();
		_csv.Fix();

	}
}
