/*
 * Holds one team-career condition record; Init reads six Int32 fields, then two count-prefixed int
 * arrays and a count-prefixed string array, and finally calls Fix.
 */
using jalvonia.game.common.manager;

public class TeamCareerConditionObj : CsvBase
{
	public int career_type;
	public int[] career_use_condition;
	public string[] career_basic_property;
	public int use_basic_value;
	public int use_coefficient;
	public int hero_basic_num;
	public int hero_num_coefficient;
	public int[] slot_id;
	public override void Build()
	{
	
	}

}
public class TeamCareerConditionObj_c
{
	public static void Init( TeamCareerConditionObj _csv,System.IO.BinaryReader _br )
	{
		_csv.career_type = _br.ReadInt32();
		_csv.hero_basic_num = _br.ReadInt32();
		_csv.hero_num_coefficient = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.use_basic_value = _br.ReadInt32();
		_csv.use_coefficient = _br.ReadInt32();
		// Each array is an Int32 count followed by that many elements; a count of 0 yields an
		// empty array, and a negative count makes the allocation throw OverflowException.
		int _lena = _br.ReadInt32();
		_csv.career_use_condition = new int[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.career_use_condition[i] = _br.ReadInt32();

		}
		int _lenb = _br.ReadInt32();
		_csv.slot_id = new int[_lenb];
		for( int i = 0;i < _lenb;i++ )
		{
			_csv.slot_id[i] = _br.ReadInt32();

		}
		int _lenc = _br.ReadInt32();
		_csv.career_basic_property = new string[_lenc];
		for( int i = 0;i < _lenc;i++ )
		{
			_csv.career_basic_property[i] = _br.ReadString();

		}
		_csv.Fix();

	}
}
