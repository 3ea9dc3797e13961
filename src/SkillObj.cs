/*
 * Holds one skill row whose fields SkillObj_c.Init fills, and in Build turns two id lists into
 * object arrays. Build walks buff_list and injure_effect_list index by index, so each result has
 * the same length and order as its source. For example, a buff_list of two strings yields
 * BuffGroupObj entries at indexes 0 and 1. Build reads .Length on both source arrays, so Init must
 * run first; Init leaves them as arrays, empty when the record held a zero count.
 */
using UnityEngine;

public class SkillObj : CsvBase
{
	//Your Script Code
	public string skill_dec;
	public bool skill_type_desc;
	public string nameId;
	public string icon;
	public string desc_id_skill;
	public string desc_id;

	public int attack_type;
	
	public int skill_type;

	public int[] damage_decrease;

	public int damage_num;

	public int atk_energy_change;

	// å‡»åé¢ç»æå·²
	public string skill_bopian;
	public string bopian_name;

	//è§è²posåå¦
	public bool has_pose;
	public bool has_after_pose;

	public int move_type;
	public float advance_speed;
	public string move_action;
	public int move_effect;
	public int teleposrting_effect_place;
	public int teleposrting_effect_goal;

	public int position_type;

	// ææ³ä¸­å¿ç¹
	public int point_type;
	// åç§»ç±»å
	public int offset_type;
	// åç§»å¼
	public float offset_num;

	public int pose_type;
	// ä½ç½®ç±»å
	public int pose_type_posi;

	public int back_type;
	public float back_speed;
	public string back_action;
	public int back_effect;

	public string [] attack_action;
	public string special_attack_action;

	public int special_attack_effectId;
	public int[] attack_material_effectId;
	public int special_attack_material_effectId;

    public int[] hit_distribute;


	public int[] hit_sound_effectId;
	public int[] special_hit_sound_effectId;

	public int[] injure_point_list;
	public int[] special_injure_point_list;

	public int[] injure_effect_list;

	public int play_injure_effect;

	public int[] special_injure_effect_list;

	public string[] hit_pose;
	public string[] special_hit_pose;
	public string[] defend_pose;
	public string[] special_defend_pose;




	/// <summary>
	/// èå´ç¸å³
	/// </summary>
	public bool is_target_random;

    /// <summary>
    /// ç®æ ç±»å
    /// </summary>
    public int target_type;
    /// <summary>
    /// ç®æ ä½ç½®
    /// </summary>
    public int target_area;


	/// <summary>
	/// ç®æ æ°é
	/// </summary>
	public int target_num;


	// å¾ææè¿å¶ä»ä¼¤å®³çæ¯
	public int other_damage_rate;


	/// <summary>
	/// ä¼¤å®³ç¸å³ï¼ç´æ¥å¹è·
	/// </summary>
	public float attack_value;


	public float attack_value_k;
	public float attack_value_b;

	/// <summary>
	/// æç¡®ä¼¤å®³ç¸å³
	/// </summary>
		public float attack_rate;

		public float attack_rate_k;
		public float attack_rate_b;



	/// <summary>
	/// å±æ§å¯¹æ
	/// </summary>
	public int target_attribute;


	public int attribute_type;

	public int target_career;
	public int target_sex;
	public int target_pai;
	public int[] attack_extra_career;
	public int[] attack_extra_sex;
	public int[] attack_extra_pai;



	// ææ»buff
	public string[] buff_list;
	public int[] buff_list_lock;



		/// <summary>
		/// ç­çº§åçŸ
		/// </summary>
	public string[] level_change;


	public int double_skill;

	// æ¥è¿ææ¯ååå»
    public EffectObj[] injure_effect_obj_list;
    /// <summary>
    /// Neither this nor injure_effect_obj_list is read from the record; both are filled by Build
    /// from the id lists above.
    /// </summary>
    public AssemblyCSharp.BuffGroupObj[] buff_groupObj_list;

	/// <summary>
	/// This is an empty override, so the Fix call at the end of SkillObj_c.Init changes nothing for
	/// skills.
	/// </summary>
	public override void Fix()
	{

	}

	public override void Build()
	{

	    // The array is rebuilt on each call, so calling Build twice replaces the previous entries
	    // rather than appending to them.
	    buff_groupObj_list = new AssemblyCSharp.BuffGroupObj[buff_list.Length];

	    for (int i = 0; i < buff_list.Length; i++)
	    {

            buff_groupObj_list[i] = new AssemblyCSharp.BuffGroupObj(buff_list[i]);
	    }

        injure_effect_obj_list = new EffectObj[injure_effect_list.Length];
        for (int i = 0; i < injure_effect_list.Length; i++)
        {
            // Each entry holds whatever GetData returns for that id at the moment Build runs, so
            // the result depends on when Build is called.
            injure_effect_obj_list[i] = StaticData.GetData<EffectObj>(injure_effect_list[i]);
        }
	}
}
//end of file
