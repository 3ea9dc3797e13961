/*
 * Holds one slot-condition record; Init reads career_type and ID, then three count-prefixed arrays
 * (two of Int32, one of strings), and calls Fix.
 */
using jalvonia.game.common.manager;

public class TeamCareerSoltConditionObj : CsvBase
{
	public int career_type;
	public int[] career_use_condition;
	public int[] solt_add_value;
	public string[] price;
	public override void Build()
	{
	
	}

}
public class TeamCareerSoltConditionObj_c
{
	public static void Init( TeamCareerSoltConditionObj _csv,System.IO.BinaryReader _br )
	{
		_csv.career_type = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		// The array blocks are read in stream order, not declaration order; moving a block would
		// shift every later read.
		int _lena = _br.ReadInt32();
		_csv.career_use_condition = new int[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.career_use_condition[i] = _br.ReadInt32();

		}
		int _lenb = _br.ReadInt32();
		_csv.solt_add_value = new int[_lenb];
		for( int i = 0;i < _lenb;i++ )
		{
			_csv.solt_add_value[i] = _br.ReadInt32();

		}
		int _lenc = _br.ReadInt32();
		_csv.price = new string[_lenc];
		for( int i = 0;i < _lenc;i++ )
		{
			_csv.price[i] = _br.ReadString();

		}
		_csv.Fix();

	}
}
