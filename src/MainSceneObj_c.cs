/// <summary>
/// Fills a MainSceneObj from a binary record: four Int32 fields, two Singles, four count-prefixed
/// float arrays, three strings and a count-prefixed string array, then Fix. The unlock_condition
/// strings read last are the raw input that MainSceneObj.Build parses.
/// </summary>
public class MainSceneObj_c
{
	public static void Init(MainSceneObj _csv, System.IO.BinaryReader _br)
	{
		_csv.bg_music = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.scene_id = _br.ReadInt32();
		_csv.scene_passway_id = _br.ReadInt32();
		_csv.buzhen_intensity = _br.ReadSingle();
		_csv.main_intensity = _br.ReadSingle();
		// Each array is an Int32 count followed by that many values; a count of zero gives an
		// empty array.
		int _count1 = _br.ReadInt32();
		_csv.buzhen_posInfo = new float[_count1];
		for (int _i1 = 0; _i1 < _count1; _i1++)
		{
			_csv.buzhen_posInfo[_i1] = _br.ReadSingle();
		}
		int _count2 = _br.ReadInt32();
		_csv.buzhen_rotation = new float[_count2];
		for (int _i2 = 0; _i2 < _count2; _i2++)
		{
			_csv.buzhen_rotation[_i2] = _br.ReadSingle();
		}
		int _count3 = _br.ReadInt32();
		_csv.main_posInfo = new float[_count3];
		for (int _i3 = 0; _i3 < _count3; _i3++)
		{
			_csv.main_posInfo[_i3] = _br.ReadSingle();
		}
		int _count4 = _br.ReadInt32();
		_csv.main_rotation = new float[_count4];
		for (int _i4 = 0; _i4 < _count4; _i4++)
		{
			_csv.main_rotation[_i4] = _br.ReadSingle();
		}
		_csv.bg_name = _br.ReadString();
		_csv.index_image_name = _br.ReadString();
		_csv.name = _br.ReadString();
		int _count5 = _br.ReadInt32();
		_csv.unlock_condition = new string[_count5];
		for (int _i5 = 0; _i5 < _count5; _i5++)
		{
			_csv.unlock_condition[_i5] = _br.ReadString();
		}
		_csv.Fix();
	}
}
