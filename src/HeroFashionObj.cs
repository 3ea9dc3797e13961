/*
 * Data row filled by HeroFashionObj_c.Init. It declares eleven ints, twelve int arrays, two
 * floats, two float arrays, twenty strings and four string arrays, plus the ID that Init assigns
 * through CsvBase.
 */
using UnityEngine;

public class HeroFashionObj : CsvBase
{
	public int nameId;

	public string name_mylook;

	public int fashion_lv;

	public string hero_fashion_name;

	public int hero_id;

	public int model;

	public float model_rate;

	public string[] camera_anim;

	public string pose_camera_anim;

	public int fashion_pose_effect;

	public int[] double_pose_effect;

	public int[] double_attack_effect;

	public int[] fashion_uniqueskills_effect;

	public int[] uniqueskills_hit_effect;

	public int[] fashion_minskill_effect;

	public string fashion_icon;

	public string[] fashion_attribute;

	public string icon;

	public string icon2;

	public string plan;

	public string fight_user_pic;

	public string card_library_pic;

	public float card_detail_scale;

	public string card_detail_pic;

	public string fight_boss_pic;

	public float[] fight_boss_pic_size;

	public string fight_boss_name;

	public int[] select_position1;

	public int[] select_position2;

	public string skill_name_bopian;

	public int hero_nor_cv;

	public string hero_nor_cv_act;

	public int[] hero_spe_cv;

	public string[] hero_spe_cv_act;

	public string[] hero_main_spe_cv_act;

	public int[] hero_main_spe_cv;

	public string image2;

	public int sound;

	public int[] taste_item;

	public int forever_item;

	public int is_sell;

	public string hero_fashion_text;

	public int[] hero_fashion_uni_position;

	public string share_bg;

	public string card_photo_bg;

	public string UR_special_effect;

	public string gacha_photo_effect;

	public int gacha_card_voice;

	public int position_amend;

	public int[] Interaction_sound_effects;

	public float[] hero_main_position;

	/// <summary>
	/// Build is empty, so every field declared here gets its value only from the reads in
	/// HeroFashionObj_c.Init.
	/// </summary>
	public override void Build()
	{
	}
}
