/*
 * Holds a team-career record whose only payload is career_model_id; Init reads ID, an Int32 count
 * and that many Int32 values, then calls Fix.
 */
using jalvonia.game.common.manager;

public class TeamCareerObj : CsvBase
{
	public int[] career_model_id;
	public override void Build()
	{
	
	}

}
public class TeamCareerObj_c
{
	public static void Init( TeamCareerObj _csv,System.IO.BinaryReader _br )
	{
		_csv.ID = _br.ReadInt32();
		int _lena = _br.ReadInt32();
		_csv.career_model_id = new int[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.career_model_id[i] = _br.ReadInt32();

		}
		_csv.Fix();

	}
}
