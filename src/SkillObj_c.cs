/// <summary>
/// Fills a SkillObj from one binary record and then calls Fix. Fields are grouped by type and read
/// in name order within each group: four bools, Int32 scalars, Int32 arrays, floats, strings, then
/// string arrays. Each array is an Int32 count followed by that many elements, and each string uses
/// BinaryReader's length-prefixed form. Because of this, no field can be found without reading
/// every field before it. SkillObj.Build later reads buff_list and injure_effect_list, so it relies
/// on this method having run.
/// </summary>
public class SkillObj_c
{

	public static void Init( SkillObj _csv , System.IO.BinaryReader _br )
	{
		// Each bool takes one byte, and all four come before ID, so the record does not start with
		// its ID.
		_csv.has_after_pose =  _br .ReadBoolean(); 
		_csv.has_pose =  _br .ReadBoolean(); 
		_csv.is_target_random =  _br .ReadBoolean(); 
		_csv.skill_type_desc =  _br .ReadBoolean(); 
		// Any field added here has to be read at the same position it holds in the data. Every
		// read after it, including ID, depends on how many bytes were consumed before it.
		_csv.atk_energy_change =  _br.ReadInt32(); 
		_csv.attack_type =  _br.ReadInt32(); 
		_csv.attribute_type =  _br.ReadInt32(); 
		_csv.back_effect =  _br.ReadInt32(); 
		_csv.back_type =  _br.ReadInt32(); 
		_csv.damage_num =  _br.ReadInt32(); 
		_csv.double_skill =  _br.ReadInt32(); 
		// ID is the eighth Int32 scalar: after four bool bytes and seven Int32 values, it starts
		// at byte 32 of the record.
		_csv.ID =  _br.ReadInt32(); 
		_csv.move_effect =  _br.ReadInt32(); 
		_csv.move_type =  _br.ReadInt32(); 
		_csv.offset_type =  _br.ReadInt32(); 
		_csv.other_damage_rate =  _br.ReadInt32(); 
		_csv.play_injure_effect =  _br.ReadInt32(); 
		_csv.point_type =  _br.ReadInt32(); 
		_csv.pose_type =  _br.ReadInt32(); 
		_csv.pose_type_posi =  _br.ReadInt32(); 
		_csv.position_type =  _br.ReadInt32(); 
		_csv.skill_type =  _br.ReadInt32(); 
		_csv.special_attack_effectId =  _br.ReadInt32(); 
		_csv.special_attack_material_effectId =  _br.ReadInt32(); 
		_csv.target_area =  _br.ReadInt32(); 
		_csv.target_attribute =  _br.ReadInt32(); 
		_csv.target_career =  _br.ReadInt32(); 
		_csv.target_num =  _br.ReadInt32(); 
		_csv.target_pai =  _br.ReadInt32(); 
		_csv.target_sex =  _br.ReadInt32(); 
		_csv.target_type =  _br.ReadInt32(); 
		_csv.teleposrting_effect_goal =  _br.ReadInt32(); 
		_csv.teleposrting_effect_place =  _br.ReadInt32(); 
		// int[]
		int _attack_extra_career_lenth = _br.ReadInt32(); 
		// A count of 0 gives an empty array, not null, and consumes 4 bytes. A negative count
		// makes the array allocation throw. A count larger than the data left ends in
		// EndOfStreamException partway through the loop.
		_csv.attack_extra_career = new int[_attack_extra_career_lenth];
		for ( int _attack_extra_career_i = 0; _attack_extra_career_i < _attack_extra_career_lenth; _attack_extra_career_i++ )
		{
			_csv.attack_extra_career[_attack_extra_career_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _attack_extra_pai_lenth = _br.ReadInt32(); 
		_csv.attack_extra_pai = new int[_attack_extra_pai_lenth];
		for ( int _attack_extra_pai_i = 0; _attack_extra_pai_i < _attack_extra_pai_lenth; _attack_extra_pai_i++ )
		{
			_csv.attack_extra_pai[_attack_extra_pai_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _attack_extra_sex_lenth = _br.ReadInt32(); 
		_csv.attack_extra_sex = new int[_attack_extra_sex_lenth];
		for ( int _attack_extra_sex_i = 0; _attack_extra_sex_i < _attack_extra_sex_lenth; _attack_extra_sex_i++ )
		{
			_csv.attack_extra_sex[_attack_extra_sex_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _attack_material_effectId_lenth = _br.ReadInt32(); 
		_csv.attack_material_effectId = new int[_attack_material_effectId_lenth];
		for ( int _attack_material_effectId_i = 0; _attack_material_effectId_i < _attack_material_effectId_lenth; _attack_material_effectId_i++ )
		{
			_csv.attack_material_effectId[_attack_material_effectId_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _buff_list_lock_lenth = _br.ReadInt32(); 
		// buff_list_lock is read here among the Int32 arrays, while buff_list comes later with the
		// string arrays. Nothing in this method checks that the two have the same length.
		_csv.buff_list_lock = new int[_buff_list_lock_lenth];
		for ( int _buff_list_lock_i = 0; _buff_list_lock_i < _buff_list_lock_lenth; _buff_list_lock_i++ )
		{
			_csv.buff_list_lock[_buff_list_lock_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _damage_decrease_lenth = _br.ReadInt32(); 
		_csv.damage_decrease = new int[_damage_decrease_lenth];
		for ( int _damage_decrease_i = 0; _damage_decrease_i < _damage_decrease_lenth; _damage_decrease_i++ )
		{
			_csv.damage_decrease[_damage_decrease_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _hit_distribute_lenth = _br.ReadInt32(); 
		_csv.hit_distribute = new int[_hit_distribute_lenth];
		for ( int _hit_distribute_i = 0; _hit_distribute_i < _hit_distribute_lenth; _hit_distribute_i++ )
		{
			_csv.hit_distribute[_hit_distribute_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _hit_sound_effectId_lenth = _br.ReadInt32(); 
		_csv.hit_sound_effectId = new int[_hit_sound_effectId_lenth];
		for ( int _hit_sound_effectId_i = 0; _hit_sound_effectId_i < _hit_sound_effectId_lenth; _hit_sound_effectId_i++ )
		{
			_csv.hit_sound_effectId[_hit_sound_effectId_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _injure_effect_list_lenth = _br.ReadInt32(); 
		// These are the ids that SkillObj.Build resolves into injure_effect_obj_list, one
		// EffectObj per entry in the same order.
		_csv.injure_effect_list = new int[_injure_effect_list_lenth];
		for ( int _injure_effect_list_i = 0; _injure_effect_list_i < _injure_effect_list_lenth; _injure_effect_list_i++ )
		{
			_csv.injure_effect_list[_injure_effect_list_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _injure_point_list_lenth = _br.ReadInt32(); 
		_csv.injure_point_list = new int[_injure_point_list_lenth];
		for ( int _injure_point_list_i = 0; _injure_point_list_i < _injure_point_list_lenth; _injure_point_list_i++ )
		{
			_csv.injure_point_list[_injure_point_list_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _special_hit_sound_effectId_lenth = _br.ReadInt32(); 
		_csv.special_hit_sound_effectId = new int[_special_hit_sound_effectId_lenth];
		for ( int _special_hit_sound_effectId_i = 0; _special_hit_sound_effectId_i < _special_hit_sound_effectId_lenth; _special_hit_sound_effectId_i++ )
		{
			_csv.special_hit_sound_effectId[_special_hit_sound_effectId_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _special_injure_effect_list_lenth = _br.ReadInt32(); 
		_csv.special_injure_effect_list = new int[_special_injure_effect_list_lenth];
		for ( int _special_injure_effect_list_i = 0; _special_injure_effect_list_i < _special_injure_effect_list_lenth; _special_injure_effect_list_i++ )
		{
			_csv.special_injure_effect_list[_special_injure_effect_list_i] =  _br.ReadInt32(); 
		}
		// int[]
		int _special_injure_point_list_lenth = _br.ReadInt32(); 
		_csv.special_injure_point_list = new int[_special_injure_point_list_lenth];
		for ( int _special_injure_point_list_i = 0; _special_injure_point_list_i < _special_injure_point_list_lenth; _special_injure_point_list_i++ )
		{
			_csv.special_injure_point_list[_special_injure_point_list_i] =  _br.ReadInt32(); 
		}
		// There are nine 4-byte floats in name order. attack_rate_b is read before attack_rate_k,
		// and attack_value_b before attack_value_k, the reverse of their declaration order.
		_csv.advance_speed =  _br.ReadSingle(); 
		_csv.attack_rate =  _br.ReadSingle(); 
		_csv.attack_rate_b =  _br.ReadSingle(); 
		_csv.attack_rate_k =  _br.ReadSingle(); 
		_csv.attack_value =  _br.ReadSingle(); 
		_csv.attack_value_b =  _br.ReadSingle(); 
		_csv.attack_value_k =  _br.ReadSingle(); 
		_csv.back_speed =  _br.ReadSingle(); 
		_csv.offset_num =  _br.ReadSingle(); 
		// Each single string is a length prefix followed by its encoded bytes, so an empty string
		// still consumes its one prefix byte.
		_csv.back_action =  _br.ReadString();
		_csv.bopian_name =  _br.ReadString();
		_csv.desc_id =  _br.ReadString();
		_csv.desc_id_skill =  _br.ReadString();
		_csv.icon =  _br.ReadString();
		_csv.move_action =  _br.ReadString();
		_csv.nameId =  _br.ReadString();
		_csv.skill_bopian =  _br.ReadString();
		_csv.skill_dec =  _br.ReadString();
		_csv.special_attack_action =  _br.ReadString();
		// string[]
		int _attack_action_lenth = _br.ReadInt32(); 
		// attack_action is the first string array; from here on, each count is followed by that
		// many length-prefixed strings.
		_csv.attack_action = new string[_attack_action_lenth];
		for ( int _attack_action_i = 0; _attack_action_i < _attack_action_lenth; _attack_action_i++ )
		{
			_csv.attack_action[_attack_action_i] =  _br.ReadString();
		}
		// string[]
		int _buff_list_lenth = _br.ReadInt32(); 
		// buff_list is what SkillObj.Build turns into buff_groupObj_list, one BuffGroupObj per
		// string at the same index.
		_csv.buff_list = new string[_buff_list_lenth];
		for ( int _buff_list_i = 0; _buff_list_i < _buff_list_lenth; _buff_list_i++ )
		{
			_csv.buff_list[_buff_list_i] =  _br.ReadString();
		}
		// string[]
		int _defend_pose_lenth = _br.ReadInt32(); 
		_csv.defend_pose = new string[_defend_pose_lenth];
		for ( int _defend_pose_i = 0; _defend_pose_i < _defend_pose_lenth; _defend_pose_i++ )
		{
			_csv.defend_pose[_defend_pose_i] =  _br.ReadString();
		}
		// string[]
		int _hit_pose_lenth = _br.ReadInt32(); 
		_csv.hit_pose = new string[_hit_pose_lenth];
		for ( int _hit_pose_i = 0; _hit_pose_i < _hit_pose_lenth; _hit_pose_i++ )
		{
			_csv.hit_pose[_hit_pose_i] =  _br.ReadString();
		}
		// string[]
		int _level_change_lenth = _br.ReadInt32(); 
		_csv.level_change = new string[_level_change_lenth];
		for ( int _level_change_i = 0; _level_change_i < _level_change_lenth; _level_change_i++ )
		{
			_csv.level_change[_level_change_i] =  _br.ReadString();
		}
		// string[]
		int _special_defend_pose_lenth = _br.ReadInt32(); 
		_csv.special_defend_pose = new string[_special_defend_pose_lenth];
		for ( int _special_defend_pose_i = 0; _special_defend_pose_i < _special_defend_pose_lenth; _special_defend_pose_i++ )
		{
			_csv.special_defend_pose[_special_defend_pose_i] =  _br.ReadString();
		}
		// string[]
		int _special_hit_pose_lenth = _br.ReadInt32(); 
		// special_hit_pose is the last field, so the Fix call after it runs once the whole record
		// has been consumed; for SkillObj that Fix is an empty override.
		_csv.special_hit_pose = new string[_special_hit_pose_lenth];
		for ( int _special_hit_pose_i = 0; _special_hit_pose_i < _special_hit_pose_lenth; _special_hit_pose_i++ )
		{
			_csv.special_hit_pose[_special_hit_pose_i] =  _br.ReadString();
		}
		//Auto Fix
		_csv.Fix();
	}
} //Class_End

//end of file
