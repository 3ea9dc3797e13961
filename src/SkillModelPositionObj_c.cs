/// <summary>
/// Reads a position row as ID, then an Int32 count followed by that many 4-byte floats, then calls
/// Fix on the filled object.
/// </summary>
public class SkillModelPositionObj_c
{

	public static void Init( SkillModelPositionObj _csv , System.IO.BinaryReader _br )
	{
		_csv.ID =  _br.ReadInt32(); 
		// float[]
		int _position_lenth = _br.ReadInt32(); 
		_csv.position = new float[_position_lenth];
		for ( int _position_i = 0; _position_i < _position_lenth; _position_i++ )
		{
			_csv.position[_position_i] =  _br.ReadSingle(); 
		}
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
