/// <summary>
/// Reads a contribution record as three Int32 values, two counted Int32 arrays, two floats and a
/// string, then calls Fix. ID is the third value, after contribute_award_1 and contribute_award_3.
/// </summary>
public class SocietyContributeObj_c
{

	public static void Init( SocietyContributeObj _csv , System.IO.BinaryReader _br )
	{
		_csv.contribute_award_1 =  _br.ReadInt32(); 
		_csv.contribute_award_3 =  _br.ReadInt32(); 
		_csv.ID =  _br.ReadInt32(); 
		// int[]
		int _contribute_award_2_lenth = _br.ReadInt32(); 
		_csv.contribute_award_2 = new int[_contribute_award_2_lenth];
		for ( int _contribute_award_2_i = 0; _contribute_award_2_i < _contribute_award_2_lenth; _contribute_award_2_i++ )
		{
			_csv.contribute_award_2[_contribute_award_2_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _contribute_cost_lenth = _br.ReadInt32(); 
		_csv.contribute_cost = new int[_contribute_cost_lenth];
		for ( int _contribute_cost_i = 0; _contribute_cost_i < _contribute_cost_lenth; _contribute_cost_i++ )
		{
			_csv.contribute_cost[_contribute_cost_i] =  _br.ReadInt32(); 
		}
		_csv.award_crit =  _br.ReadSingle(); 
		_csv.crit_effect =  _br.ReadSingle(); 
		_csv.contribute_name =  _br.ReadString();
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
