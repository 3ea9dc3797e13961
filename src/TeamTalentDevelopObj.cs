/*
 * Holds one team-talent record with links to other talents, unlock conditions, two attribute
 * blocks with value arrays, and cost arrays. Init fills it from a binary stream in a fixed layout:
 * one Boolean, eight Int32 scalars, seven count-prefixed Int32 arrays, four count-prefixed float
 * arrays, then five strings, and finally calls Fix.
 */
using jalvonia.game.common.manager;

public class TeamTalentDevelopObj : CsvBase
{
	public string art_name;
	public int talent_big;
	public int[] talent_son;
	public int talent_father;
	public int talent_small;
	public string talent_name;
	public string talent_name_mylook;
	public bool effect_type;
	public int unlock_condition1;
	public int[] unlock_condition2;
	public int[] unlock_condition3;
	public int talent_type;
	public int[] attribute1_type;
	public int attribute1_value_type;
	public float[] attribute1_value_juedui;
	public float[] attribute1_value_baifenbi;
	public string attribute1_desc;
	public int[] attribute2_type;
	public int attribute2_value_type;
	public float[] attribute2_value_juedui;
	public float[] attribute2_value_baifenbi;
	public string attribute2_desc;
	public int[] talent_point_expend;
	public int[] coin_expend;
	public override void Build()
	{
	
	}

}
public class TeamTalentDevelopObj_c
{
	public static void Init( TeamTalentDevelopObj _csv,System.IO.BinaryReader _br )
	{
		// The Boolean comes first in the stream even though effect_type is declared late; the
		// whole sequence must stay exactly as is, or every later field gets misaligned bytes.
		_csv.effect_type = _br.ReadBoolean();
		_csv.attribute1_value_type = _br.ReadInt32();
		_csv.attribute2_value_type = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.talent_big = _br.ReadInt32();
		_csv.talent_father = _br.ReadInt32();
		_csv.talent_small = _br.ReadInt32();
		_csv.talent_type = _br.ReadInt32();
		_csv.unlock_condition1 = _br.ReadInt32();
		// Each array block is an Int32 count then that many elements; a count of 0 gives an empty,
		// non-null array.
		int _lena = _br.ReadInt32();
		_csv.attribute1_type = new int[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.attribute1_type[i] = _br.ReadInt32();

		}
		int _lenb = _br.ReadInt32();
		_csv.attribute2_type = new int[_lenb];
		for( int i = 0;i < _lenb;i++ )
		{
			_csv.attribute2_type[i] = _br.ReadInt32();

		}
		int _lenc = _br.ReadInt32();
		_csv.coin_expend = new int[_lenc];
		for( int i = 0;i < _lenc;i++ )
		{
			_csv.coin_expend[i] = _br.ReadInt32();

		}
		int _lend = _br.ReadInt32();
		_csv.talent_point_expend = new int[_lend];
		for( int i = 0;i < _lend;i++ )
		{
			_csv.talent_point_expend[i] = _br.ReadInt32();

		}
		int _lene = _br.ReadInt32();
		_csv.talent_son = new int[_lene];
		for( int i = 0;i < _lene;i++ )
		{
			_csv.talent_son[i] = _br.ReadInt32();

		}
		int _lenf = _br.ReadInt32();
		_csv.unlock_condition2 = new int[_lenf];
		for( int i = 0;i < _lenf;i++ )
		{
			_csv.unlock_condition2[i] = _br.ReadInt32();

		}
		int _leng = _br.ReadInt32();
		_csv.unlock_condition3 = new int[_leng];
		for( int i = 0;i < _leng;i++ )
		{
			_csv.unlock_condition3[i] = _br.ReadInt32();

		}
		int _lenh = _br.ReadInt32();
		// Float blocks use ReadSingle, four bytes per element, and for each attribute the baifenbi
		// array precedes the juedui array, unlike the declaration order.
		_csv.attribute1_value_baifenbi = new float[_lenh];
		for( int i = 0;i < _lenh;i++ )
		{
			_csv.attribute1_value_baifenbi[i] = _br.ReadSingle();

		}
		int _leni = _br.ReadInt32();
		_csv.attribute1_value_juedui = new float[_leni];
		for( int i = 0;i < _leni;i++ )
		{
			_csv.attribute1_value_juedui[i] = _br.ReadSingle();

		}
		int _lenj = _br.ReadInt32();
		_csv.attribute2_value_baifenbi = new float[_lenj];
		for( int i = 0;i < _lenj;i++ )
		{
			_csv.attribute2_value_baifenbi[i] = _br.ReadSingle();

		}
		int _lenk = _br.ReadInt32();
		_csv.attribute2_value_juedui = new float[_lenk];
		for( int i = 0;i < _lenk;i++ )
		{
			_csv.attribute2_value_juedui[i] = _br.ReadSingle();

		}
		// The five strings are read last, each length-prefixed in the form
		// BinaryWriter.Write(string) produces.
		_csv.art_name = _br.ReadString();
		_csv.attribute1_desc = _br.ReadString();
		_csv.attribute2_desc = _br.ReadString();
		_csv.talent_name = _br.ReadString();
		_csv.talent_name_mylook = _br.ReadString();
		_csv.Fix();

	}
}
