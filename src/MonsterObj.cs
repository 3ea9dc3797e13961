/*
 * Holds one monster's config row: display fields, combat stats, revive and energy settings, and
 * four skill ids. Build turns each positive skill id into a SkillObj from StaticData.
 * GetConfigAttribute lets callers read a stat through an AttributeType instead of a field name.
 * The skill lookups need the SkillObj data to be available when Build runs.
 */
using game.common;
public class MonsterObj : CsvBase
{
	public string name;
	public int fashion_id;
	public string icon;
	public string fight_icon;
	public bool can_attack;
	public int myself_effect;
	public int level;
	public bool canBeHold;
	public int sex;
	public int aptitude;
	public string fight_boss_des;
	public string fight_boss_local;
	public string fight_boss_name;
	public int cup;
	public int pai;
	public int career;
	public float revive_rate;
	public float revive_hp_rate;
	public float revive_hp_value;
	public float revive_energy_rate;
	public float revive_energy_total_rate;
	public float revive_energy_value;
	public int skill_common;
	public int skill_common_up;
	public int skill_common_down;
	public int skill_little;
	public float skill_little_up;
	public float skill_little_down;
	public int skill_big;
	public float skill_big_up;
	public float skill_big_down;
	public int skill_hold;
	public int sound_effect;
	public float fight_power_k;
	public float skill_little_rate;
	public float hold_rate;
	public float breakhold_rate;
	/// <summary>
	/// Most float stats from here on are what GetConfigAttribute returns for the matching
	/// AttributeType. Fields it does not map, such as attack_b, defance_b, hp_b and
	/// kill_target_energy, cannot be read through it.
	/// </summary>
	public float hp;
	public float attack;
	public float defance;
	public float crit;
	public float offset_crit;
	public float block;
	public float offset_block;
	public float final_atk;
	public float final_def;
	public float attack_b;
	public float defance_b;
	public float hp_b;
	public int action_first;
	public float crit_intensity;
	public float block_intensity;
	public float final_hp;
	public float control;
	public float anti_control;
	public float back_blood_rate;
	public float cure_rate;
	public float attack_addition_rate;
	public float hurt_addition_rate;
	public float attack_addition_value;
	public float hurt_addition_value;
	/// <summary>
	/// Returned for AttributeType.angry_value by GetConfigAttribute.
	/// </summary>
	public int Initial_rate;
	public int kill_target_energy;
	public float energy_up_rate;
	public float energy_down_rate;
	public float pvp_final_atk;
	public float pvp_final_def;
	public int[] special_hit;
	public float out_blood_rate;
	public float hold_intensity;
	public string[] tree_level;
	public bool max_anger_big_skill;
	public int[] big_skill_round;
	public int[] pvp_monster_combo_perfect;
	public int hero_anger_pvp;
	public string[] monster_provocation;
	public int provocation_time;
	public string[] monster_provocation_boss;

	/// <summary>
	/// Build sets skill_common_obj, skill_little_obj, skill_big_obj and skill_hold_obj from the id
	/// fields of the same name, or to null when the id is not positive.
	/// </summary>
	public SkillObj skill_common_obj;
	public SkillObj skill_little_obj;
	public SkillObj skill_big_obj;
	public SkillObj skill_maxbig_obj;
	public SkillObj skill_hold_obj;

	public override void Build ()
	{
		// An id of 0 or below means no skill and clears the reference, so a rebuild leaves no
		// stale SkillObj. For example, skill_little = 0 gives skill_little_obj = null.
		if (this.skill_common > 0)
        {
            // Whatever StaticData.GetData returns for this id is stored as is.
            this.skill_common_obj = StaticData.GetData<SkillObj>(this.skill_common);
        }
        else
        {
            this.skill_common_obj = null;
        }
        if (this.skill_little > 0)
        {
            this.skill_little_obj = StaticData.GetData<SkillObj>(this.skill_little);
        }
        else
        {
            this.skill_little_obj = null;
        }
        if (this.skill_big > 0)
        {
            this.skill_big_obj = StaticData.GetData<SkillObj>(this.skill_big);
        }
        else
        {
            this.skill_big_obj = null;
        }
        if (this.skill_hold > 0)
        {
            this.skill_hold_obj = StaticData.GetData<SkillObj>(this.skill_hold);
        }
        else
        {
            this.skill_hold_obj = null;
        }
    }

