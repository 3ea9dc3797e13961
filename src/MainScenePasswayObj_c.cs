/// <summary>
/// Fills a MainScenePasswayObj from a binary record in a fixed order: five Int32 fields, one
/// Single, three count-prefixed float arrays for the camera pose, six strings, then two
/// count-prefixed string arrays, ending with Fix. The order must match the record exactly, because
/// one misplaced read shifts every field after it.
/// </summary>
public class MainScenePasswayObj_c
{
	public static void Init(MainScenePasswayObj _csv, System.IO.BinaryReader _br)
	{
		_csv.enter_passway_bg_music = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.passway_sifter_effect = _br.ReadInt32();
		_csv.passway_star_effect = _br.ReadInt32();
		_csv.scene_id = _br.ReadInt32();
		_csv.camera_enter_main_view = _br.ReadSingle();
		int _count1 = _br.ReadInt32();
		_csv.camera_enter_main_position = new float[_count1];
		for (int _i1 = 0; _i1 < _count1; _i1++)
		{
			_csv.camera_enter_main_position[_i1] = _br.ReadSingle();
		}
		int _count2 = _br.ReadInt32();
		_csv.camera_enter_main_rotation = new float[_count2];
		for (int _i2 = 0; _i2 < _count2; _i2++)
		{
			_csv.camera_enter_main_rotation[_i2] = _br.ReadSingle();
		}
		int _count3 = _br.ReadInt32();
		_csv.camera_enter_main_scale = new float[_count3];
		for (int _i3 = 0; _i3 < _count3; _i3++)
		{
			_csv.camera_enter_main_scale[_i3] = _br.ReadSingle();
		}
		_csv.camera_enter_main_scene_anim = _br.ReadString();
		_csv.camera_enter_passway_anim = _br.ReadString();
		_csv.camera_gogogo_anim = _br.ReadString();
		_csv.my_look = _br.ReadString();
		_csv.passway_bg_img = _br.ReadString();
		_csv.prefab_passway = _br.ReadString();
		// passway_hero_action is read before passway_hero_names, the reverse of their declaration
		// order. Each array has its own count, so nothing here keeps the two at the same length.
		int _count4 = _br.ReadInt32();
		_csv.passway_hero_action = new string[_count4];
		for (int _i4 = 0; _i4 < _count4; _i4++)
		{
			_csv.passway_hero_action[_i4] = _br.ReadString();
		}
		int _count5 = _br.ReadInt32();
		_csv.passway_hero_names = new string[_count5];
		for (int _i5 = 0; _i5 < _count5; _i5++)
		{
			_csv.passway_hero_names[_i5] = _br.ReadString();
		}
		_csv.Fix();
	}
}
