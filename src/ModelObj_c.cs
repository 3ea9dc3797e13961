/// <summary>
/// Fills a ModelObj from a binary record in a fixed order: three Int32 fields, two Singles, eleven
/// strings, then nine count-prefixed string arrays, ending with Fix. The read order is the record
/// layout, so moving or adding a read shifts every field after it.
/// </summary>
public class ModelObj_c
{
	public static void Init(ModelObj _csv, System.IO.BinaryReader _br)
	{
		_csv.ID = _br.ReadInt32();
		_csv.model_type = _br.ReadInt32();
		_csv.Spring_bone_id = _br.ReadInt32();
		// shader_color_end comes before shader_color_start in the record, the reverse of their
		// declaration order.
		_csv.shader_color_end = _br.ReadSingle();
		_csv.shader_color_start = _br.ReadSingle();
		_csv.action_folder_name = _br.ReadString();
		_csv.avg_model_defualt_act = _br.ReadString();
		_csv.avg_scene_move_anim = _br.ReadString();
		_csv.desbyour = _br.ReadString();
		_csv.enter_arena = _br.ReadString();
		_csv.gacha_show_camera = _br.ReadString();
		_csv.hero_show_animator = _br.ReadString();
		_csv.hero_ui_animator = _br.ReadString();
		_csv.name = _br.ReadString();
		_csv.ui_name = _br.ReadString();
		_csv.victory_camera = _br.ReadString();
		// Each array is an Int32 count followed by that many strings. A count of zero gives an
		// empty array, and a negative count throws when the array is allocated.
		int _count1 = _br.ReadInt32();
		_csv.arrow_anim = new string[_count1];
		for (int _i1 = 0; _i1 < _count1; _i1++)
		{
			_csv.arrow_anim[_i1] = _br.ReadString();
		}
		int _count2 = _br.ReadInt32();
		_csv.attack_anim = new string[_count2];
		for (int _i2 = 0; _i2 < _count2; _i2++)
		{
			_csv.attack_anim[_i2] = _br.ReadString();
		}
		int _count3 = _br.ReadInt32();
		_csv.avg_anim = new string[_count3];
		for (int _i3 = 0; _i3 < _count3; _i3++)
		{
			_csv.avg_anim[_i3] = _br.ReadString();
		}
		int _count4 = _br.ReadInt32();
		_csv.guild_train_anim = new string[_count4];
		for (int _i4 = 0; _i4 < _count4; _i4++)
		{
			_csv.guild_train_anim[_i4] = _br.ReadString();
		}
		int _count5 = _br.ReadInt32();
		_csv.main_anim = new string[_count5];
		for (int _i5 = 0; _i5 < _count5; _i5++)
		{
			_csv.main_anim[_i5] = _br.ReadString();
		}
		int _count6 = _br.ReadInt32();
		_csv.material_name = new string[_count6];
		for (int _i6 = 0; _i6 < _count6; _i6++)
		{
			_csv.material_name[_i6] = _br.ReadString();
		}
		int _count7 = _br.ReadInt32();
		_csv.material_name_special = new string[_count7];
		for (int _i7 = 0; _i7 < _count7; _i7++)
		{
			_csv.material_name_special[_i7] = _br.ReadString();
		}
		int _count8 = _br.ReadInt32();
		_csv.mysterious_shop_anim = new string[_count8];
		for (int _i8 = 0; _i8 < _count8; _i8++)
		{
			_csv.mysterious_shop_anim[_i8] = _br.ReadString();
		}
		int _count9 = _br.ReadInt32();
		_csv.ui_anim = new string[_count9];
		for (int _i9 = 0; _i9 < _count9; _i9++)
		{
			_csv.ui_anim[_i9] = _br.ReadString();
		}
		// Called only after every field has been set.
		_csv.Fix();
	}
}