    /// <summary>
    /// Maps an attribute type to the stat that holds it and widens it to double. Several names
    /// differ between the enum and the fields: crit_rate reads crit, block_rate reads block,
    /// defence reads defance, out_of_control reads anti_control, angry_value reads Initial_rate and
    /// anti_hold_rate reads breakhold_rate.
    /// </summary>
    public double GetConfigAttribute(AttributeType attributeType)
    {
        switch (attributeType)
        {
            case AttributeType.attack:
                return (double)this.attack;
            case AttributeType.defence:
                return (double)this.defance;
            case AttributeType.hp:
                return (double)this.hp;
            case AttributeType.crit_rate:
                return (double)this.crit;
            case AttributeType.offset_crit_rate:
                return (double)this.offset_crit;
            case AttributeType.offset_block_rate:
                return (double)this.offset_block;
            case AttributeType.block_rate:
                return (double)this.block;
            case AttributeType.crit_intensity:
                return (double)this.crit_intensity;
            case AttributeType.block_intensity:
                return (double)this.block_intensity;
            case AttributeType.final_atk:
                return (double)this.final_atk;
            case AttributeType.final_def:
                return (double)this.final_def;
            case AttributeType.final_hp:
                return (double)this.final_hp;
            case AttributeType.control_rate:
                return (double)this.control;
            case AttributeType.out_of_control:
                return (double)this.anti_control;
            case AttributeType.back_blood_rate:
                return (double)this.back_blood_rate;
            case AttributeType.cure_rate:
                return (double)this.cure_rate;
            // action_first, Initial_rate, skill_common_up, skill_common_down and cup are int
            // fields, so these cases return whole numbers while most other cases widen float
            // stats.
            case AttributeType.action_first:
                return (double)this.action_first;
            case AttributeType.angry_value:
                return (double)this.Initial_rate;
            case AttributeType.skill_common_up:
                return (double)this.skill_common_up;
            case AttributeType.skill_common_down:
                return (double)this.skill_common_down;
            case AttributeType.skill_little_up:
                return (double)this.skill_little_up;
            case AttributeType.skill_little_down:
                return (double)this.skill_little_down;
            case AttributeType.skill_big_up:
                return (double)this.skill_big_up;
            case AttributeType.skill_big_down:
                return (double)this.skill_big_down;
            case AttributeType.attack_addition_rate:
                return (double)this.attack_addition_rate;
            case AttributeType.hurt_addition_rate:
                return (double)this.hurt_addition_rate;
            case AttributeType.attack_addition_value:
                return (double)this.attack_addition_value;
            case AttributeType.hurt_addition_value:
                return (double)this.hurt_addition_value;
            case AttributeType.energy_up_rate:
                return (double)this.energy_up_rate;
            case AttributeType.energy_down_rate:
                return (double)this.energy_down_rate;
            case AttributeType.cup:
                return (double)this.cup;
            case AttributeType.revive_rate:
                return (double)this.revive_rate;
            case AttributeType.revive_hp_rate:
                return (double)this.revive_hp_rate;
            case AttributeType.revive_hp_value:
                return (double)this.revive_hp_value;
            case AttributeType.revive_energy_rate:
                return (double)this.revive_energy_rate;
            case AttributeType.revive_energy_total_rate:
                return (double)this.revive_energy_total_rate;
            case AttributeType.revive_energy_value:
                return (double)this.revive_energy_value;
            case AttributeType.skill_little_rate:
                return (double)this.skill_little_rate;
            case AttributeType.hold_rate:
                return (double)this.hold_rate;
            case AttributeType.anti_hold_rate:
                return (double)this.breakhold_rate;
            // This row has no career or redamage fields, so these three types always return 0
            // without logging.
            case AttributeType.career_final_atk:
                return 0.0;
            case AttributeType.career_final_def:
                return 0.0;
            case AttributeType.redamage_rate:
                return 0.0;
            case AttributeType.pvp_final_atk:
                return (double)this.pvp_final_atk;
            case AttributeType.pvp_final_def:
                return (double)this.pvp_final_def;
            case AttributeType.out_blood_rate:
                return (double)this.out_blood_rate;
            case AttributeType.hold_intensity:
                return (double)this.hold_intensity;
        }
        // A type not matched above ends here: an error naming the type is logged and 0 is
        // returned, so a missing mapping shows up as a zero stat instead of an exception.
        SuperDebug.LogError("获取配置静态属性出错,想要获取一个没有的属性值 : " + attributeType);
        return 0.0;
    }
}
