/*
 * Holds one tower config record: flags, scene and model ids, camera, anger and hp values,
 * difficulty and score arrays, monster lists and reward groups. Init reads it from a binary stream
 * in a fixed layout of four Booleans, six Int32 scalars, five count-prefixed Int32 arrays, a
 * float, three count-prefixed float arrays, two strings and five count-prefixed string arrays,
 * then calls Fix.
 */
using jalvonia.game.common.manager;

public class TowerObj : CsvBase
{
	public bool is_reward;
	public string reward_content;
	public string[] reward_group;
	public bool is_buff;
	public bool is_buff_fuhuo;
	public string buff_content;
	public bool is_normal;
	public int sence_id;
	public int sence_level_id;
	public int modle_id;
	public int[] tower_camera1;
	public int[] tower_camera2;
	public int[] tower_camera3;
	public float[] diff_star_rate;
	public float[] diff_integral;
	public float[] diff_integral_rate;
	public string[] low_monster;
	public string[] mid_monster;
	public string[] high_monster;
	public string[] level_difficulty_k_b;
	public int[] tower_fight_anger;
	public int[] tower_jump_anger;
	public int tower_fight_hp;
	public float static_to_trends_ratio;
	public int trends_to_static_floor_num;
	public override void Build()
	{
	
	}

}
public class TowerObj_c
{
	public static void Init( TowerObj _csv,System.IO.BinaryReader _br )
	{
		// The four Boolean flags lead the record at one byte each, ahead of ID; a nonzero byte
		// reads as true.
		_csv.is_buff = _br.ReadBoolean();
		_csv.is_buff_fuhuo = _br.ReadBoolean();
		_csv.is_normal = _br.ReadBoolean();
		_csv.is_reward = _br.ReadBoolean();
		_csv.ID = _br.ReadInt32();
		_csv.modle_id = _br.ReadInt32();
		_csv.sence_id = _br.ReadInt32();
		_csv.sence_level_id = _br.ReadInt32();
		_csv.tower_fight_hp = _br.ReadInt32();
		_csv.trends_to_static_floor_num = _br.ReadInt32();
		// Each of the three camera arrays has its own count, so their lengths can differ, and
		// nothing here pairs them up.
		int _lena = _br.ReadInt32();
		_csv.tower_camera1 = new int[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.tower_camera1[i] = _br.ReadInt32();

		}
		int _lenb = _br.ReadInt32();
		_csv.tower_camera2 = new int[_lenb];
		for( int i = 0;i < _lenb;i++ )
		{
			_csv.tower_camera2[i] = _br.ReadInt32();

		}
		int _lenc = _br.ReadInt32();
		_csv.tower_camera3 = new int[_lenc];
		for( int i = 0;i < _lenc;i++ )
		{
			_csv.tower_camera3[i] = _br.ReadInt32();

		}
		int _lend = _br.ReadInt32();
		_csv.tower_fight_anger = new int[_lend];
		for( int i = 0;i < _lend;i++ )
		{
			_csv.tower_fight_anger[i] = _br.ReadInt32();

		}
		int _lene = _br.ReadInt32();
		_csv.tower_jump_anger = new int[_lene];
		for( int i = 0;i < _lene;i++ )
		{
			_csv.tower_jump_anger[i] = _br.ReadInt32();

		}
		// static_to_trends_ratio is a lone float between the int arrays and the float arrays;
		// skipping or moving this read would shift every later field by four bytes.
		_csv.static_to_trends_ratio = _br.ReadSingle();
		int _lenf = _br.ReadInt32();
		_csv.diff_integral = new float[_lenf];
		for( int i = 0;i < _lenf;i++ )
		{
			_csv.diff_integral[i] = _br.ReadSingle();

		}
		int _leng = _br.ReadInt32();
		_csv.diff_integral_rate = new float[_leng];
		for( int i = 0;i < _leng;i++ )
		{
			_csv.diff_integral_rate[i] = _br.ReadSingle();

		}
		int _lenh = _br.ReadInt32();
		_csv.diff_star_rate = new float[_lenh];
		for( int i = 0;i < _lenh;i++ )
		{
			_csv.diff_star_rate[i] = _br.ReadSingle();

		}
		_csv.buff_content = _br.ReadString();
		_csv.reward_content = _br.ReadString();
		// The monster lists are read as high, then level_difficulty_k_b, then low, then mid,
		// following the stream rather than the declaration order.
		int _leni = _br.ReadInt32();
		_csv.high_monster = new string[_leni];
		for( int i = 0;i < _leni;i++ )
		{
			_csv.high_monster[i] = _br.ReadString();

		}
		int _lenj = _br.ReadInt32();
		_csv.level_difficulty_k_b = new string[_lenj];
		for( int i = 0;i < _lenj;i++ )
		{
			_csv.level_difficulty_k_b[i] = _br.ReadString();

		}
		int _lenk = _br.ReadInt32();
		_csv.low_monster = new string[_lenk];
		for( int i = 0;i < _lenk;i++ )
		{
			_csv.low_monster[i] = _br.ReadString();

		}
		int _lenl = _br.ReadInt32();
		_csv.mid_monster = new string[_lenl];
		for( int i = 0;i < _lenl;i++ )
		{
			_csv.mid_monster[i] = _br.ReadString();

		}
		// reward_group is the last block, so Fix runs only after every array has been allocated
		// and filled.
		int _lenz = _br.ReadInt32();
		_csv.reward_group = new string[_lenz];
		for( int i = 0;i < _lenz;i++ )
		{
			_csv.reward_group[i] = _br.ReadString();

		}
		_csv.Fix();

	}
}
