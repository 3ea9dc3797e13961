/// <summary>
/// Fills a SkillModelObj from one binary record by reading its fields in a fixed order and then
/// calling the object's Fix. The order is ID and major_ball as Int32 values, then a counted Int32
/// array, then desc, then four counted string arrays. Nothing in the data marks where a field
/// starts, so this order must match the order the bytes were written. One read too many or too few
/// shifts every later field.
/// </summary>
public class SkillModelObj_c
{

	public static void Init( SkillModelObj _csv , System.IO.BinaryReader _br )
	{
		_csv.ID =  _br.ReadInt32(); 
		_csv.major_ball =  _br.ReadInt32(); 
		// int[]
		int _point_colour_lenth = _br.ReadInt32(); 
		// A count of 0 gives an empty array, never null, so later code can read
		// point_colour.Length safely; a count of 3 consumes 4 + 3 × 4 = 16 bytes.
		_csv.point_colour = new int[_point_colour_lenth];
		for ( int _point_colour_i = 0; _point_colour_i < _point_colour_lenth; _point_colour_i++ )
		{
			_csv.point_colour[_point_colour_i] =  _br.ReadInt32(); 
		}
		_csv.desc =  _br.ReadString();
		// string[]
		int _ball_icon_name_lenth = _br.ReadInt32(); 
		_csv.ball_icon_name = new string[_ball_icon_name_lenth];
		for ( int _ball_icon_name_i = 0; _ball_icon_name_i < _ball_icon_name_lenth; _ball_icon_name_i++ )
		{
			_csv.ball_icon_name[_ball_icon_name_i] =  _br.ReadString();
		}
		// string[]
		int _father_point_lenth = _br.ReadInt32(); 
		_csv.father_point = new string[_father_point_lenth];
		for ( int _father_point_i = 0; _father_point_i < _father_point_lenth; _father_point_i++ )
		{
			_csv.father_point[_father_point_i] =  _br.ReadString();
		}
		// string[]
		int _point_group_lenth = _br.ReadInt32(); 
		_csv.point_group = new string[_point_group_lenth];
		for ( int _point_group_i = 0; _point_group_i < _point_group_lenth; _point_group_i++ )
		{
			_csv.point_group[_point_group_i] =  _br.ReadString();
		}
		// string[]
		int _son_point_lenth = _br.ReadInt32(); 
		_csv.son_point = new string[_son_point_lenth];
		for ( int _son_point_i = 0; _son_point_i < _son_point_lenth; _son_point_i++ )
		{
			_csv.son_point[_son_point_i] =  _br.ReadString();
		}
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
