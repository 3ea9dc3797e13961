/*
 * Fills a HeroObj from a binary stream by reading its fields in one fixed sequence. The sequence
 * is: booleans, Int32 scalars, count-prefixed Int32 arrays, Single scalars, count-prefixed Single
 * arrays, strings, a count-prefixed string array, and finally Fix. This sequence is the record
 * layout itself. Nothing in the data marks field boundaries, so reading one field out of place
 * shifts every later value. The reader must be positioned at the start of the record and is left
 * just past it. SkillObj references are not set here; HeroObj.Build sets them.
 */
using UnityEngine;
using System.IO;

/// <summary>
///	HeroObj
/// </summary>
public class HeroObj_c
{

    /// <summary>
    /// Writes into the given instance rather than creating one, so _csv must be non-null. If the
    /// stream ends early, BinaryReader throws EndOfStreamException and the object is left partly
    /// filled.
    /// </summary>
    static public void Init(HeroObj _csv, BinaryReader _br)
    {
        // ReadBoolean consumes one byte and yields true for any nonzero value, so the 0/1
        // can_attack column reads 1 as true.
        _csv.can_attack = _br.ReadBoolean();
        _csv.canBeHold = _br.ReadBoolean();
        // Within each type group, fields are read in name order, not in the order HeroObj declares
        // them. A new column must therefore be read at its matching stream position.
        _csv.action_first = _br.ReadInt32();
        _csv.aptitude = _br.ReadInt32();
        _csv.aptitude_color = _br.ReadInt32();
        _csv.aptitude_emoji_id = _br.ReadInt32();
        _csv.array = _br.ReadInt32();
        _csv.attack_addition_value = _br.ReadInt32();
        _csv.card_skill_observe = _br.ReadInt32();
        _csv.career = _br.ReadInt32();
        _csv.career_numerical = _br.ReadInt32();
        _csv.cup = _br.ReadInt32();
        _csv.default_fashion_id = _br.ReadInt32();
        _csv.fragment_compound = _br.ReadInt32();
        _csv.fragment_id = _br.ReadInt32();
        _csv.height = _br.ReadInt32();
        _csv.hero_anger_dwa = _br.ReadInt32();
        _csv.hero_anger_pve = _br.ReadInt32();
        _csv.hero_anger_pvp = _br.ReadInt32();
        _csv.hero_position_punishment = _br.ReadInt32();
        _csv.hurt_addition_value = _br.ReadInt32();
        // ID arrives among the other integers rather than first, so the row's key is not known
        // until this point in the read.
        _csv.ID = _br.ReadInt32();
        _csv.kill_target_energy = _br.ReadInt32();
        _csv.ladder_hero = _br.ReadInt32();
        _csv.ladder_hero_new = _br.ReadInt32();
        _csv.level = _br.ReadInt32();
        _csv.myself_effect = _br.ReadInt32();
        _csv.nameId = _br.ReadInt32();
        _csv.pai = _br.ReadInt32();
        _csv.quality_id = _br.ReadInt32();
        _csv.resolve_fragment = _br.ReadInt32();
        _csv.revive_energy_value = _br.ReadInt32();
        _csv.revive_hp_value = _br.ReadInt32();
        _csv.scroll_id = _br.ReadInt32();
        _csv.sex = _br.ReadInt32();
        // skill_big, skill_common, skill_hold and skill_little are stored as raw ids.
        // HeroObj.Build later resolves only skill_common and skill_hold into SkillObj references.
        _csv.skill_big = _br.ReadInt32();
        _csv.skill_common = _br.ReadInt32();
        _csv.skill_hold = _br.ReadInt32();
        _csv.skill_little = _br.ReadInt32();
        _csv.slot = _br.ReadInt32();
        _csv.society_exchange_get_fragment_count = _br.ReadInt32();
        _csv.sound_effect = _br.ReadInt32();
        _csv.sound_entry_id = _br.ReadInt32();
        _csv.sound_victory_id = _br.ReadInt32();
        _csv.star = _br.ReadInt32();
        _csv.weight = _br.ReadInt32();
		
        // Each array is an Int32 count followed by that many elements. A count of 0 gives an empty
        // array rather than null, and a negative count makes the allocation throw
        // OverflowException.
        int _len_boss_pose = _br.ReadInt32();
        _csv.boss_pose = new int[_len_boss_pose];
        for (int i = 0; i < _len_boss_pose; ++i)
        {
            _csv.boss_pose[i] =  _br.ReadInt32();
        }
		
        int _len_equipment = _br.ReadInt32();
        _csv.equipment = new int[_len_equipment];
        for (int i = 0; i < _len_equipment; ++i)
        {
            _csv.equipment[i] =  _br.ReadInt32();
        }
		
        int _len_fate = _br.ReadInt32();
        _csv.fate = new int[_len_fate];
        for (int i = 0; i < _len_fate; ++i)
        {
            _csv.fate[i] =  _br.ReadInt32();
        }
		
        int _len_gene_type = _br.ReadInt32();
        _csv.gene_type = new int[_len_gene_type];
        for (int i = 0; i < _len_gene_type; ++i)
        {
            _csv.gene_type[i] =  _br.ReadInt32();
        }
		
        int _len_hero_fashion_id = _br.ReadInt32();
        _csv.hero_fashion_id = new int[_len_hero_fashion_id];
        for (int i = 0; i < _len_hero_fashion_id; ++i)
        {
            _csv.hero_fashion_id[i] =  _br.ReadInt32();
        }
		
        int _len_pvp_combo_rate = _br.ReadInt32();
        _csv.pvp_combo_rate = new int[_len_pvp_combo_rate];
        for (int i = 0; i < _len_pvp_combo_rate; ++i)
        {
            _csv.pvp_combo_rate[i] =  _br.ReadInt32();
        }
		
        int _len_sound_hero_battle_id = _br.ReadInt32();
        _csv.sound_hero_battle_id = new int[_len_sound_hero_battle_id];
        for (int i = 0; i < _len_sound_hero_battle_id; ++i)
        {
            _csv.sound_hero_battle_id[i] =  _br.ReadInt32();
        }
		
        int _len_special_hit = _br.ReadInt32();
        _csv.special_hit = new int[_len_special_hit];
        for (int i = 0; i < _len_special_hit; ++i)
        {
            _csv.special_hit[i] =  _br.ReadInt32();
        }
        // Singles are 4-byte IEEE floats, read in the same name order used for the integers above.
        _csv.anti_control = _br.ReadSingle();
        _csv.aptitude_gain = _br.ReadSingle();
        _csv.attack = _br.ReadSingle();
        _csv.attack_addition_rate = _br.ReadSingle();
        _csv.attack_b = _br.ReadSingle();
        _csv.attack_k = _br.ReadSingle();
        _csv.attacked_per_round = _br.ReadSingle();
        _csv.back_blood_rate = _br.ReadSingle();
        _csv.block = _br.ReadSingle();
        _csv.block_intensity = _br.ReadSingle();
        _csv.breakhold_rate = _br.ReadSingle();
        _csv.camera_time = _br.ReadSingle();
        _csv.career_attack_times = _br.ReadSingle();
        _csv.career_attack_times_wrong_position = _br.ReadSingle();
        _csv.career_be_hit_times = _br.ReadSingle();
        _csv.career_be_hit_times_wrong_position = _br.ReadSingle();
        _csv.career_final_atk = _br.ReadSingle();
        _csv.career_final_def = _br.ReadSingle();
        _csv.career_restraint_k = _br.ReadSingle();
        _csv.career_round = _br.ReadSingle();
        _csv.career_round_wrong_position = _br.ReadSingle();
        _csv.career_skill_big_hit = _br.ReadSingle();
        _csv.career_skill_common_hit = _br.ReadSingle();
        _csv.career_skill_little_hit = _br.ReadSingle();
        _csv.career_transform_harm_rate = _br.ReadSingle();
        _csv.career_under_restraint_k = _br.ReadSingle();
        _csv.control = _br.ReadSingle();
        _csv.crit = _br.ReadSingle();
        _csv.crit_intensity = _br.ReadSingle();
        _csv.cure_rate = _br.ReadSingle();
        _csv.defance = _br.ReadSingle();
        _csv.defance_b = _br.ReadSingle();
        _csv.defance_k = _br.ReadSingle();
        _csv.energy_down_rate = _br.ReadSingle();
        _csv.energy_up_rate = _br.ReadSingle();
        _csv.final_atk = _br.ReadSingle();
        _csv.final_def = _br.ReadSingle();
        _csv.final_hp = _br.ReadSingle();
        _csv.hold_intensity = _br.ReadSingle();
        _csv.hold_rate = _br.ReadSingle();
        _csv.hp = _br.ReadSingle();
        _csv.hp_b = _br.ReadSingle();
        _csv.hp_k = _br.ReadSingle();
        _csv.hurt_addition_rate = _br.ReadSingle();
        _csv.kill_times = _br.ReadSingle();
        _csv.offset_block = _br.ReadSingle();
        _csv.offset_crit = _br.ReadSingle();
        _csv.out_blood_rate = _br.ReadSingle();
        _csv.pvp_final_atk = _br.ReadSingle();
        _csv.pvp_final_def = _br.ReadSingle();
        _csv.reflect_hurt_rate = _br.ReadSingle();
        _csv.revive_energy_rate = _br.ReadSingle();
        _csv.revive_energy_total_rate = _br.ReadSingle();
        _csv.revive_hp_rate = _br.ReadSingle();
        _csv.revive_rate = _br.ReadSingle();
        _csv.skill_absolute_b = _br.ReadSingle();
        _csv.skill_absolute_k = _br.ReadSingle();
        _csv.skill_big_adjustment = _br.ReadSingle();
        _csv.skill_big_down = _br.ReadSingle();
        _csv.skill_big_up = _br.ReadSingle();
        _csv.skill_common_down = _br.ReadSingle();
        _csv.skill_common_up = _br.ReadSingle();
        _csv.skill_little_down = _br.ReadSingle();
        _csv.skill_little_rate = _br.ReadSingle();
        _csv.skill_little_up = _br.ReadSingle();
        // Float arrays use the same Int32 count prefix as the integer arrays, followed by 4-byte
        // elements.
        int _len_combo_time = _br.ReadInt32();
        _csv.combo_time = new float[_len_combo_time];
        for (int i = 0; i < _len_combo_time; ++i)
        {
            _csv.combo_time[i] = _br.ReadSingle();
        }
		
        int _len_gene_rotate_zb = _br.ReadInt32();
        _csv.gene_rotate_zb = new float[_len_gene_rotate_zb];
        for (int i = 0; i < _len_gene_rotate_zb; ++i)
        {
            _csv.gene_rotate_zb[i] = _br.ReadSingle();
        }
		
        int _len_rollcard_pose = _br.ReadInt32();
        _csv.rollcard_pose = new float[_len_rollcard_pose];
        for (int i = 0; i < _len_rollcard_pose; ++i)
        {
            _csv.rollcard_pose[i] = _br.ReadSingle();
        }
        // ReadString reads a 7-bit encoded byte length followed by that many bytes of text in the
        // reader's encoding.
        _csv.card_detail = _br.ReadString();
        _csv.cv_name = _br.ReadString();
        _csv.describe = _br.ReadString();
        _csv.fight_boss_des = _br.ReadString();
        _csv.fight_boss_local = _br.ReadString();
        _csv.firstly_icon = _br.ReadString();
        _csv.name = _br.ReadString();
        _csv.name_mylook = _br.ReadString();
        _csv.position = _br.ReadString();
        _csv.reborn_say = _br.ReadString();
        _csv.society_exchange_send_fragment_award = _br.ReadString();
        // The string array is prefixed by a full Int32 count, unlike the 7-bit length that each
        // string carries.
        int _len_bikini_list = _br.ReadInt32();
        _csv.bikini_list = new string[_len_bikini_list];
        for (int i = 0; i < _len_bikini_list; ++i)
        {
            _csv.bikini_list[i] = _br.ReadString();
        };
        // Runs after every field is set. HeroObj's override is empty, so it changes nothing for
        // this type.
        _csv.Fix();
    }
}
