/*
 * Fills one MonsterObj from a binary stream by reading every field in a fixed sequence, then calls
 * Fix. The sequence is three booleans, the int fields, three count-prefixed int arrays, the float
 * fields, six strings, and three count-prefixed string arrays. The stream holds no field names, so
 * each value gets its meaning only from its position. The data must therefore be laid out in
 * exactly this order and with these types. The call advances the reader, leaving it just past this
 * record.
 */
using System.IO;
public class MonsterObj_c
{
    /// <summary>
    /// Any exception from the reader, such as EndOfStreamException on a short stream, propagates
    /// out of Init and leaves _csv only partly filled.
    /// </summary>
    public static void Init( MonsterObj _csv, System.IO.BinaryReader _br )
    {
        // ReadBoolean takes one byte each, so after these three reads the first Int32 starts at
        // byte offset 3 of the record.
        _csv.can_attack = _br.ReadBoolean();
        _csv.canBeHold = _br.ReadBoolean();
        _csv.max_anger_big_skill = _br.ReadBoolean();
        // The 21 Int32 fields from here to sound_effect take 84 bytes, so the first array count
        // sits at offset 3 + 84 = 87. ID is read in the middle of this run, not first, and moving
        // any read would shift every later value.
        _csv.action_first = _br.ReadInt32();
        _csv.aptitude = _br.ReadInt32();
        _csv.career = _br.ReadInt32();
        _csv.cup = _br.ReadInt32();
        _csv.fashion_id = _br.ReadInt32();
        _csv.hero_anger_pvp = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.Initial_rate = _br.ReadInt32();
        _csv.kill_target_energy = _br.ReadInt32();
        _csv.level = _br.ReadInt32();
        _csv.myself_effect = _br.ReadInt32();
        _csv.pai = _br.ReadInt32();
        _csv.provocation_time = _br.ReadInt32();
        _csv.sex = _br.ReadInt32();
        _csv.skill_big = _br.ReadInt32();
        _csv.skill_common = _br.ReadInt32();
        _csv.skill_common_down = _br.ReadInt32();
        _csv.skill_common_up = _br.ReadInt32();
        _csv.skill_hold = _br.ReadInt32();
        _csv.skill_little = _br.ReadInt32();
        _csv.sound_effect = _br.ReadInt32();
        {
            // Each array is stored as an Int32 count followed by that many elements, so a count of
            // 2 consumes 4 + 2 × 4 = 12 bytes. A count of 0 yields an empty array rather than
            // null, and a negative count makes the allocation throw.
            int _len  = _br.ReadInt32();
            _csv.big_skill_round = new int[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.big_skill_round[i] = _br.ReadInt32(); 
            }
        }
        {
            int _len  = _br.ReadInt32();
            _csv.pvp_monster_combo_perfect = new int[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.pvp_monster_combo_perfect[i] = _br.ReadInt32(); 
            }
        }
        {
            int _len  = _br.ReadInt32();
            _csv.special_hit = new int[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.special_hit[i] = _br.ReadInt32(); 
            }
        }
        // The 43 Single fields up to skill_little_up take 172 bytes; a wrong count here would
        // misread every string that follows.
        _csv.anti_control = _br.ReadSingle();
        _csv.attack = _br.ReadSingle();
        _csv.attack_addition_rate = _br.ReadSingle();
        _csv.attack_addition_value = _br.ReadSingle();
        _csv.attack_b = _br.ReadSingle();
        _csv.back_blood_rate = _br.ReadSingle();
        _csv.block = _br.ReadSingle();
        _csv.block_intensity = _br.ReadSingle();
        _csv.breakhold_rate = _br.ReadSingle();
        _csv.control = _br.ReadSingle();
        _csv.crit = _br.ReadSingle();
        _csv.crit_intensity = _br.ReadSingle();
        _csv.cure_rate = _br.ReadSingle();
        _csv.defance = _br.ReadSingle();
        _csv.defance_b = _br.ReadSingle();
        _csv.energy_down_rate = _br.ReadSingle();
        _csv.energy_up_rate = _br.ReadSingle();
        _csv.fight_power_k = _br.ReadSingle();
        _csv.final_atk = _br.ReadSingle();
        _csv.final_def = _br.ReadSingle();
        _csv.final_hp = _br.ReadSingle();
        _csv.hold_intensity = _br.ReadSingle();
        _csv.hold_rate = _br.ReadSingle();
        _csv.hp = _br.ReadSingle();
        _csv.hp_b = _br.ReadSingle();
        _csv.hurt_addition_rate = _br.ReadSingle();
        _csv.hurt_addition_value = _br.ReadSingle();
        _csv.offset_block = _br.ReadSingle();
        _csv.offset_crit = _br.ReadSingle();
        _csv.out_blood_rate = _br.ReadSingle();
        _csv.pvp_final_atk = _br.ReadSingle();
        _csv.pvp_final_def = _br.ReadSingle();
        _csv.revive_energy_rate = _br.ReadSingle();
        _csv.revive_energy_total_rate = _br.ReadSingle();
        _csv.revive_energy_value = _br.ReadSingle();
        _csv.revive_hp_rate = _br.ReadSingle();
        _csv.revive_hp_value = _br.ReadSingle();
        _csv.revive_rate = _br.ReadSingle();
        _csv.skill_big_down = _br.ReadSingle();
        _csv.skill_big_up = _br.ReadSingle();
        _csv.skill_little_down = _br.ReadSingle();
        _csv.skill_little_rate = _br.ReadSingle();
        _csv.skill_little_up = _br.ReadSingle();
        // Strings use BinaryReader's layout, a 7-bit encoded byte length followed by UTF-8 bytes,
        // so their size varies from record to record.
        _csv.fight_boss_des = _br.ReadString();
        _csv.fight_boss_local = _br.ReadString();
        _csv.fight_boss_name = _br.ReadString();
        _csv.fight_icon = _br.ReadString();
        _csv.icon = _br.ReadString();
        _csv.name = _br.ReadString();
        {
            // The string arrays use the same count-then-elements layout, with each element a
            // length-prefixed string.
            int _len  = _br.ReadInt32();
            _csv.monster_provocation = new string[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.monster_provocation[i] = _br.ReadString(); 
            }
        }
        {
            int _len  = _br.ReadInt32();
            _csv.monster_provocation_boss = new string[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.monster_provocation_boss[i] = _br.ReadString(); 
            }
        }
        {
            int _len  = _br.ReadInt32();
            _csv.tree_level = new string[_len];
            for (int i = 0;i<_len;i++ )
            {
                _csv.tree_level[i] = _br.ReadString();
            }
        }
        // Fix runs only after every field, ID included, has been read.
        _csv.Fix();
    }
}
