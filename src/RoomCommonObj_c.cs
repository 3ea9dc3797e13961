/*
 * Deserializes the room settings into RoomCommonObj. Forty-one ints come first, then two int
 * arrays, two floats and three string arrays, each array preceded by its Int32 length. Every read
 * advances the same BinaryReader, so adding, dropping or reordering one read shifts all later
 * fields and garbles the row.
 */
using System.IO;

public class RoomCommonObj_c {
    public static void Init(RoomCommonObj _csv, BinaryReader _br){//Init
        _csv.add_vitality = _br.ReadInt32(); //add_vitality
        _csv.ai_level = _br.ReadInt32(); //ai_level
        _csv.aptitude_color = _br.ReadInt32(); //aptitude_color
        _csv.attribute_hero = _br.ReadInt32(); //attribute_hero
        _csv.backend_time = _br.ReadInt32(); //backend_time
        _csv.battle_begin_weekid = _br.ReadInt32(); //battle_begin_weekid
        _csv.battle_end_weekid = _br.ReadInt32(); //battle_end_weekid
        _csv.chat_cd = _br.ReadInt32(); //chat_cd
        _csv.default_matchscore = _br.ReadInt32(); //default_matchscore
        _csv.effective_score = _br.ReadInt32(); //effective_score
        _csv.first_act = _br.ReadInt32(); //first_act
        _csv.forepart_time = _br.ReadInt32(); //forepart_time
        _csv.guild_ranking_num = _br.ReadInt32(); //guild_ranking_num
        // The value in this slot, between guild_ranking_num and the ladder fields, lands in the
        // inherited ID; only its position decides that, not the trailing comment.
        _csv.ID = _br.ReadInt32(); //default_ai_level
        _csv.ladder_equipment_lv = _br.ReadInt32(); //ladder_equipment_lv
        _csv.ladder_equipment_quality = _br.ReadInt32(); //ladder_equipment_quality
        _csv.ladder_equipment_star = _br.ReadInt32(); //ladder_equipment_star
        _csv.ladder_hero_lv = _br.ReadInt32(); //ladder_hero_lv
        _csv.ladder_hero_quality = _br.ReadInt32(); //ladder_hero_quality
        _csv.ladder_hero_star = _br.ReadInt32(); //ladder_hero_star
        _csv.match_level = _br.ReadInt32(); //match_level
        _csv.match_monster_tm = _br.ReadInt32(); //match_monster_tm
        _csv.match_score_inherit_rate = _br.ReadInt32(); //match_score_inherit_rate
        _csv.matching_time_max = _br.ReadInt32(); //matching_time_max
        _csv.max_battle_round = _br.ReadInt32(); //max_battle_round
        _csv.max_battle_wait_tm = _br.ReadInt32(); //max_battle_wait_tm
        _csv.max_embattle_tm = _br.ReadInt32(); //max_embattle_tm
        _csv.max_hero_num = _br.ReadInt32(); //max_hero_num
        _csv.max_pos = _br.ReadInt32(); //max_pos
        _csv.max_scence_hero_num = _br.ReadInt32(); //max_scence_hero_num
        _csv.max_timeout_tm = _br.ReadInt32(); //max_timeout_tm
        _csv.min_pos = _br.ReadInt32(); //min_pos
        _csv.monster_select_hero_tm = _br.ReadInt32(); //monster_select_hero_tm
        _csv.personal_ranking_num = _br.ReadInt32(); //personal_ranking_num
        _csv.recover_need_diamond = _br.ReadInt32(); //recover_need_diamond
        _csv.score_inherit_rate = _br.ReadInt32(); //score_inherit_rate
        _csv.select_hero_tm = _br.ReadInt32(); //select_hero_tm
        _csv.timer_duration = _br.ReadInt32(); //timer_duration
        _csv.timer_extra_cost = _br.ReadInt32(); //timer_extra_cost
        _csv.timer_extra_duration = _br.ReadInt32(); //timer_extra_duration
        _csv.timer_unit = _br.ReadInt32(); //timer_unit
        {//match_monster_level
        // Each array block reads a length and allocates exactly that many elements; a length of 0
        // yields an empty array rather than null, and a negative length makes the allocation throw
        // OverflowException.
        int len=_br.ReadInt32();
        _csv.match_monster_level = new int[len];
        // For example, a stored length of 3 followed by 5, 10, 15 gives match_monster_level {5,
        // 10, 15} and leaves the reader just past the 15.
        for(int i = 0; i< len ; i++){
           _csv.match_monster_level[i]= _br.ReadInt32();
        }
        }

        {//personal_ranking_condition [ JsonField ( AsArray = true , SplitString = '=' ) ]
        // personal_ranking_condition is stored as plain ints; no string splitting happens in this
        // method.
        int len=_br.ReadInt32();
        _csv.personal_ranking_condition = new int[len];
        for(int i = 0; i< len ; i++){
           _csv.personal_ranking_condition[i]= _br.ReadInt32();
        }
        }

        // The two floats sit between the int arrays and the string arrays, each read as a 4-byte
        // IEEE single.
        _csv.attribute_develop = _br.ReadSingle(); //attribute_develop
        _csv.power_max = _br.ReadSingle(); //power_max
        {//battle_tm [ JsonField ( AsArray = true , SplitString = '=' ) ]
        // String arrays use the same length prefix, and each element is itself a length-prefixed
        // string.
        int len=_br.ReadInt32();
        _csv.battle_tm = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.battle_tm[i]= _br.ReadString();
        }
        }

        {//min_sub_matchscore [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.min_sub_matchscore = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.min_sub_matchscore[i]= _br.ReadString();
        }
        }

        {//timer_extra_award [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.timer_extra_award = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.timer_extra_award[i]= _br.ReadString();
        }
        }
 
    // Fix runs once, after every field including the trailing arrays is populated.
    _csv.Fix();

    }
}
