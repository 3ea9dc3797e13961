using UnityEngine;

/// <summary>
/// Shared arena settings. Arrays read from the file are never null but may be empty.
/// </summary>
public class RoomCommonObj : CsvBase
{
    

    /// <summary>
    /// Each string holds one '='-split entry as written to the file. They are not parsed here.
    /// </summary>
    public string[] min_sub_matchscore;//min_sub_matchscore [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public int default_matchscore;//default_matchscore;
    public int match_monster_tm;//match_monster_tm;
    public int[] match_monster_level;//match_monster_level;
    public int first_act;//first_act;
    public int select_hero_tm;//select_hero_tm;
    public int max_hero_num;//max_hero_num;
    public int monster_select_hero_tm;//monster_select_hero_tm;
    public int max_scence_hero_num;//max_scence_hero_num;
    public int max_embattle_tm;//max_embattle_tm;
    public int max_battle_wait_tm;//max_battle_wait_tm;
    public int max_battle_round;//max_battle_round;
    public int max_timeout_tm;//max_timeout_tm;
    public int min_pos;//min_pos;
    public int max_pos;//max_pos;
    public int recover_need_diamond;//recover_need_diamond;
    public int ladder_hero_lv;//ladder_hero_lv;
    public int ladder_hero_quality;//ladder_hero_quality;
    public int ladder_hero_star;//ladder_hero_star;
    public int ladder_equipment_lv;//ladder_equipment_lv;
    public int ladder_equipment_star;//ladder_equipment_star;
    public int ladder_equipment_quality;//ladder_equipment_quality;
    public int attribute_hero;//attribute_hero;
    /// <summary>
    /// attribute_develop and power_max are the only float columns and are read after the int
    /// arrays.
    /// </summary>
    public float attribute_develop;//attribute_develop;
    public float power_max;//power_max;
    public int timer_unit;//timer_unit;
    public int timer_duration;//timer_duration;
    public int timer_extra_cost;//timer_extra_cost;
    public int timer_extra_duration;//timer_extra_duration;
    public string[] timer_extra_award;//timer_extra_award [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public int ai_level;//ai_level;
    public int effective_score;//effective_score;
    public int battle_begin_weekid;//battle_begin_weekid;
    public int battle_end_weekid;//battle_end_weekid;
    public int match_score_inherit_rate;//match_score_inherit_rate;
    public int score_inherit_rate;//score_inherit_rate;
    public int[] personal_ranking_condition;//personal_ranking_condition [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public int personal_ranking_num;//personal_ranking_num;
    public int guild_ranking_num;//guild_ranking_num;
    public int chat_cd;//chat_cd;
    public int matching_time_max;//matching_time_max;
    public int add_vitality;//add_vitality;
    public int aptitude_color;//aptitude_color;
    public int match_level;//match_level;
    public int forepart_time;//forepart_time;
    public int backend_time;//backend_time;
    /// <summary>
    /// Array of strings. Each element is read with its own length prefix.
    /// </summary>
    public string[] battle_tm;//battle_tm [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public RoomCommonObj() { }

    public override void Build()
    {
    }
}
