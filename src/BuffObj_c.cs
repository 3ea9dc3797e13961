/*
 * Fills a BuffObj and declares its fields. The reader consumes, in order, nine booleans,
 * twenty-five Int32 scalars, two counted Int32 arrays, nine floats, nine strings and eight counted
 * string arrays, each group sorted by name ignoring case. Declaration order in BuffObj is
 * unrelated to this layout, so changing either the writer or this method alone misaligns every
 * later value. Fix is called last.
 */
using System.IO;

public class BuffObj_c
{
    public static void Init(BuffObj _csv,BinaryReader _br)
    {
        // The nine booleans take one byte each, nine bytes at the start of the record.
        _csv.compute_start = _br.ReadBoolean();//compute_start
        _csv.desc_is_special = _br.ReadBoolean();//desc_is_special
        _csv.inheritance_skill_target = _br.ReadBoolean();//inheritance_skill_target
        _csv.is_attacked_trigger = _br.ReadBoolean();//is_attacked_trigger
        _csv.is_control = _br.ReadBoolean();//is_control
        _csv.is_control_buff = _br.ReadBoolean();//is_control_buff
        _csv.is_extra_damage = _br.ReadBoolean();//is_extra_damage
        _csv.is_target_random = _br.ReadBoolean();//is_target_random
        _csv.wait_play_txt = _br.ReadBoolean();//wait_play_txt
        // Twenty-five Int32 scalars follow, 100 bytes in all.
        _csv.add_priority = _br.ReadInt32();//add_priority
        _csv.add_type = _br.ReadInt32();//add_type
        _csv.attribute_type = _br.ReadInt32();//attribute_type
        _csv.benefit_type = _br.ReadInt32();//benefit_type
        _csv.buff_belong = _br.ReadInt32();//buff_belong
        _csv.buff_change_property_type = _br.ReadInt32();//buff_change_property_type
        _csv.buff_eff_id = _br.ReadInt32();//buff_eff_id
        _csv.buff_name_type = _br.ReadInt32();//buff_name_type
        _csv.buff_subType = _br.ReadInt32();//buff_subType
        _csv.buff_type = _br.ReadInt32();//buff_type
        _csv.close_occasion = _br.ReadInt32();//close_occasion
        // continue_rate, continue_rate_b and continue_rate_k are Int32, while the similarly named
        // attack and effect triples below are floats.
        _csv.continue_rate = _br.ReadInt32();//continue_rate
        _csv.continue_rate_b = _br.ReadInt32();//continue_rate_b
        _csv.continue_rate_k = _br.ReadInt32();//continue_rate_k
        _csv.happen_type = _br.ReadInt32();//happen_type
        // ID is the sixteenth scalar, placed by case-insensitive name order between happen_type
        // and round_num.
        _csv.ID = _br.ReadInt32();//ID
        _csv.round_num = _br.ReadInt32();//round_num
        _csv.skill_tree_type = _br.ReadInt32();//skill_tree_type
        _csv.target_area = _br.ReadInt32();//target_area
        _csv.target_attribute = _br.ReadInt32();//target_attribute
        _csv.target_career = _br.ReadInt32();//target_career
        _csv.target_num = _br.ReadInt32();//target_num
        _csv.target_pai = _br.ReadInt32();//target_pai
        _csv.target_sex = _br.ReadInt32();//target_sex
        _csv.target_type = _br.ReadInt32();//target_type
        // buff_lv_consume and target_hero_list are each an Int32 count plus that many Int32
        // values; a count of 2 consumes 12 bytes.
        var len_buff_lv_consume = _br.ReadInt32();
        _csv.buff_lv_consume = new int[len_buff_lv_consume];
        for (var i=0;i<len_buff_lv_consume;i++){
            _csv.buff_lv_consume[i] = _br.ReadInt32();//buff_lv_consume
        }
        var len_target_hero_list = _br.ReadInt32();
        _csv.target_hero_list = new int[len_target_hero_list];
        for (var i=0;i<len_target_hero_list;i++){
            _csv.target_hero_list[i] = _br.ReadInt32();//target_hero_list
        }
        // Each triple is read as the base value, then _b, then _k, the reverse of the _k then _b
        // order in which BuffObj declares them.
        _csv.attack_rate = _br.ReadSingle();//attack_rate
        _csv.attack_rate_b = _br.ReadSingle();//attack_rate_b
        _csv.attack_rate_k = _br.ReadSingle();//attack_rate_k
        _csv.attack_value = _br.ReadSingle();//attack_value
        _csv.attack_value_b = _br.ReadSingle();//attack_value_b
        _csv.attack_value_k = _br.ReadSingle();//attack_value_k
        _csv.effect_rate = _br.ReadSingle();//effect_rate
        _csv.effect_rate_b = _br.ReadSingle();//effect_rate_b
        _csv.effect_rate_k = _br.ReadSingle();//effect_rate_k
        // Each of the nine strings carries a 7-bit-encoded byte-length prefix, so a 0 prefix gives
        // an empty string and not null.
        _csv.buff_art_font = _br.ReadString();//buff_art_font
        _csv.buff_icon = _br.ReadString();//buff_icon
        _csv.buff_material_col = _br.ReadString();//buff_material_col
        _csv.buff_name = _br.ReadString();//buff_name
        // condition_id, pre_condition_id and start_condition_id arrive as raw strings and are
        // stored unparsed.
        _csv.condition_id = _br.ReadString();//condition_id
        _csv.name_skill = _br.ReadString();//name_skill
        _csv.pre_condition_id = _br.ReadString();//pre_condition_id
        _csv.skill_desc = _br.ReadString();//skill_desc
        _csv.start_condition_id = _br.ReadString();//start_condition_id
        // Eight counted string arrays finish the record, each an Int32 count then that many
        // length-prefixed strings.
        var len_battle_buff = _br.ReadInt32();
        _csv.battle_buff = new string[len_battle_buff];
        for (var i=0;i<len_battle_buff;i++){
            _csv.battle_buff[i] = _br.ReadString();//battle_buff
        }
        var len_buff_unlock_condition = _br.ReadInt32();
        _csv.buff_unlock_condition = new string[len_buff_unlock_condition];
        for (var i=0;i<len_buff_unlock_condition;i++){
            _csv.buff_unlock_condition[i] = _br.ReadString();//buff_unlock_condition
        }
        var len_level_change = _br.ReadInt32();
        _csv.level_change = new string[len_level_change];
        for (var i=0;i<len_level_change;i++){
            _csv.level_change[i] = _br.ReadString();//level_change
        }
        var len_level_up_need_coin = _br.ReadInt32();
        _csv.level_up_need_coin = new string[len_level_up_need_coin];
        for (var i=0;i<len_level_up_need_coin;i++){
            _csv.level_up_need_coin[i] = _br.ReadString();//level_up_need_coin
        }
        var len_level_up_need_item = _br.ReadInt32();
        _csv.level_up_need_item = new string[len_level_up_need_item];
        for (var i=0;i<len_level_up_need_item;i++){
            _csv.level_up_need_item[i] = _br.ReadString();//level_up_need_item
        }
        // param, param_b and param_k have separate counts, so their lengths can differ.
        var len_param = _br.ReadInt32();
        _csv.param = new string[len_param];
        for (var i=0;i<len_param;i++){
            _csv.param[i] = _br.ReadString();//param
        }
        var len_param_b = _br.ReadInt32();
        _csv.param_b = new string[len_param_b];
        for (var i=0;i<len_param_b;i++){
            _csv.param_b[i] = _br.ReadString();//param_b
        }
        var len_param_k = _br.ReadInt32();
        _csv.param_k = new string[len_param_k];
        for (var i=0;i<len_param_k;i++){
            _csv.param_k[i] = _br.ReadString();//param_k
        }
        // Fix runs only after all eight arrays are read; a short stream throws
        // EndOfStreamException first and Fix is skipped.
        _csv.Fix();
    }
}
/// <summary>
/// A freshly constructed BuffObj holds null arrays and null strings until Init fills them; Build is
/// overridden to do nothing.
/// </summary>
public class BuffObj : CsvBase { public BuffObj(){} 	public override void Build(){}  
	public string name_skill ;
	public string skill_desc ;
	public string buff_art_font ;
	public bool wait_play_txt ;
	public string pre_condition_id ;
	public string condition_id ;
	public string start_condition_id ;
	public int buff_type ;
	public int buff_subType ;
	public bool is_target_random ;
	public int target_type ;
	public int target_area ;
	public int target_num ;
	public int target_attribute ;
	public int attribute_type ;
	public int target_career ;
	public int target_sex ;
	public int target_pai ;
	/// <summary>
	/// target_hero_list is read as the second Int32 array, right after buff_lv_consume.
	/// </summary>
	public int[] target_hero_list ;
	public float effect_rate ;
	public float effect_rate_k ;
	public float effect_rate_b ;
	public int continue_rate ;
	public int continue_rate_k ;
	public int continue_rate_b ;
	public float attack_value ;
	public float attack_value_k ;
	public float attack_value_b ;
	public float attack_rate ;
	public float attack_rate_k ;
	public float attack_rate_b ;
	/// <summary>
	/// param, param_k and param_b are string arrays, so any numeric use of their entries needs
	/// parsing by the caller.
	/// </summary>
	public string[] param ;
	public string[] param_k ;
	public string[] param_b ;
	public int happen_type ;
	public int round_num ;
	public int close_occasion ;
	public bool is_attacked_trigger ;
	public int benefit_type ;
	public int add_type ;
	public int add_priority ;
	public int buff_eff_id ;
	public int buff_change_property_type ;
	public bool is_control_buff ;
	public bool compute_start ;
	public bool is_control ;
	/// <summary>
	/// level_change, level_up_need_item and level_up_need_coin are string arrays read
	/// alphabetically, so coin precedes item in the stream although item is declared first.
	/// </summary>
	public string[] level_change ;
	public bool inheritance_skill_target ;
	public string[] buff_unlock_condition ;
	public string[] level_up_need_item ;
	public string[] level_up_need_coin ;
	public int[] buff_lv_consume ;
	public string buff_name ;
	public int buff_name_type ;
	public string buff_icon ;
	public string buff_material_col ;
	public bool desc_is_special ;
	public int skill_tree_type ;
	public int buff_belong ;
	/// <summary>
	/// battle_buff, declared last among the arrays, is the first string array read.
	/// </summary>
	public string[] battle_buff ;
	/// <summary>
	/// is_extra_damage, declared last, is the seventh boolean read.
	/// </summary>
	public bool is_extra_damage ;
}
