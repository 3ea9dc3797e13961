/*
 * Fills one CommonObj from a binary stream by reading its values in a fixed order: 189 scalar
 * ints, 149 count-prefixed int arrays, 30 floats, 12 count-prefixed float arrays, 7 strings and 14
 * count-prefixed string arrays. It then calls the object's Fix method. The stream carries no field
 * names, tags or lengths for the record as a whole. Each value's meaning therefore comes only from
 * its position, and this reading order must match the order in which the data was written, byte
 * for byte. All state lives in the CommonObj and BinaryReader passed in, so separate calls share
 * nothing.
 */
using System.IO;

/// <summary>
/// Holds a constructor that does nothing and the static Init loader, so an instance carries no
/// state of its own. Init writes straight into the caller's CommonObj, so the filled object stays
/// with the caller. The same object can be refilled by calling Init again, which assigns every
/// listed scalar anew and replaces each array field with a newly allocated array of the stream's
/// length.
/// </summary>
public class CommonObj_c
{
    /// <summary>
    /// Sets nothing; loading goes entirely through the static Init, which needs no instance of this
    /// class.
    /// </summary>
    public CommonObj_c()
    {
    }

    /// <summary>
    /// Reads one complete record from _br into _csv, one field at a time. Each BinaryReader call
    /// advances the stream, so the next call starts where the last one stopped. Scalars are
    /// assigned directly. Every array is read as a signed 32-bit count followed by that many
    /// elements of the array's type. _br must be positioned at the first byte of the record.
    /// Nothing is validated. A truncated stream throws EndOfStreamException partway through,
    /// leaving the earlier fields of _csv overwritten, the later ones as they were, and Fix not
    /// called.
    /// </summary>
    public static void Init(CommonObj _csv, BinaryReader _br)
    {
        // ReadInt32 consumes four bytes, least significant first. The first scalar therefore sits
        // at offset 0 of the record and each later scalar at the next multiple of four; the bytes
        // 2A 00 00 00, for example, give 42. No range check is applied anywhere in this run, so
        // zero and negative values are stored exactly as written.
        _csv.advertisement_max = _br.ReadInt32();
        // atk_k follows at offset 4. Swapping any two adjacent reads in this block still parses
        // without error, because every slot is the same four-byte int, but the two values silently
        // land in each other's fields.
        _csv.atk_k = _br.ReadInt32();
        _csv.automatic_sign_playerlevel = _br.ReadInt32();
        _csv.box_token_id = _br.ReadInt32();
        _csv.buy_engiry_amount = _br.ReadInt32();
        // The career values come in b-then-k order for each of atk, def and ski, as six ints at
        // offsets 20 through 40. The writer must emit them in this same interleaved order, or each
        // value ends up in a neighbouring field.
        _csv.career_atk_b = _br.ReadInt32();
        _csv.career_atk_k = _br.ReadInt32();
        _csv.career_def_b = _br.ReadInt32();
        _csv.career_def_k = _br.ReadInt32();
        _csv.career_ski_b = _br.ReadInt32();
        _csv.career_ski_k = _br.ReadInt32();
        _csv.challenge_new_cd = _br.ReadInt32();
        // Clone_3, Clone_4 and Clone_5 take three consecutive slots at offsets 48, 52 and 56.
        // Their place between challenge_new_cd and combo_weight is fixed by the stream layout, not
        // by how the names are spelled or capitalised.
        _csv.Clone_3 = _br.ReadInt32();
        _csv.Clone_4 = _br.ReadInt32();
        _csv.Clone_5 = _br.ReadInt32();
        _csv.combo_weight = _br.ReadInt32();
        _csv.consume_ladder_coin = _br.ReadInt32();
        _csv.consume_tower_coin = _br.ReadInt32();
        _csv.corps_study_atk = _br.ReadInt32();
        _csv.corps_study_break = _br.ReadInt32();
        _csv.corps_study_break_intensity = _br.ReadInt32();
        _csv.corps_study_cri = _br.ReadInt32();
        _csv.corps_study_cri_intensity = _br.ReadInt32();
        _csv.corps_study_def = _br.ReadInt32();
        _csv.corps_study_final_atk = _br.ReadInt32();
        _csv.corps_study_hp = _br.ReadInt32();
        _csv.corps_study_skill_big = _br.ReadInt32();
        _csv.corps_unlock_lv = _br.ReadInt32();
        // The three damage limits for atk, def and ski are read at offsets 112, 116 and 120, in
        // the same atk/def/ski order used by the career values above.
        _csv.damage_atk_limit = _br.ReadInt32();
        _csv.damage_def_limit = _br.ReadInt32();
        _csv.damage_ski_limit = _br.ReadInt32();
        _csv.def_m = _br.ReadInt32();
        _csv.defeated_guide = _br.ReadInt32();
        _csv.down_equipstar_need = _br.ReadInt32();
        // drift_cd and drift_time are stored exactly as written, at offsets 136 and 140. Init
        // applies no unit conversion or scaling to them or to any other cd or time value in this
        // block.
        _csv.drift_cd = _br.ReadInt32();
        _csv.drift_time = _br.ReadInt32();
        // elite_drop_denominator is read before elite_drop_numerator, at offsets 144 and 148.
        // Reversing these two lines would load each value into the other field and still parse
        // cleanly, since both are plain ints.
        _csv.elite_drop_denominator = _br.ReadInt32();
        _csv.elite_drop_numerator = _br.ReadInt32();
        _csv.elite_man = _br.ReadInt32();
        _csv.energy_max = _br.ReadInt32();
        _csv.equip_consume_ratio = _br.ReadInt32();
        _csv.equip_development_token_itemid = _br.ReadInt32();
        _csv.equip_op_vip_lvl = _br.ReadInt32();
        // exp_level_cd and exp_level_time form the first of several cd/time pairs; gold, pool and
        // woman repeat the pattern further down, and virtual_cd/virtual_time use it too. In each
        // pair the cd value is read first. No relation between the two values is enforced here.
        _csv.exp_level_cd = _br.ReadInt32();
        _csv.exp_level_time = _br.ReadInt32();
        _csv.fashion_compensate = _br.ReadInt32();
        _csv.fashion_compensate_01 = _br.ReadInt32();
        _csv.first_charge_id = _br.ReadInt32();
        _csv.found_society = _br.ReadInt32();
        _csv.free_open_box_num = _br.ReadInt32();
        // The gem group, from gem_price_item to gem_token_id, occupies offsets 200 to 212. The
        // gold group with the same suffixes sits later, at 240 to 252. Each is four independent
        // ints, so one group can change layout without moving the other's names, only their
        // offsets.
        _csv.gem_price_item = _br.ReadInt32();
        _csv.gem_price_num = _br.ReadInt32();
        _csv.gem_single_price_num = _br.ReadInt32();
        _csv.gem_token_id = _br.ReadInt32();
        _csv.gene_given_time = _br.ReadInt32();
        _csv.gene_point_value = _br.ReadInt32();
        _csv.gold_free_num = _br.ReadInt32();
        _csv.gold_free_time = _br.ReadInt32();
        _csv.gold_level_cd = _br.ReadInt32();
        _csv.gold_level_time = _br.ReadInt32();
        _csv.gold_price_item = _br.ReadInt32();
        _csv.gold_price_num = _br.ReadInt32();
        _csv.gold_single_price_num = _br.ReadInt32();
        _csv.gold_token_id = _br.ReadInt32();
        _csv.grade_op_vip_lvl = _br.ReadInt32();
        _csv.guide_first_charge = _br.ReadInt32();
        _csv.guild_exchange_get_times = _br.ReadInt32();
        _csv.guild_exchange_send_times = _br.ReadInt32();
        _csv.hero_fate_envelope_num = _br.ReadInt32();
        _csv.hero_fate_mail_initialnum = _br.ReadInt32();
        _csv.hero_fate_opencondition = _br.ReadInt32();
        // hero_fate_probability_1 through _4 are four separate ints at offsets 284 to 296, not an
        // array. Their number is fixed by this code, so adding a fifth needs a new line here at
        // the writer's matching position, and every later offset then moves by four bytes.
        _csv.hero_fate_probability_1 = _br.ReadInt32();
        _csv.hero_fate_probability_2 = _br.ReadInt32();
        _csv.hero_fate_probability_3 = _br.ReadInt32();
        _csv.hero_fate_probability_4 = _br.ReadInt32();
        _csv.hero_fate_progressnum = _br.ReadInt32();
        _csv.history_point_coefficient = _br.ReadInt32();
        _csv.hp_add_power = _br.ReadInt32();
        _csv.hurt_floor = _br.ReadInt32();
        _csv.hurt_top = _br.ReadInt32();
        // ID is not at the front of the record. Eighty ints come before it, so it is read from
        // byte 320. Anything that needs the ID before a full parse would have to skip those 320
        // bytes first, because Init reads it only in sequence.
        _csv.ID = _br.ReadInt32();
        _csv.kasumi_instead = _br.ReadInt32();
        _csv.killman_get_energy = _br.ReadInt32();
        _csv.ladder_equipment_lv = _br.ReadInt32();
        _csv.ladder_equipment_star = _br.ReadInt32();
        _csv.ladder_hero_lv = _br.ReadInt32();
        _csv.ladder_hero_quality = _br.ReadInt32();
        _csv.ladder_hero_star = _br.ReadInt32();
        _csv.loading_text_exchange = _br.ReadInt32();
        _csv.loading_tips_max_num = _br.ReadInt32();
        _csv.mail_reborn_level = _br.ReadInt32();
        _csv.max_phy = _br.ReadInt32();
        _csv.max_player_level = _br.ReadInt32();
        _csv.mobai_convert_gold = _br.ReadInt32();
        _csv.one_gem_price = _br.ReadInt32();
        _csv.one_gold_price = _br.ReadInt32();
        _csv.open_box_lucky = _br.ReadInt32();
        _csv.open_box_price = _br.ReadInt32();
        _csv.original_price = _br.ReadInt32();
        _csv.pool_level_cd = _br.ReadInt32();
        _csv.pool_level_time = _br.ReadInt32();
        _csv.pool_sweep = _br.ReadInt32();
        _csv.pool_sweep_island_id = _br.ReadInt32();
        _csv.power_daimond_num = _br.ReadInt32();
        _csv.power_recover = _br.ReadInt32();
        _csv.power_transform_skill_big = _br.ReadInt32();
        _csv.practice_op_vip_lvl = _br.ReadInt32();
        _csv.prepare_back_fight = _br.ReadInt32();
        _csv.prepare_forepart_fight = _br.ReadInt32();
        // pve_buy_challenge is followed by thirteen adjacent pvp_ values, from
        // pvp_challenge_ticket at offset 440 to pvp_win_integral at 488. Integral, score and gold
        // amounts among them are raw ints with no sign or range checks.
        _csv.pve_buy_challenge = _br.ReadInt32();
        _csv.pvp_challenge_ticket = _br.ReadInt32();
        _csv.pvp_constend_limit = _br.ReadInt32();
        _csv.pvp_free_challenge = _br.ReadInt32();
        _csv.pvp_free_refresh = _br.ReadInt32();
        _csv.pvp_level_score = _br.ReadInt32();
        _csv.pvp_limit_time = _br.ReadInt32();
        _csv.pvp_lose_integral = _br.ReadInt32();
        _csv.pvp_mobai_gold = _br.ReadInt32();
        _csv.pvp_none_cd_level = _br.ReadInt32();
        _csv.pvp_skip_level = _br.ReadInt32();
        _csv.pvp_songhua_gold = _br.ReadInt32();
        _csv.pvp_title_itemid = _br.ReadInt32();
        _csv.pvp_win_integral = _br.ReadInt32();
        _csv.question_lv = _br.ReadInt32();
        _csv.reborn_gene = _br.ReadInt32();
        // reset_time is read at offset 500 as a plain int. Its interpretation is left entirely to
        // later code, since Init only copies the four bytes into the field.
        _csv.reset_time = _br.ReadInt32();
        _csv.roll_card_ship_cost = _br.ReadInt32();
        _csv.round_num_pve = _br.ReadInt32();
        _csv.same_type_limit = _br.ReadInt32();
        _csv.skill_point_change = _br.ReadInt32();
        _csv.skill_tree_bisha = _br.ReadInt32();
        _csv.skill_tree_tian = _br.ReadInt32();
        _csv.skill_tree_xiao = _br.ReadInt32();
        _csv.society_battle_rest = _br.ReadInt32();
        _csv.society_battle_round = _br.ReadInt32();
        _csv.society_chairman_auto_change_days = _br.ReadInt32();
        _csv.society_change_name = _br.ReadInt32();
        _csv.society_contribute_time = _br.ReadInt32();
        _csv.society_enter_num_perday = _br.ReadInt32();
        _csv.society_treasure_boss_time = _br.ReadInt32();
        _csv.society_unlock_lv = _br.ReadInt32();
        _csv.songhua_convert_gold = _br.ReadInt32();
        _csv.speak_cd = _br.ReadInt32();
        _csv.speak_lv = _br.ReadInt32();
        _csv.special_num = _br.ReadInt32();
        _csv.star_box_token_id = _br.ReadInt32();
        _csv.star_free_open_box_num = _br.ReadInt32();
        // The star_ open-box values alternate by suffix: lucky01, lucky02, price01, price02, and
        // so on. They are not grouped with all 01 values first. A writer that emits one variant's
        // values together would shift these pairs into the wrong fields.
        _csv.star_open_box_lucky01 = _br.ReadInt32();
        _csv.star_open_box_lucky02 = _br.ReadInt32();
        _csv.star_open_box_price01 = _br.ReadInt32();
        _csv.star_open_box_price02 = _br.ReadInt32();
        _csv.star_ten_open_box01 = _br.ReadInt32();
        _csv.star_ten_open_box02 = _br.ReadInt32();
        _csv.star_ticket_develop_num01 = _br.ReadInt32();
        _csv.star_ticket_develop_num02 = _br.ReadInt32();
        _csv.star_ticket_single_develop_num01 = _br.ReadInt32();
        _csv.star_ticket_single_develop_num02 = _br.ReadInt32();
        // star2_sweep_viplv is read after every star_ value rather than next to them, at offset
        // 628. Its slot is determined by the stream, so code that adds star_ values must keep it
        // after them.
        _csv.star2_sweep_viplv = _br.ReadInt32();
        _csv.starstone_lv_consume = _br.ReadInt32();
        _csv.starstone_notice_star = _br.ReadInt32();
        _csv.starstone_storage_limit = _br.ReadInt32();
        _csv.starstone_storage_prompt = _br.ReadInt32();
        _csv.strong_gene = _br.ReadInt32();
        _csv.strong_tips_appear = _br.ReadInt32();
        _csv.strong_tips_time = _br.ReadInt32();
        _csv.syjyp_first = _br.ReadInt32();
        // syjyp_first and syjyp_max are ints in this block. The other syjyp_ values (acc,
        // limit_time, unit_time) are read later as floats, so the writer has to split this family
        // across the two typed sections.
        _csv.syjyp_max = _br.ReadInt32();
        _csv.ten_gem_price = _br.ReadInt32();
        _csv.ten_gold_price = _br.ReadInt32();
        _csv.ten_open_box = _br.ReadInt32();
        _csv.ticket_develop_num = _br.ReadInt32();
        _csv.ticket_single_develop_num = _br.ReadInt32();
        _csv.tower_limit_level = _br.ReadInt32();
        _csv.train_by_others = _br.ReadInt32();
        _csv.train_others = _br.ReadInt32();
        _csv.train_period = _br.ReadInt32();
        _csv.turn_name_cost = _br.ReadInt32();
        // user_currency_limit and user_energy_limit sit at offsets 708 and 712. Like every scalar
        // here, they are only stored by Init and are not enforced or checked against anything.
        _csv.user_currency_limit = _br.ReadInt32();
        _csv.user_energy_limit = _br.ReadInt32();
        _csv.vice_chairman = _br.ReadInt32();
        _csv.vip_available_number = _br.ReadInt32();
        _csv.vip_level = _br.ReadInt32();
        _csv.virtual_cd = _br.ReadInt32();
        _csv.virtual_time = _br.ReadInt32();
        _csv.wave_change_energy = _br.ReadInt32();
        _csv.weak_guide_level = _br.ReadInt32();
        _csv.wnsp_limit = _br.ReadInt32();
        _csv.woman_level_cd = _br.ReadInt32();
        // woman_level_time is the 189th and last scalar int, occupying bytes 752 to 755, so the
        // scalar block is exactly 756 bytes and the first array count starts at offset 756.
        _csv.woman_level_time = _br.ReadInt32();
        // This is the first count-prefixed array, and its count is read at offset 756 as a signed
        // int. If the count is 2, the elements are at 760 and 764 and the next count at 768. If
        // the count is 0, only the four count bytes are consumed and the field receives an empty
        // array rather than null.
        int albumScoreObserveCount = _br.ReadInt32();
        // The array is sized from the count before any element is read. A negative count makes
        // this allocation throw OverflowException. A very large count is allocated in full first
        // and then fails with EndOfStreamException once the data runs out. Either exception leaves
        // Init.
        _csv.album_score_observe = new int[albumScoreObserveCount];
        // The zero assigned here is overwritten by the for initializer that follows, and the
        // variable serves only as the loop index.
        int albumScoreObserveIndex = 0;
        for (albumScoreObserveIndex = 0; albumScoreObserveIndex < albumScoreObserveCount; albumScoreObserveIndex++)
        {
            // Elements are stored in stream order, so index 0 is the first value after the count.
            // Each element takes four bytes, making the whole array 4 + 4 × count bytes; a
            // three-element array, for instance, uses 16.
            _csv.album_score_observe[albumScoreObserveIndex] = _br.ReadInt32();
        }

        // Every int array from here to world_have_region uses the same layout: count, then
        // elements. Because lengths vary from record to record, no later field has a fixed offset.
        // Its position depends on the counts of all arrays before it, so a single wrong count
        // misaligns everything after it.
        int areaDayawardMopupCount = _br.ReadInt32();
        _csv.area_dayaward_mopup = new int[areaDayawardMopupCount];
        int areaDayawardMopupIndex = 0;
        for (areaDayawardMopupIndex = 0; areaDayawardMopupIndex < areaDayawardMopupCount; areaDayawardMopupIndex++)
        {
            _csv.area_dayaward_mopup[areaDayawardMopupIndex] = _br.ReadInt32();
        }

        // array_interface is read like the others. The element values are copied as they are, with
        // no check for duplicates, ordering or range.
        int arrayInterfaceCount = _br.ReadInt32();
        _csv.array_interface = new int[arrayInterfaceCount];
        int arrayInterfaceIndex = 0;
        for (arrayInterfaceIndex = 0; arrayInterfaceIndex < arrayInterfaceCount; arrayInterfaceIndex++)
        {
            _csv.array_interface[arrayInterfaceIndex] = _br.ReadInt32();
        }

        int attackTargetEffectCount = _br.ReadInt32();
        _csv.attack_target_effect = new int[attackTargetEffectCount];
        int attackTargetEffectIndex = 0;
        for (attackTargetEffectIndex = 0; attackTargetEffectIndex < attackTargetEffectCount; attackTargetEffectIndex++)
        {
            _csv.attack_target_effect[attackTargetEffectIndex] = _br.ReadInt32();
        }

        // The two attribute_b arrays each carry their own count. This code therefore allows
        // attribute_b_appear and attribute_b_lv to have different lengths, and any pairing by
        // index must rely on the data itself.
        int attributeBAppearCount = _br.ReadInt32();
        _csv.attribute_b_appear = new int[attributeBAppearCount];
        int attributeBAppearIndex = 0;
        for (attributeBAppearIndex = 0; attributeBAppearIndex < attributeBAppearCount; attributeBAppearIndex++)
        {
            _csv.attribute_b_appear[attributeBAppearIndex] = _br.ReadInt32();
        }

        int attributeBLvCount = _br.ReadInt32();
        _csv.attribute_b_lv = new int[attributeBLvCount];
        int attributeBLvIndex = 0;
        for (attributeBLvIndex = 0; attributeBLvIndex < attributeBLvCount; attributeBLvIndex++)
        {
            _csv.attribute_b_lv[attributeBLvIndex] = _br.ReadInt32();
        }

        // buy_material_equipment is the last array before the camera run. Its count still comes
        // from the stream, so even an unused or empty entry costs four bytes.
        int buyMaterialEquipmentCount = _br.ReadInt32();
        _csv.buy_material_equipment = new int[buyMaterialEquipmentCount];
        int buyMaterialEquipmentIndex = 0;
        for (buyMaterialEquipmentIndex = 0; buyMaterialEquipmentIndex < buyMaterialEquipmentCount; buyMaterialEquipmentIndex++)
        {
            _csv.buy_material_equipment[buyMaterialEquipmentIndex] = _br.ReadInt32();
        }

        // The camera arrays start here: 114 consecutive int arrays, all read with the same
        // count-then-elements pattern. They appear in the text order of their names (camera1,
        // camera10, camera1000, camera10001, …), not numeric order, and the stream must follow
        // that order. A new cameraN block has to go exactly where the writer emits it.
        int camera1Count = _br.ReadInt32();
        _csv.camera1 = new int[camera1Count];
        int camera1Index = 0;
        for (camera1Index = 0; camera1Index < camera1Count; camera1Index++)
        {
            _csv.camera1[camera1Index] = _br.ReadInt32();
        }

        int camera10Count = _br.ReadInt32();
        _csv.camera10 = new int[camera10Count];
        int camera10Index = 0;
        for (camera10Index = 0; camera10Index < camera10Count; camera10Index++)
        {
            _csv.camera10[camera10Index] = _br.ReadInt32();
        }

        // camera1000 comes before camera10001 to camera10007 and before camera1001. Comparing the
        // names as text puts the shorter 1000 ahead of its 1000x extensions, so numeric neighbours
        // can be far apart in the stream.
        int camera1000Count = _br.ReadInt32();
        _csv.camera1000 = new int[camera1000Count];
        int camera1000Index = 0;
        for (camera1000Index = 0; camera1000Index < camera1000Count; camera1000Index++)
        {
            _csv.camera1000[camera1000Index] = _br.ReadInt32();
        }

        // camera10001 through camera10007 form a run of seven arrays. Each has its own count, so
        // one record may hold an empty camera10003 while its neighbours have values, and each
        // empty one still takes four bytes.
        int camera10001Count = _br.ReadInt32();
        _csv.camera10001 = new int[camera10001Count];
        int camera10001Index = 0;
        for (camera10001Index = 0; camera10001Index < camera10001Count; camera10001Index++)
        {
            _csv.camera10001[camera10001Index] = _br.ReadInt32();
        }

        int camera10002Count = _br.ReadInt32();
        _csv.camera10002 = new int[camera10002Count];
        int camera10002Index = 0;
        for (camera10002Index = 0; camera10002Index < camera10002Count; camera10002Index++)
        {
            _csv.camera10002[camera10002Index] = _br.ReadInt32();
        }

        int camera10003Count = _br.ReadInt32();
        _csv.camera10003 = new int[camera10003Count];
        int camera10003Index = 0;
        for (camera10003Index = 0; camera10003Index < camera10003Count; camera10003Index++)
        {
            _csv.camera10003[camera10003Index] = _br.ReadInt32();
        }

        int camera10004Count = _br.ReadInt32();
        _csv.camera10004 = new int[camera10004Count];
        int camera10004Index = 0;
        for (camera10004Index = 0; camera10004Index < camera10004Count; camera10004Index++)
        {
            _csv.camera10004[camera10004Index] = _br.ReadInt32();
        }

        int camera10005Count = _br.ReadInt32();
        _csv.camera10005 = new int[camera10005Count];
        int camera10005Index = 0;
        for (camera10005Index = 0; camera10005Index < camera10005Count; camera10005Index++)
        {
            _csv.camera10005[camera10005Index] = _br.ReadInt32();
        }

        int camera10006Count = _br.ReadInt32();
        _csv.camera10006 = new int[camera10006Count];
        int camera10006Index = 0;
        for (camera10006Index = 0; camera10006Index < camera10006Count; camera10006Index++)
        {
            _csv.camera10006[camera10006Index] = _br.ReadInt32();
        }

        int camera10007Count = _br.ReadInt32();
        _csv.camera10007 = new int[camera10007Count];
        int camera10007Index = 0;
        for (camera10007Index = 0; camera10007Index < camera10007Count; camera10007Index++)
        {
            _csv.camera10007[camera10007Index] = _br.ReadInt32();
        }

        // camera1001 follows camera10007 rather than camera1000. A reader rebuilt in numeric order
        // would pair every array in this region with another array's bytes.
        int camera1001Count = _br.ReadInt32();
        _csv.camera1001 = new int[camera1001Count];
        int camera1001Index = 0;
        for (camera1001Index = 0; camera1001Index < camera1001Count; camera1001Index++)
        {
            _csv.camera1001[camera1001Index] = _br.ReadInt32();
        }

        int camera1002Count = _br.ReadInt32();
        _csv.camera1002 = new int[camera1002Count];
        int camera1002Index = 0;
        for (camera1002Index = 0; camera1002Index < camera1002Count; camera1002Index++)
        {
            _csv.camera1002[camera1002Index] = _br.ReadInt32();
        }

        int camera1003Count = _br.ReadInt32();
        _csv.camera1003 = new int[camera1003Count];
        int camera1003Index = 0;
        for (camera1003Index = 0; camera1003Index < camera1003Count; camera1003Index++)
        {
            _csv.camera1003[camera1003Index] = _br.ReadInt32();
        }

        int camera1004Count = _br.ReadInt32();
        _csv.camera1004 = new int[camera1004Count];
        int camera1004Index = 0;
        for (camera1004Index = 0; camera1004Index < camera1004Count; camera1004Index++)
        {
            _csv.camera1004[camera1004Index] = _br.ReadInt32();
        }

        int camera1005Count = _br.ReadInt32();
        _csv.camera1005 = new int[camera1005Count];
        int camera1005Index = 0;
        for (camera1005Index = 0; camera1005Index < camera1005Count; camera1005Index++)
        {
            _csv.camera1005[camera1005Index] = _br.ReadInt32();
        }

        int camera1006Count = _br.ReadInt32();
        _csv.camera1006 = new int[camera1006Count];
        int camera1006Index = 0;
        for (camera1006Index = 0; camera1006Index < camera1006Count; camera1006Index++)
        {
            _csv.camera1006[camera1006Index] = _br.ReadInt32();
        }

        int camera1007Count = _br.ReadInt32();
        _csv.camera1007 = new int[camera1007Count];
        int camera1007Index = 0;
        for (camera1007Index = 0; camera1007Index < camera1007Count; camera1007Index++)
        {
            _csv.camera1007[camera1007Index] = _br.ReadInt32();
        }

        // camera101 to camera106 come after all the four-digit and five-digit names beginning with
        // 100. If camera101 held three values, it would use 16 bytes, and camera102's count would
        // start right after them.
        int camera101Count = _br.ReadInt32();
        _csv.camera101 = new int[camera101Count];
        int camera101Index = 0;
        for (camera101Index = 0; camera101Index < camera101Count; camera101Index++)
        {
            _csv.camera101[camera101Index] = _br.ReadInt32();
        }

        int camera102Count = _br.ReadInt32();
        _csv.camera102 = new int[camera102Count];
        int camera102Index = 0;
        for (camera102Index = 0; camera102Index < camera102Count; camera102Index++)
        {
            _csv.camera102[camera102Index] = _br.ReadInt32();
        }

        int camera103Count = _br.ReadInt32();
        _csv.camera103 = new int[camera103Count];
        int camera103Index = 0;
        for (camera103Index = 0; camera103Index < camera103Count; camera103Index++)
        {
            _csv.camera103[camera103Index] = _br.ReadInt32();
        }

        int camera104Count = _br.ReadInt32();
        _csv.camera104 = new int[camera104Count];
        int camera104Index = 0;
        for (camera104Index = 0; camera104Index < camera104Count; camera104Index++)
        {
            _csv.camera104[camera104Index] = _br.ReadInt32();
        }

        int camera105Count = _br.ReadInt32();
        _csv.camera105 = new int[camera105Count];
        int camera105Index = 0;
        for (camera105Index = 0; camera105Index < camera105Count; camera105Index++)
        {
            _csv.camera105[camera105Index] = _br.ReadInt32();
        }

        int camera106Count = _br.ReadInt32();
        _csv.camera106 = new int[camera106Count];
        int camera106Index = 0;
        for (camera106Index = 0; camera106Index < camera106Count; camera106Index++)
        {
            _csv.camera106[camera106Index] = _br.ReadInt32();
        }

        // camera20 follows camera106 because its first digit is higher, and the 2xxxx run then
        // repeats the same structure as the 1xxxx run: camera20001 to 20007, then 2001, 2002, then
        // 201 to 204.
        int camera20Count = _br.ReadInt32();
        _csv.camera20 = new int[camera20Count];
        int camera20Index = 0;
        for (camera20Index = 0; camera20Index < camera20Count; camera20Index++)
        {
            _csv.camera20[camera20Index] = _br.ReadInt32();
        }

        int camera20001Count = _br.ReadInt32();
        _csv.camera20001 = new int[camera20001Count];
        int camera20001Index = 0;
        for (camera20001Index = 0; camera20001Index < camera20001Count; camera20001Index++)
        {
            _csv.camera20001[camera20001Index] = _br.ReadInt32();
        }

        int camera20002Count = _br.ReadInt32();
        _csv.camera20002 = new int[camera20002Count];
        int camera20002Index = 0;
        for (camera20002Index = 0; camera20002Index < camera20002Count; camera20002Index++)
        {
            _csv.camera20002[camera20002Index] = _br.ReadInt32();
        }

        int camera20003Count = _br.ReadInt32();
        _csv.camera20003 = new int[camera20003Count];
        int camera20003Index = 0;
        for (camera20003Index = 0; camera20003Index < camera20003Count; camera20003Index++)
        {
            _csv.camera20003[camera20003Index] = _br.ReadInt32();
        }

        int camera20004Count = _br.ReadInt32();
        _csv.camera20004 = new int[camera20004Count];
        int camera20004Index = 0;
        for (camera20004Index = 0; camera20004Index < camera20004Count; camera20004Index++)
        {
            _csv.camera20004[camera20004Index] = _br.ReadInt32();
        }

        int camera20005Count = _br.ReadInt32();
        _csv.camera20005 = new int[camera20005Count];
        int camera20005Index = 0;
        for (camera20005Index = 0; camera20005Index < camera20005Count; camera20005Index++)
        {
            _csv.camera20005[camera20005Index] = _br.ReadInt32();
        }

        int camera20006Count = _br.ReadInt32();
        _csv.camera20006 = new int[camera20006Count];
        int camera20006Index = 0;
        for (camera20006Index = 0; camera20006Index < camera20006Count; camera20006Index++)
        {
            _csv.camera20006[camera20006Index] = _br.ReadInt32();
        }

        int camera20007Count = _br.ReadInt32();
        _csv.camera20007 = new int[camera20007Count];
        int camera20007Index = 0;
        for (camera20007Index = 0; camera20007Index < camera20007Count; camera20007Index++)
        {
            _csv.camera20007[camera20007Index] = _br.ReadInt32();
        }

        // camera2001 and camera2002 come after camera20007 for the same text-order reason as
        // camera1001 after camera10007.
        int camera2001Count = _br.ReadInt32();
        _csv.camera2001 = new int[camera2001Count];
        int camera2001Index = 0;
        for (camera2001Index = 0; camera2001Index < camera2001Count; camera2001Index++)
        {
            _csv.camera2001[camera2001Index] = _br.ReadInt32();
        }

        int camera2002Count = _br.ReadInt32();
        _csv.camera2002 = new int[camera2002Count];
        int camera2002Index = 0;
        for (camera2002Index = 0; camera2002Index < camera2002Count; camera2002Index++)
        {
            _csv.camera2002[camera2002Index] = _br.ReadInt32();
        }

        int camera201Count = _br.ReadInt32();
        _csv.camera201 = new int[camera201Count];
        int camera201Index = 0;
        for (camera201Index = 0; camera201Index < camera201Count; camera201Index++)
        {
            _csv.camera201[camera201Index] = _br.ReadInt32();
        }

        int camera202Count = _br.ReadInt32();
        _csv.camera202 = new int[camera202Count];
        int camera202Index = 0;
        for (camera202Index = 0; camera202Index < camera202Count; camera202Index++)
        {
            _csv.camera202[camera202Index] = _br.ReadInt32();
        }

        int camera203Count = _br.ReadInt32();
        _csv.camera203 = new int[camera203Count];
        int camera203Index = 0;
        for (camera203Index = 0; camera203Index < camera203Count; camera203Index++)
        {
            _csv.camera203[camera203Index] = _br.ReadInt32();
        }

        int camera204Count = _br.ReadInt32();
        _csv.camera204 = new int[camera204Count];
        int camera204Index = 0;
        for (camera204Index = 0; camera204Index < camera204Count; camera204Index++)
        {
            _csv.camera204[camera204Index] = _br.ReadInt32();
        }

        // camera21 is the only two-digit name in the 2x group, and it closes that group before the
        // camera3 arrays start.
        int camera21Count = _br.ReadInt32();
        _csv.camera21 = new int[camera21Count];
        int camera21Index = 0;
        for (camera21Index = 0; camera21Index < camera21Count; camera21Index++)
        {
            _csv.camera21[camera21Index] = _br.ReadInt32();
        }

        // camera3 comes before camera30, which again puts the one-digit name ahead of its longer
        // forms. The 3x group then runs camera30, 30001 to 30009, 3001, 3002, 301 to 304, 31 to
        // 37.
        int camera3Count = _br.ReadInt32();
        _csv.camera3 = new int[camera3Count];
        int camera3Index = 0;
        for (camera3Index = 0; camera3Index < camera3Count; camera3Index++)
        {
            _csv.camera3[camera3Index] = _br.ReadInt32();
        }

        int camera30Count = _br.ReadInt32();
        _csv.camera30 = new int[camera30Count];
        int camera30Index = 0;
        for (camera30Index = 0; camera30Index < camera30Count; camera30Index++)
        {
            _csv.camera30[camera30Index] = _br.ReadInt32();
        }

        // The 3xxxx run has nine arrays, camera30001 to camera30009, two more than the 1xxxx and
        // 2xxxx runs. Any loop or table that assumes seven per group would not match this stream.
        int camera30001Count = _br.ReadInt32();
        _csv.camera30001 = new int[camera30001Count];
        int camera30001Index = 0;
        for (camera30001Index = 0; camera30001Index < camera30001Count; camera30001Index++)
        {
            _csv.camera30001[camera30001Index] = _br.ReadInt32();
        }

        int camera30002Count = _br.ReadInt32();
        _csv.camera30002 = new int[camera30002Count];
        int camera30002Index = 0;
        for (camera30002Index = 0; camera30002Index < camera30002Count; camera30002Index++)
        {
            _csv.camera30002[camera30002Index] = _br.ReadInt32();
        }

        int camera30003Count = _br.ReadInt32();
        _csv.camera30003 = new int[camera30003Count];
        int camera30003Index = 0;
        for (camera30003Index = 0; camera30003Index < camera30003Count; camera30003Index++)
        {
            _csv.camera30003[camera30003Index] = _br.ReadInt32();
        }

        int camera30004Count = _br.ReadInt32();
        _csv.camera30004 = new int[camera30004Count];
        int camera30004Index = 0;
        for (camera30004Index = 0; camera30004Index < camera30004Count; camera30004Index++)
        {
            _csv.camera30004[camera30004Index] = _br.ReadInt32();
        }

        int camera30005Count = _br.ReadInt32();
        _csv.camera30005 = new int[camera30005Count];
        int camera30005Index = 0;
        for (camera30005Index = 0; camera30005Index < camera30005Count; camera30005Index++)
        {
            _csv.camera30005[camera30005Index] = _br.ReadInt32();
        }

        int camera30006Count = _br.ReadInt32();
        _csv.camera30006 = new int[camera30006Count];
        int camera30006Index = 0;
        for (camera30006Index = 0; camera30006Index < camera30006Count; camera30006Index++)
        {
            _csv.camera30006[camera30006Index] = _br.ReadInt32();
        }

        int camera30007Count = _br.ReadInt32();
        _csv.camera30007 = new int[camera30007Count];
        int camera30007Index = 0;
        for (camera30007Index = 0; camera30007Index < camera30007Count; camera30007Index++)
        {
            _csv.camera30007[camera30007Index] = _br.ReadInt32();
        }

        int camera30008Count = _br.ReadInt32();
        _csv.camera30008 = new int[camera30008Count];
        int camera30008Index = 0;
        for (camera30008Index = 0; camera30008Index < camera30008Count; camera30008Index++)
        {
            _csv.camera30008[camera30008Index] = _br.ReadInt32();
        }

        int camera30009Count = _br.ReadInt32();
        _csv.camera30009 = new int[camera30009Count];
        int camera30009Index = 0;
        for (camera30009Index = 0; camera30009Index < camera30009Count; camera30009Index++)
        {
            _csv.camera30009[camera30009Index] = _br.ReadInt32();
        }

        int camera3001Count = _br.ReadInt32();
        _csv.camera3001 = new int[camera3001Count];
        int camera3001Index = 0;
        for (camera3001Index = 0; camera3001Index < camera3001Count; camera3001Index++)
        {
            _csv.camera3001[camera3001Index] = _br.ReadInt32();
        }

        int camera3002Count = _br.ReadInt32();
        _csv.camera3002 = new int[camera3002Count];
        int camera3002Index = 0;
        for (camera3002Index = 0; camera3002Index < camera3002Count; camera3002Index++)
        {
            _csv.camera3002[camera3002Index] = _br.ReadInt32();
        }

        // camera301 to camera304 sit between camera3002 and camera31. Each is read independently,
        // and an empty one consumes just its four count bytes.
        int camera301Count = _br.ReadInt32();
        _csv.camera301 = new int[camera301Count];
        int camera301Index = 0;
        for (camera301Index = 0; camera301Index < camera301Count; camera301Index++)
        {
            _csv.camera301[camera301Index] = _br.ReadInt32();
        }

        int camera302Count = _br.ReadInt32();
        _csv.camera302 = new int[camera302Count];
        int camera302Index = 0;
        for (camera302Index = 0; camera302Index < camera302Count; camera302Index++)
        {
            _csv.camera302[camera302Index] = _br.ReadInt32();
        }

        int camera303Count = _br.ReadInt32();
        _csv.camera303 = new int[camera303Count];
        int camera303Index = 0;
        for (camera303Index = 0; camera303Index < camera303Count; camera303Index++)
        {
            _csv.camera303[camera303Index] = _br.ReadInt32();
        }

        int camera304Count = _br.ReadInt32();
        _csv.camera304 = new int[camera304Count];
        int camera304Index = 0;
        for (camera304Index = 0; camera304Index < camera304Count; camera304Index++)
        {
            _csv.camera304[camera304Index] = _br.ReadInt32();
        }

        // camera31 through camera37 are seven two-digit arrays read one after another, ending the
        // 3x group.
        int camera31Count = _br.ReadInt32();
        _csv.camera31 = new int[camera31Count];
        int camera31Index = 0;
        for (camera31Index = 0; camera31Index < camera31Count; camera31Index++)
        {
            _csv.camera31[camera31Index] = _br.ReadInt32();
        }

        int camera32Count = _br.ReadInt32();
        _csv.camera32 = new int[camera32Count];
        int camera32Index = 0;
        for (camera32Index = 0; camera32Index < camera32Count; camera32Index++)
        {
            _csv.camera32[camera32Index] = _br.ReadInt32();
        }

        int camera33Count = _br.ReadInt32();
        _csv.camera33 = new int[camera33Count];
        int camera33Index = 0;
        for (camera33Index = 0; camera33Index < camera33Count; camera33Index++)
        {
            _csv.camera33[camera33Index] = _br.ReadInt32();
        }

        int camera34Count = _br.ReadInt32();
        _csv.camera34 = new int[camera34Count];
        int camera34Index = 0;
        for (camera34Index = 0; camera34Index < camera34Count; camera34Index++)
        {
            _csv.camera34[camera34Index] = _br.ReadInt32();
        }

        int camera35Count = _br.ReadInt32();
        _csv.camera35 = new int[camera35Count];
        int camera35Index = 0;
        for (camera35Index = 0; camera35Index < camera35Count; camera35Index++)
        {
            _csv.camera35[camera35Index] = _br.ReadInt32();
        }

        int camera36Count = _br.ReadInt32();
        _csv.camera36 = new int[camera36Count];
        int camera36Index = 0;
        for (camera36Index = 0; camera36Index < camera36Count; camera36Index++)
        {
            _csv.camera36[camera36Index] = _br.ReadInt32();
        }

        int camera37Count = _br.ReadInt32();
        _csv.camera37 = new int[camera37Count];
        int camera37Index = 0;
        for (camera37Index = 0; camera37Index < camera37Count; camera37Index++)
        {
            _csv.camera37[camera37Index] = _br.ReadInt32();
        }

        // After camera37 the next array is camera40001. The stream holds no camera4 or camera40
        // arrays here, so the 4x group opens directly with the five-digit names.
        int camera40001Count = _br.ReadInt32();
        _csv.camera40001 = new int[camera40001Count];
        int camera40001Index = 0;
        for (camera40001Index = 0; camera40001Index < camera40001Count; camera40001Index++)
        {
            _csv.camera40001[camera40001Index] = _br.ReadInt32();
        }

        int camera40002Count = _br.ReadInt32();
        _csv.camera40002 = new int[camera40002Count];
        int camera40002Index = 0;
        for (camera40002Index = 0; camera40002Index < camera40002Count; camera40002Index++)
        {
            _csv.camera40002[camera40002Index] = _br.ReadInt32();
        }

        int camera40003Count = _br.ReadInt32();
        _csv.camera40003 = new int[camera40003Count];
        int camera40003Index = 0;
        for (camera40003Index = 0; camera40003Index < camera40003Count; camera40003Index++)
        {
            _csv.camera40003[camera40003Index] = _br.ReadInt32();
        }

        int camera40004Count = _br.ReadInt32();
        _csv.camera40004 = new int[camera40004Count];
        int camera40004Index = 0;
        for (camera40004Index = 0; camera40004Index < camera40004Count; camera40004Index++)
        {
            _csv.camera40004[camera40004Index] = _br.ReadInt32();
        }

        int camera40005Count = _br.ReadInt32();
        _csv.camera40005 = new int[camera40005Count];
        int camera40005Index = 0;
        for (camera40005Index = 0; camera40005Index < camera40005Count; camera40005Index++)
        {
            _csv.camera40005[camera40005Index] = _br.ReadInt32();
        }

        int camera40006Count = _br.ReadInt32();
        _csv.camera40006 = new int[camera40006Count];
        int camera40006Index = 0;
        for (camera40006Index = 0; camera40006Index < camera40006Count; camera40006Index++)
        {
            _csv.camera40006[camera40006Index] = _br.ReadInt32();
        }

        int camera40007Count = _br.ReadInt32();
        _csv.camera40007 = new int[camera40007Count];
        int camera40007Index = 0;
        for (camera40007Index = 0; camera40007Index < camera40007Count; camera40007Index++)
        {
            _csv.camera40007[camera40007Index] = _br.ReadInt32();
        }

        // camera4001 and camera4002 follow camera40007, and then camera401 to camera404 close the
        // 4x group.
        int camera4001Count = _br.ReadInt32();
        _csv.camera4001 = new int[camera4001Count];
        int camera4001Index = 0;
        for (camera4001Index = 0; camera4001Index < camera4001Count; camera4001Index++)
        {
            _csv.camera4001[camera4001Index] = _br.ReadInt32();
        }

        int camera4002Count = _br.ReadInt32();
        _csv.camera4002 = new int[camera4002Count];
        int camera4002Index = 0;
        for (camera4002Index = 0; camera4002Index < camera4002Count; camera4002Index++)
        {
            _csv.camera4002[camera4002Index] = _br.ReadInt32();
        }

        int camera401Count = _br.ReadInt32();
        _csv.camera401 = new int[camera401Count];
        int camera401Index = 0;
        for (camera401Index = 0; camera401Index < camera401Count; camera401Index++)
        {
            _csv.camera401[camera401Index] = _br.ReadInt32();
        }

        int camera402Count = _br.ReadInt32();
        _csv.camera402 = new int[camera402Count];
        int camera402Index = 0;
        for (camera402Index = 0; camera402Index < camera402Count; camera402Index++)
        {
            _csv.camera402[camera402Index] = _br.ReadInt32();
        }

        int camera403Count = _br.ReadInt32();
        _csv.camera403 = new int[camera403Count];
        int camera403Index = 0;
        for (camera403Index = 0; camera403Index < camera403Count; camera403Index++)
        {
            _csv.camera403[camera403Index] = _br.ReadInt32();
        }

        int camera404Count = _br.ReadInt32();
        _csv.camera404 = new int[camera404Count];
        int camera404Index = 0;
        for (camera404Index = 0; camera404Index < camera404Count; camera404Index++)
        {
            _csv.camera404[camera404Index] = _br.ReadInt32();
        }

        // The 5x group runs camera50001 to camera50008, eight arrays, then camera5001 to
        // camera5006. It has no three-digit or two-digit members.
        int camera50001Count = _br.ReadInt32();
        _csv.camera50001 = new int[camera50001Count];
        int camera50001Index = 0;
        for (camera50001Index = 0; camera50001Index < camera50001Count; camera50001Index++)
        {
            _csv.camera50001[camera50001Index] = _br.ReadInt32();
        }

        int camera50002Count = _br.ReadInt32();
        _csv.camera50002 = new int[camera50002Count];
        int camera50002Index = 0;
        for (camera50002Index = 0; camera50002Index < camera50002Count; camera50002Index++)
        {
            _csv.camera50002[camera50002Index] = _br.ReadInt32();
        }

        int camera50003Count = _br.ReadInt32();
        _csv.camera50003 = new int[camera50003Count];
        int camera50003Index = 0;
        for (camera50003Index = 0; camera50003Index < camera50003Count; camera50003Index++)
        {
            _csv.camera50003[camera50003Index] = _br.ReadInt32();
        }

        int camera50004Count = _br.ReadInt32();
        _csv.camera50004 = new int[camera50004Count];
        int camera50004Index = 0;
        for (camera50004Index = 0; camera50004Index < camera50004Count; camera50004Index++)
        {
            _csv.camera50004[camera50004Index] = _br.ReadInt32();
        }

        int camera50005Count = _br.ReadInt32();
        _csv.camera50005 = new int[camera50005Count];
        int camera50005Index = 0;
        for (camera50005Index = 0; camera50005Index < camera50005Count; camera50005Index++)
        {
            _csv.camera50005[camera50005Index] = _br.ReadInt32();
        }

        int camera50006Count = _br.ReadInt32();
        _csv.camera50006 = new int[camera50006Count];
        int camera50006Index = 0;
        for (camera50006Index = 0; camera50006Index < camera50006Count; camera50006Index++)
        {
            _csv.camera50006[camera50006Index] = _br.ReadInt32();
        }

        int camera50007Count = _br.ReadInt32();
        _csv.camera50007 = new int[camera50007Count];
        int camera50007Index = 0;
        for (camera50007Index = 0; camera50007Index < camera50007Count; camera50007Index++)
        {
            _csv.camera50007[camera50007Index] = _br.ReadInt32();
        }

        int camera50008Count = _br.ReadInt32();
        _csv.camera50008 = new int[camera50008Count];
        int camera50008Index = 0;
        for (camera50008Index = 0; camera50008Index < camera50008Count; camera50008Index++)
        {
            _csv.camera50008[camera50008Index] = _br.ReadInt32();
        }

        // camera5001 to camera5006 are six consecutive arrays. Their combined size is 24 bytes of
        // counts plus four bytes per stored element.
        int camera5001Count = _br.ReadInt32();
        _csv.camera5001 = new int[camera5001Count];
        int camera5001Index = 0;
        for (camera5001Index = 0; camera5001Index < camera5001Count; camera5001Index++)
        {
            _csv.camera5001[camera5001Index] = _br.ReadInt32();
        }

        int camera5002Count = _br.ReadInt32();
        _csv.camera5002 = new int[camera5002Count];
        int camera5002Index = 0;
        for (camera5002Index = 0; camera5002Index < camera5002Count; camera5002Index++)
        {
            _csv.camera5002[camera5002Index] = _br.ReadInt32();
        }

        int camera5003Count = _br.ReadInt32();
        _csv.camera5003 = new int[camera5003Count];
        int camera5003Index = 0;
        for (camera5003Index = 0; camera5003Index < camera5003Count; camera5003Index++)
        {
            _csv.camera5003[camera5003Index] = _br.ReadInt32();
        }

        int camera5004Count = _br.ReadInt32();
        _csv.camera5004 = new int[camera5004Count];
        int camera5004Index = 0;
        for (camera5004Index = 0; camera5004Index < camera5004Count; camera5004Index++)
        {
            _csv.camera5004[camera5004Index] = _br.ReadInt32();
        }

        int camera5005Count = _br.ReadInt32();
        _csv.camera5005 = new int[camera5005Count];
        int camera5005Index = 0;
        for (camera5005Index = 0; camera5005Index < camera5005Count; camera5005Index++)
        {
            _csv.camera5005[camera5005Index] = _br.ReadInt32();
        }

        int camera5006Count = _br.ReadInt32();
        _csv.camera5006 = new int[camera5006Count];
        int camera5006Index = 0;
        for (camera5006Index = 0; camera5006Index < camera5006Count; camera5006Index++)
        {
            _csv.camera5006[camera5006Index] = _br.ReadInt32();
        }

        // The 6x group is shorter: camera60001 to camera60004, then camera6001 and camera6002.
        int camera60001Count = _br.ReadInt32();
        _csv.camera60001 = new int[camera60001Count];
        int camera60001Index = 0;
        for (camera60001Index = 0; camera60001Index < camera60001Count; camera60001Index++)
        {
            _csv.camera60001[camera60001Index] = _br.ReadInt32();
        }

        int camera60002Count = _br.ReadInt32();
        _csv.camera60002 = new int[camera60002Count];
        int camera60002Index = 0;
        for (camera60002Index = 0; camera60002Index < camera60002Count; camera60002Index++)
        {
            _csv.camera60002[camera60002Index] = _br.ReadInt32();
        }

        int camera60003Count = _br.ReadInt32();
        _csv.camera60003 = new int[camera60003Count];
        int camera60003Index = 0;
        for (camera60003Index = 0; camera60003Index < camera60003Count; camera60003Index++)
        {
            _csv.camera60003[camera60003Index] = _br.ReadInt32();
        }

        int camera60004Count = _br.ReadInt32();
        _csv.camera60004 = new int[camera60004Count];
        int camera60004Index = 0;
        for (camera60004Index = 0; camera60004Index < camera60004Count; camera60004Index++)
        {
            _csv.camera60004[camera60004Index] = _br.ReadInt32();
        }

        int camera6001Count = _br.ReadInt32();
        _csv.camera6001 = new int[camera6001Count];
        int camera6001Index = 0;
        for (camera6001Index = 0; camera6001Index < camera6001Count; camera6001Index++)
        {
            _csv.camera6001[camera6001Index] = _br.ReadInt32();
        }

        int camera6002Count = _br.ReadInt32();
        _csv.camera6002 = new int[camera6002Count];
        int camera6002Index = 0;
        for (camera6002Index = 0; camera6002Index < camera6002Count; camera6002Index++)
        {
            _csv.camera6002[camera6002Index] = _br.ReadInt32();
        }

        // camera70001 to camera70005 make up the whole 7x group. After it the order jumps to
        // camera8, because the stream contains no camera7 or camera70 array.
        int camera70001Count = _br.ReadInt32();
        _csv.camera70001 = new int[camera70001Count];
        int camera70001Index = 0;
        for (camera70001Index = 0; camera70001Index < camera70001Count; camera70001Index++)
        {
            _csv.camera70001[camera70001Index] = _br.ReadInt32();
        }

        int camera70002Count = _br.ReadInt32();
        _csv.camera70002 = new int[camera70002Count];
        int camera70002Index = 0;
        for (camera70002Index = 0; camera70002Index < camera70002Count; camera70002Index++)
        {
            _csv.camera70002[camera70002Index] = _br.ReadInt32();
        }

        int camera70003Count = _br.ReadInt32();
        _csv.camera70003 = new int[camera70003Count];
        int camera70003Index = 0;
        for (camera70003Index = 0; camera70003Index < camera70003Count; camera70003Index++)
        {
            _csv.camera70003[camera70003Index] = _br.ReadInt32();
        }

        int camera70004Count = _br.ReadInt32();
        _csv.camera70004 = new int[camera70004Count];
        int camera70004Index = 0;
        for (camera70004Index = 0; camera70004Index < camera70004Count; camera70004Index++)
        {
            _csv.camera70004[camera70004Index] = _br.ReadInt32();
        }

        int camera70005Count = _br.ReadInt32();
        _csv.camera70005 = new int[camera70005Count];
        int camera70005Index = 0;
        for (camera70005Index = 0; camera70005Index < camera70005Count; camera70005Index++)
        {
            _csv.camera70005[camera70005Index] = _br.ReadInt32();
        }

        // camera8 precedes the camera80001 to camera80003 run, and camera9 then precedes
        // camera90001 to camera90009, following the same pattern of the short name first.
        int camera8Count = _br.ReadInt32();
        _csv.camera8 = new int[camera8Count];
        int camera8Index = 0;
        for (camera8Index = 0; camera8Index < camera8Count; camera8Index++)
        {
            _csv.camera8[camera8Index] = _br.ReadInt32();
        }

        int camera80001Count = _br.ReadInt32();
        _csv.camera80001 = new int[camera80001Count];
        int camera80001Index = 0;
        for (camera80001Index = 0; camera80001Index < camera80001Count; camera80001Index++)
        {
            _csv.camera80001[camera80001Index] = _br.ReadInt32();
        }

        int camera80002Count = _br.ReadInt32();
        _csv.camera80002 = new int[camera80002Count];
        int camera80002Index = 0;
        for (camera80002Index = 0; camera80002Index < camera80002Count; camera80002Index++)
        {
            _csv.camera80002[camera80002Index] = _br.ReadInt32();
        }

        int camera80003Count = _br.ReadInt32();
        _csv.camera80003 = new int[camera80003Count];
        int camera80003Index = 0;
        for (camera80003Index = 0; camera80003Index < camera80003Count; camera80003Index++)
        {
            _csv.camera80003[camera80003Index] = _br.ReadInt32();
        }

        int camera9Count = _br.ReadInt32();
        _csv.camera9 = new int[camera9Count];
        int camera9Index = 0;
        for (camera9Index = 0; camera9Index < camera9Count; camera9Index++)
        {
            _csv.camera9[camera9Index] = _br.ReadInt32();
        }

        // camera90001 to camera90009 are the last nine camera arrays. camera90009, read just
        // below, ends the 114-array camera run.
        int camera90001Count = _br.ReadInt32();
        _csv.camera90001 = new int[camera90001Count];
        int camera90001Index = 0;
        for (camera90001Index = 0; camera90001Index < camera90001Count; camera90001Index++)
        {
            _csv.camera90001[camera90001Index] = _br.ReadInt32();
        }

        int camera90002Count = _br.ReadInt32();
        _csv.camera90002 = new int[camera90002Count];
        int camera90002Index = 0;
        for (camera90002Index = 0; camera90002Index < camera90002Count; camera90002Index++)
        {
            _csv.camera90002[camera90002Index] = _br.ReadInt32();
        }

        int camera90003Count = _br.ReadInt32();
        _csv.camera90003 = new int[camera90003Count];
        int camera90003Index = 0;
        for (camera90003Index = 0; camera90003Index < camera90003Count; camera90003Index++)
        {
            _csv.camera90003[camera90003Index] = _br.ReadInt32();
        }

        int camera90004Count = _br.ReadInt32();
        _csv.camera90004 = new int[camera90004Count];
        int camera90004Index = 0;
        for (camera90004Index = 0; camera90004Index < camera90004Count; camera90004Index++)
        {
            _csv.camera90004[camera90004Index] = _br.ReadInt32();
        }

        int camera90005Count = _br.ReadInt32();
        _csv.camera90005 = new int[camera90005Count];
        int camera90005Index = 0;
        for (camera90005Index = 0; camera90005Index < camera90005Count; camera90005Index++)
        {
            _csv.camera90005[camera90005Index] = _br.ReadInt32();
        }

        int camera90006Count = _br.ReadInt32();
        _csv.camera90006 = new int[camera90006Count];
        int camera90006Index = 0;
        for (camera90006Index = 0; camera90006Index < camera90006Count; camera90006Index++)
        {
            _csv.camera90006[camera90006Index] = _br.ReadInt32();
        }

        int camera90007Count = _br.ReadInt32();
        _csv.camera90007 = new int[camera90007Count];
        int camera90007Index = 0;
        for (camera90007Index = 0; camera90007Index < camera90007Count; camera90007Index++)
        {
            _csv.camera90007[camera90007Index] = _br.ReadInt32();
        }

        int camera90008Count = _br.ReadInt32();
        _csv.camera90008 = new int[camera90008Count];
        int camera90008Index = 0;
        for (camera90008Index = 0; camera90008Index < camera90008Count; camera90008Index++)
        {
            _csv.camera90008[camera90008Index] = _br.ReadInt32();
        }

        int camera90009Count = _br.ReadInt32();
        _csv.camera90009 = new int[camera90009Count];
        int camera90009Index = 0;
        for (camera90009Index = 0; camera90009Index < camera90009Count; camera90009Index++)
        {
            _csv.camera90009[camera90009Index] = _br.ReadInt32();
        }

        // After the camera run, the ordinary int arrays resume with daily_activity_mopup.
        // Twenty-eight arrays follow in the same format, ending with world_have_region.
        int dailyActivityMopupCount = _br.ReadInt32();
        _csv.daily_activity_mopup = new int[dailyActivityMopupCount];
        int dailyActivityMopupIndex = 0;
        for (dailyActivityMopupIndex = 0; dailyActivityMopupIndex < dailyActivityMopupCount; dailyActivityMopupIndex++)
        {
            _csv.daily_activity_mopup[dailyActivityMopupIndex] = _br.ReadInt32();
        }

        // equipment_max_lv has a stream-defined length like every array here. Index-based lookups
        // into it can only go as far as the count the writer stored.
        int equipmentMaxLvCount = _br.ReadInt32();
        _csv.equipment_max_lv = new int[equipmentMaxLvCount];
        int equipmentMaxLvIndex = 0;
        for (equipmentMaxLvIndex = 0; equipmentMaxLvIndex < equipmentMaxLvCount; equipmentMaxLvIndex++)
        {
            _csv.equipment_max_lv[equipmentMaxLvIndex] = _br.ReadInt32();
        }

        int evaluateLevelCount = _br.ReadInt32();
        _csv.evaluate_level = new int[evaluateLevelCount];
        int evaluateLevelIndex = 0;
        for (evaluateLevelIndex = 0; evaluateLevelIndex < evaluateLevelCount; evaluateLevelIndex++)
        {
            _csv.evaluate_level[evaluateLevelIndex] = _br.ReadInt32();
        }

        int fansLevelCount = _br.ReadInt32();
        _csv.fans_level = new int[fansLevelCount];
        int fansLevelIndex = 0;
        for (fansLevelIndex = 0; fansLevelIndex < fansLevelCount; fansLevelIndex++)
        {
            _csv.fans_level[fansLevelIndex] = _br.ReadInt32();
        }

        int getPowerNumCount = _br.ReadInt32();
        _csv.get_power_num = new int[getPowerNumCount];
        int getPowerNumIndex = 0;
        for (getPowerNumIndex = 0; getPowerNumIndex < getPowerNumCount; getPowerNumIndex++)
        {
            _csv.get_power_num[getPowerNumIndex] = _br.ReadInt32();
        }

        int goldLevelItemCount = _br.ReadInt32();
        _csv.gold_level_item = new int[goldLevelItemCount];
        int goldLevelItemIndex = 0;
        for (goldLevelItemIndex = 0; goldLevelItemIndex < goldLevelItemCount; goldLevelItemIndex++)
        {
            _csv.gold_level_item[goldLevelItemIndex] = _br.ReadInt32();
        }

        // gold_price is an array separate from the scalar gold_price_item and gold_price_num read
        // earlier. Both kinds live on the same object but come from different sections of the
        // stream.
        int goldPriceCount = _br.ReadInt32();
        _csv.gold_price = new int[goldPriceCount];
        int goldPriceIndex = 0;
        for (goldPriceIndex = 0; goldPriceIndex < goldPriceCount; goldPriceIndex++)
        {
            _csv.gold_price[goldPriceIndex] = _br.ReadInt32();
        }

        // hard_pve_3mopup, like normal_pve_10mopup and normal_pve_50mopup further down, is a plain
        // count-prefixed int array. The digits in the name have no effect on how many elements are
        // read.
        int hardPve3MopupCount = _br.ReadInt32();
        _csv.hard_pve_3mopup = new int[hardPve3MopupCount];
        int hardPve3MopupIndex = 0;
        for (hardPve3MopupIndex = 0; hardPve3MopupIndex < hardPve3MopupCount; hardPve3MopupIndex++)
        {
            _csv.hard_pve_3mopup[hardPve3MopupIndex] = _br.ReadInt32();
        }

        // hero_position1 through hero_position6 are six separate arrays, each with its own count.
        // Nothing here forces them to have the same length or a particular length.
        int heroPosition1Count = _br.ReadInt32();
        _csv.hero_position1 = new int[heroPosition1Count];
        int heroPosition1Index = 0;
        for (heroPosition1Index = 0; heroPosition1Index < heroPosition1Count; heroPosition1Index++)
        {
            _csv.hero_position1[heroPosition1Index] = _br.ReadInt32();
        }

        int heroPosition2Count = _br.ReadInt32();
        _csv.hero_position2 = new int[heroPosition2Count];
        int heroPosition2Index = 0;
        for (heroPosition2Index = 0; heroPosition2Index < heroPosition2Count; heroPosition2Index++)
        {
            _csv.hero_position2[heroPosition2Index] = _br.ReadInt32();
        }

        int heroPosition3Count = _br.ReadInt32();
        _csv.hero_position3 = new int[heroPosition3Count];
        int heroPosition3Index = 0;
        for (heroPosition3Index = 0; heroPosition3Index < heroPosition3Count; heroPosition3Index++)
        {
            _csv.hero_position3[heroPosition3Index] = _br.ReadInt32();
        }

        int heroPosition4Count = _br.ReadInt32();
        _csv.hero_position4 = new int[heroPosition4Count];
        int heroPosition4Index = 0;
        for (heroPosition4Index = 0; heroPosition4Index < heroPosition4Count; heroPosition4Index++)
        {
            _csv.hero_position4[heroPosition4Index] = _br.ReadInt32();
        }

        int heroPosition5Count = _br.ReadInt32();
        _csv.hero_position5 = new int[heroPosition5Count];
        int heroPosition5Index = 0;
        for (heroPosition5Index = 0; heroPosition5Index < heroPosition5Count; heroPosition5Index++)
        {
            _csv.hero_position5[heroPosition5Index] = _br.ReadInt32();
        }

        int heroPosition6Count = _br.ReadInt32();
        _csv.hero_position6 = new int[heroPosition6Count];
        int heroPosition6Index = 0;
        for (heroPosition6Index = 0; heroPosition6Index < heroPosition6Count; heroPosition6Index++)
        {
            _csv.hero_position6[heroPosition6Index] = _br.ReadInt32();
        }

        int heroShowOffCount = _br.ReadInt32();
        _csv.hero_show_off = new int[heroShowOffCount];
        int heroShowOffIndex = 0;
        for (heroShowOffIndex = 0; heroShowOffIndex < heroShowOffCount; heroShowOffIndex++)
        {
            _csv.hero_show_off[heroShowOffIndex] = _br.ReadInt32();
        }

        // main_camera is read here, among the non-camera arrays after hero_show_off, and not
        // inside the camera run. Its stream position follows this sequence, not its name.
        int mainCameraCount = _br.ReadInt32();
        _csv.main_camera = new int[mainCameraCount];
        int mainCameraIndex = 0;
        for (mainCameraIndex = 0; mainCameraIndex < mainCameraCount; mainCameraIndex++)
        {
            _csv.main_camera[mainCameraIndex] = _br.ReadInt32();
        }

        int normalPve10MopupCount = _br.ReadInt32();
        _csv.normal_pve_10mopup = new int[normalPve10MopupCount];
        int normalPve10MopupIndex = 0;
        for (normalPve10MopupIndex = 0; normalPve10MopupIndex < normalPve10MopupCount; normalPve10MopupIndex++)
        {
            _csv.normal_pve_10mopup[normalPve10MopupIndex] = _br.ReadInt32();
        }

        int normalPve50MopupCount = _br.ReadInt32();
        _csv.normal_pve_50mopup = new int[normalPve50MopupCount];
        int normalPve50MopupIndex = 0;
        for (normalPve50MopupIndex = 0; normalPve50MopupIndex < normalPve50MopupCount; normalPve50MopupIndex++)
        {
            _csv.normal_pve_50mopup[normalPve50MopupIndex] = _br.ReadInt32();
        }

        // one_key_displaygrade_level and one_key_upgrade_level are read one after the other. Their
        // lengths are independent of each other.
        int oneKeyDisplaygradeLevelCount = _br.ReadInt32();
        _csv.one_key_displaygrade_level = new int[oneKeyDisplaygradeLevelCount];
        int oneKeyDisplaygradeLevelIndex = 0;
        for (oneKeyDisplaygradeLevelIndex = 0; oneKeyDisplaygradeLevelIndex < oneKeyDisplaygradeLevelCount; oneKeyDisplaygradeLevelIndex++)
        {
            _csv.one_key_displaygrade_level[oneKeyDisplaygradeLevelIndex] = _br.ReadInt32();
        }

        int oneKeyUpgradeLevelCount = _br.ReadInt32();
        _csv.one_key_upgrade_level = new int[oneKeyUpgradeLevelCount];
        int oneKeyUpgradeLevelIndex = 0;
        for (oneKeyUpgradeLevelIndex = 0; oneKeyUpgradeLevelIndex < oneKeyUpgradeLevelCount; oneKeyUpgradeLevelIndex++)
        {
            _csv.one_key_upgrade_level[oneKeyUpgradeLevelIndex] = _br.ReadInt32();
        }

        int poolTouchTimeCount = _br.ReadInt32();
        _csv.pool_touch_time = new int[poolTouchTimeCount];
        int poolTouchTimeIndex = 0;
        for (poolTouchTimeIndex = 0; poolTouchTimeIndex < poolTouchTimeCount; poolTouchTimeIndex++)
        {
            _csv.pool_touch_time[poolTouchTimeIndex] = _br.ReadInt32();
        }

        // pvp_celebrate_rate is stored as ints. Any rate it holds therefore comes through as a
        // whole number, exactly as written.
        int pvpCelebrateRateCount = _br.ReadInt32();
        _csv.pvp_celebrate_rate = new int[pvpCelebrateRateCount];
        int pvpCelebrateRateIndex = 0;
        for (pvpCelebrateRateIndex = 0; pvpCelebrateRateIndex < pvpCelebrateRateCount; pvpCelebrateRateIndex++)
        {
            _csv.pvp_celebrate_rate[pvpCelebrateRateIndex] = _br.ReadInt32();
        }

        int shareAwardCount = _br.ReadInt32();
        _csv.share_award = new int[shareAwardCount];
        int shareAwardIndex = 0;
        for (shareAwardIndex = 0; shareAwardIndex < shareAwardCount; shareAwardIndex++)
        {
            _csv.share_award[shareAwardIndex] = _br.ReadInt32();
        }

        int societyLotteryMopupCount = _br.ReadInt32();
        _csv.society_lottery_mopup = new int[societyLotteryMopupCount];
        int societyLotteryMopupIndex = 0;
        for (societyLotteryMopupIndex = 0; societyLotteryMopupIndex < societyLotteryMopupCount; societyLotteryMopupIndex++)
        {
            _csv.society_lottery_mopup[societyLotteryMopupIndex] = _br.ReadInt32();
        }

        int timeGetPowerCount = _br.ReadInt32();
        _csv.time_get_power = new int[timeGetPowerCount];
        int timeGetPowerIndex = 0;
        for (timeGetPowerIndex = 0; timeGetPowerIndex < timeGetPowerCount; timeGetPowerIndex++)
        {
            _csv.time_get_power[timeGetPowerIndex] = _br.ReadInt32();
        }

        int trainAllMopupCount = _br.ReadInt32();
        _csv.train_all_mopup = new int[trainAllMopupCount];
        int trainAllMopupIndex = 0;
        for (trainAllMopupIndex = 0; trainAllMopupIndex < trainAllMopupCount; trainAllMopupIndex++)
        {
            _csv.train_all_mopup[trainAllMopupIndex] = _br.ReadInt32();
        }

        // virtual_battle_heroQ keeps its capital Q exactly as spelled, and its slot just before
        // world_have_region is what matters for reading.
        int virtualBattleHeroQCount = _br.ReadInt32();
        _csv.virtual_battle_heroQ = new int[virtualBattleHeroQCount];
        int virtualBattleHeroQIndex = 0;
        for (virtualBattleHeroQIndex = 0; virtualBattleHeroQIndex < virtualBattleHeroQCount; virtualBattleHeroQIndex++)
        {
            _csv.virtual_battle_heroQ[virtualBattleHeroQIndex] = _br.ReadInt32();
        }

        // world_have_region is the last of the 149 int arrays. Once its loop finishes, the reader
        // stands at the first float scalar.
        int worldHaveRegionCount = _br.ReadInt32();
        _csv.world_have_region = new int[worldHaveRegionCount];
        int worldHaveRegionIndex = 0;
        for (worldHaveRegionIndex = 0; worldHaveRegionIndex < worldHaveRegionCount; worldHaveRegionIndex++)
        {
            _csv.world_have_region[worldHaveRegionIndex] = _br.ReadInt32();
        }

        // The scalars from here on are 32-bit IEEE 754 floats. ReadSingle also consumes four
        // little-endian bytes, so a value written as an int in this position would be
        // reinterpreted bit for bit rather than converted; the bytes 00 00 80 3F, for instance,
        // read as 1.0f. Thirty floats follow, 120 bytes in all.
        _csv.add_anger_per_hp = _br.ReadSingle();
        _csv.airtravel_one_halfprice = _br.ReadSingle();
        _csv.block_ratio = _br.ReadSingle();
        _csv.crit_ratio = _br.ReadSingle();
        _csv.daily_instance_atk = _br.ReadSingle();
        // The daily_instance values are grouped by kind rather than by number: the three
        // hero_number values come first, then the three hp values. A writer that interleaves 1, 2
        // and 3 would cross them.
        _csv.daily_instance_hero_number1 = _br.ReadSingle();
        _csv.daily_instance_hero_number2 = _br.ReadSingle();
        _csv.daily_instance_hero_number3 = _br.ReadSingle();
        _csv.daily_instance_hp1 = _br.ReadSingle();
        _csv.daily_instance_hp2 = _br.ReadSingle();
        _csv.daily_instance_hp3 = _br.ReadSingle();
        // fighting_attack_b is read before fighting_attack_k, matching the b-then-k order of the
        // career ints, but these two are floats and cannot share that int layout.
        _csv.fighting_attack_b = _br.ReadSingle();
        _csv.fighting_attack_k = _br.ReadSingle();
        _csv.fighting_capacity = _br.ReadSingle();
        _csv.first_airtravel_halfprice = _br.ReadSingle();
        _csv.firstly_ratio = _br.ReadSingle();
        // lxsy_acc, lxsy_first and lxsy_min are three adjacent floats. The stream order is acc,
        // first, min, and each takes four bytes.
        _csv.lxsy_acc = _br.ReadSingle();
        _csv.lxsy_first = _br.ReadSingle();
        _csv.lxsy_min = _br.ReadSingle();
        _csv.pay_money_vip_change = _br.ReadSingle();
        // question_refresh_time is a float, while question_lv was an int. Related names can sit in
        // different typed sections, so their types must be checked before the writer is changed.
        _csv.question_refresh_time = _br.ReadSingle();
        _csv.skill_fighting_power = _br.ReadSingle();
        _csv.sociaty_bar_animation_accelerate = _br.ReadSingle();
        // syjyp_acc, syjyp_limit_time and syjyp_unit_time are the float half of the syjyp_ family;
        // the int half was read in the scalar block.
        _csv.syjyp_acc = _br.ReadSingle();
        _csv.syjyp_limit_time = _br.ReadSingle();
        _csv.syjyp_unit_time = _br.ReadSingle();
        // The three tower_ ratios are read in the order power blow-up, transform point ratio,
        // point ratio. They are stored as floats with no clamping, so zero or negative values pass
        // through unchanged.
        _csv.tower_monster_power_blow_up = _br.ReadSingle();
        _csv.tower_monster_transform_point_ratio = _br.ReadSingle();
        _csv.tower_point_ratio = _br.ReadSingle();
        // ui_skybox is the 30th and last scalar float. The float arrays start right after it.
        _csv.ui_skybox = _br.ReadSingle();
        // Float arrays keep an int count prefix. The count is read with ReadInt32 while each
        // element is read with ReadSingle, so an array of three floats takes 4 + 12 = 16 bytes.
        // Twelve such arrays follow.
        int comboTimeCount = _br.ReadInt32();
        _csv.combo_time = new float[comboTimeCount];
        int comboTimeIndex = 0;
        for (comboTimeIndex = 0; comboTimeIndex < comboTimeCount; comboTimeIndex++)
        {
            _csv.combo_time[comboTimeIndex] = _br.ReadSingle();
        }

        // cultivate_bg_pos and cultivate_rotate_pos are separate arrays with separate counts. Any
        // fixed number of components expected from them is not enforced here.
        int cultivateBgPosCount = _br.ReadInt32();
        _csv.cultivate_bg_pos = new float[cultivateBgPosCount];
        int cultivateBgPosIndex = 0;
        for (cultivateBgPosIndex = 0; cultivateBgPosIndex < cultivateBgPosCount; cultivateBgPosIndex++)
        {
            _csv.cultivate_bg_pos[cultivateBgPosIndex] = _br.ReadSingle();
        }

        int cultivateRotatePosCount = _br.ReadInt32();
        _csv.cultivate_rotate_pos = new float[cultivateRotatePosCount];
        int cultivateRotatePosIndex = 0;
        for (cultivateRotatePosIndex = 0; cultivateRotatePosIndex < cultivateRotatePosCount; cultivateRotatePosIndex++)
        {
            _csv.cultivate_rotate_pos[cultivateRotatePosIndex] = _br.ReadSingle();
        }

        int gradeCoefficientCount = _br.ReadInt32();
        _csv.grade_coefficient = new float[gradeCoefficientCount];
        int gradeCoefficientIndex = 0;
        for (gradeCoefficientIndex = 0; gradeCoefficientIndex < gradeCoefficientCount; gradeCoefficientIndex++)
        {
            _csv.grade_coefficient[gradeCoefficientIndex] = _br.ReadSingle();
        }

        // HeroEquipView_bg_pos starts with a capital letter, unlike the heroMsgView arrays that
        // follow. Only its position in the stream affects how it is read.
        int heroEquipViewBgPosCount = _br.ReadInt32();
        _csv.HeroEquipView_bg_pos = new float[heroEquipViewBgPosCount];
        int heroEquipViewBgPosIndex = 0;
        for (heroEquipViewBgPosIndex = 0; heroEquipViewBgPosIndex < heroEquipViewBgPosCount; heroEquipViewBgPosIndex++)
        {
            _csv.HeroEquipView_bg_pos[heroEquipViewBgPosIndex] = _br.ReadSingle();
        }

        int heroMsgViewBgPosCount = _br.ReadInt32();
        _csv.heroMsgView_bg_pos = new float[heroMsgViewBgPosCount];
        int heroMsgViewBgPosIndex = 0;
        for (heroMsgViewBgPosIndex = 0; heroMsgViewBgPosIndex < heroMsgViewBgPosCount; heroMsgViewBgPosIndex++)
        {
            _csv.heroMsgView_bg_pos[heroMsgViewBgPosIndex] = _br.ReadSingle();
        }

        // heroMsgView_camera is a float array. It is unrelated in format to the int camera arrays
        // read earlier, so a value moved between them would change type and meaning.
        int heroMsgViewCameraCount = _br.ReadInt32();
        _csv.heroMsgView_camera = new float[heroMsgViewCameraCount];
        int heroMsgViewCameraIndex = 0;
        for (heroMsgViewCameraIndex = 0; heroMsgViewCameraIndex < heroMsgViewCameraCount; heroMsgViewCameraIndex++)
        {
            _csv.heroMsgView_camera[heroMsgViewCameraIndex] = _br.ReadSingle();
        }

        int heroMsgViewRotatePosCount = _br.ReadInt32();
        _csv.heroMsgView_rotate_pos = new float[heroMsgViewRotatePosCount];
        int heroMsgViewRotatePosIndex = 0;
        for (heroMsgViewRotatePosIndex = 0; heroMsgViewRotatePosIndex < heroMsgViewRotatePosCount; heroMsgViewRotatePosIndex++)
        {
            _csv.heroMsgView_rotate_pos[heroMsgViewRotatePosIndex] = _br.ReadSingle();
        }

        // The three HeroRebirthView arrays are read in the order bg_pos, camera, rotate_pos. This
        // differs from heroMsgView, where camera came between bg_pos and rotate_pos as well, but
        // each set keeps its own counts.
        int heroRebirthViewBgPosCount = _br.ReadInt32();
        _csv.HeroRebirthView_bg_pos = new float[heroRebirthViewBgPosCount];
        int heroRebirthViewBgPosIndex = 0;
        for (heroRebirthViewBgPosIndex = 0; heroRebirthViewBgPosIndex < heroRebirthViewBgPosCount; heroRebirthViewBgPosIndex++)
        {
            _csv.HeroRebirthView_bg_pos[heroRebirthViewBgPosIndex] = _br.ReadSingle();
        }

        int heroRebirthViewCameraCount = _br.ReadInt32();
        _csv.HeroRebirthView_camera = new float[heroRebirthViewCameraCount];
        int heroRebirthViewCameraIndex = 0;
        for (heroRebirthViewCameraIndex = 0; heroRebirthViewCameraIndex < heroRebirthViewCameraCount; heroRebirthViewCameraIndex++)
        {
            _csv.HeroRebirthView_camera[heroRebirthViewCameraIndex] = _br.ReadSingle();
        }

        int heroRebirthViewRotatePosCount = _br.ReadInt32();
        _csv.HeroRebirthView_rotate_pos = new float[heroRebirthViewRotatePosCount];
        int heroRebirthViewRotatePosIndex = 0;
        for (heroRebirthViewRotatePosIndex = 0; heroRebirthViewRotatePosIndex < heroRebirthViewRotatePosCount; heroRebirthViewRotatePosIndex++)
        {
            _csv.HeroRebirthView_rotate_pos[heroRebirthViewRotatePosIndex] = _br.ReadSingle();
        }

        // society_train_exp is the last float array. After it, the reader is at the first string.
        int societyTrainExpCount = _br.ReadInt32();
        _csv.society_train_exp = new float[societyTrainExpCount];
        int societyTrainExpIndex = 0;
        for (societyTrainExpIndex = 0; societyTrainExpIndex < societyTrainExpCount; societyTrainExpIndex++)
        {
            _csv.society_train_exp[societyTrainExpIndex] = _br.ReadSingle();
        }

        // Strings use BinaryReader's length-prefixed format: a 7-bit-encoded byte length (one byte
        // up to 127, two bytes up to 16383) followed by that many bytes, decoded with the reader's
        // encoding. The prefix counts bytes, not characters, so characters that take several bytes
        // change the length the writer must store.
        _csv.buzhen_scene = _br.ReadString();
        _csv.daily_active_icon = _br.ReadString();
        _csv.link_banner = _br.ReadString();
        _csv.pvp_special_text = _br.ReadString();
        // society_fb_boss_appear and society_fb_boss_disappear are two consecutive strings. Their
        // order here decides which text each field receives.
        _csv.society_fb_boss_appear = _br.ReadString();
        _csv.society_fb_boss_disappear = _br.ReadString();
        // task_refresh_everyday is the seventh and last scalar string. The string arrays follow
        // it.
        _csv.task_refresh_everyday = _br.ReadString();
        // String arrays combine two kinds of prefix. The element count is a four-byte ReadInt32,
        // but each element carries its own 7-bit-encoded length. An array holding two strings of 5
        // and 300 bytes takes 4 + (1 + 5) + (2 + 300) = 312 bytes.
        int addFansRewardCount = _br.ReadInt32();
        _csv.add_fans_reward = new string[addFansRewardCount];
        int addFansRewardIndex = 0;
        for (addFansRewardIndex = 0; addFansRewardIndex < addFansRewardCount; addFansRewardIndex++)
        {
            _csv.add_fans_reward[addFansRewardIndex] = _br.ReadString();
        }

        // hard_level_image, night_level_image and normal_level_image are read as three independent
        // arrays, with mail_reborn_item and loading_pic in between or before. Their lengths need
        // not match.
        int hardLevelImageCount = _br.ReadInt32();
        _csv.hard_level_image = new string[hardLevelImageCount];
        int hardLevelImageIndex = 0;
        for (hardLevelImageIndex = 0; hardLevelImageIndex < hardLevelImageCount; hardLevelImageIndex++)
        {
            _csv.hard_level_image[hardLevelImageIndex] = _br.ReadString();
        }

        int loadingPicCount = _br.ReadInt32();
        _csv.loading_pic = new string[loadingPicCount];
        int loadingPicIndex = 0;
        for (loadingPicIndex = 0; loadingPicIndex < loadingPicCount; loadingPicIndex++)
        {
            _csv.loading_pic[loadingPicIndex] = _br.ReadString();
        }

        int mailRebornItemCount = _br.ReadInt32();
        _csv.mail_reborn_item = new string[mailRebornItemCount];
        int mailRebornItemIndex = 0;
        for (mailRebornItemIndex = 0; mailRebornItemIndex < mailRebornItemCount; mailRebornItemIndex++)
        {
            _csv.mail_reborn_item[mailRebornItemIndex] = _br.ReadString();
        }

        int nightLevelImageCount = _br.ReadInt32();
        _csv.night_level_image = new string[nightLevelImageCount];
        int nightLevelImageIndex = 0;
        for (nightLevelImageIndex = 0; nightLevelImageIndex < nightLevelImageCount; nightLevelImageIndex++)
        {
            _csv.night_level_image[nightLevelImageIndex] = _br.ReadString();
        }

        int normalLevelImageCount = _br.ReadInt32();
        _csv.normal_level_image = new string[normalLevelImageCount];
        int normalLevelImageIndex = 0;
        for (normalLevelImageIndex = 0; normalLevelImageIndex < normalLevelImageCount; normalLevelImageIndex++)
        {
            _csv.normal_level_image[normalLevelImageIndex] = _br.ReadString();
        }

        // pvp_explan and pvp_rewardexplain are read back to back. Each element is a whole string,
        // so the number of entries is set by the count, not by any separator inside the text.
        int pvpExplanCount = _br.ReadInt32();
        _csv.pvp_explan = new string[pvpExplanCount];
        int pvpExplanIndex = 0;
        for (pvpExplanIndex = 0; pvpExplanIndex < pvpExplanCount; pvpExplanIndex++)
        {
            _csv.pvp_explan[pvpExplanIndex] = _br.ReadString();
        }

        int pvpRewardexplainCount = _br.ReadInt32();
        _csv.pvp_rewardexplain = new string[pvpRewardexplainCount];
        int pvpRewardexplainIndex = 0;
        for (pvpRewardexplainIndex = 0; pvpRewardexplainIndex < pvpRewardexplainCount; pvpRewardexplainIndex++)
        {
            _csv.pvp_rewardexplain[pvpRewardexplainIndex] = _br.ReadString();
        }

        int questionRewardCount = _br.ReadInt32();
        _csv.question_reward = new string[questionRewardCount];
        int questionRewardIndex = 0;
        for (questionRewardIndex = 0; questionRewardIndex < questionRewardCount; questionRewardIndex++)
        {
            _csv.question_reward[questionRewardIndex] = _br.ReadString();
        }

        int rateRewardCount = _br.ReadInt32();
        _csv.rate_reward = new string[rateRewardCount];
        int rateRewardIndex = 0;
        for (rateRewardIndex = 0; rateRewardIndex < rateRewardCount; rateRewardIndex++)
        {
            _csv.rate_reward[rateRewardIndex] = _br.ReadString();
        }

        // roll_box_firstdrop and star_roll_box_firstdrop are parallel in name but have independent
        // counts. Each is filled in stream order.
        int rollBoxFirstdropCount = _br.ReadInt32();
        _csv.roll_box_firstdrop = new string[rollBoxFirstdropCount];
        int rollBoxFirstdropIndex = 0;
        for (rollBoxFirstdropIndex = 0; rollBoxFirstdropIndex < rollBoxFirstdropCount; rollBoxFirstdropIndex++)
        {
            _csv.roll_box_firstdrop[rollBoxFirstdropIndex] = _br.ReadString();
        }

        int starRollBoxFirstdropCount = _br.ReadInt32();
        _csv.star_roll_box_firstdrop = new string[starRollBoxFirstdropCount];
        int starRollBoxFirstdropIndex = 0;
        for (starRollBoxFirstdropIndex = 0; starRollBoxFirstdropIndex < starRollBoxFirstdropCount; starRollBoxFirstdropIndex++)
        {
            _csv.star_roll_box_firstdrop[starRollBoxFirstdropIndex] = _br.ReadString();
        }

        int taskAwardCount = _br.ReadInt32();
        _csv.task_award = new string[taskAwardCount];
        int taskAwardIndex = 0;
        for (taskAwardIndex = 0; taskAwardIndex < taskAwardCount; taskAwardIndex++)
        {
            _csv.task_award[taskAwardIndex] = _br.ReadString();
        }

        // workday_welfare_open_region is the last array of the record. Its loop declares the index
        // inside the for statement instead of before it, which reads the same way.
        int workdayWelfareOpenRegionCount = _br.ReadInt32();
        _csv.workday_welfare_open_region = new string[workdayWelfareOpenRegionCount];
        for (int workdayWelfareOpenRegionIndex = 0; workdayWelfareOpenRegionIndex < workdayWelfareOpenRegionCount; workdayWelfareOpenRegionIndex++)
        {
            _csv.workday_welfare_open_region[workdayWelfareOpenRegionIndex] = _br.ReadString();
        }

        // Fix runs only after every read above has succeeded, so it sees the whole record. If any
        // read throws, Init exits before this line and Fix is not called for that object. When
        // Init returns normally, the reader stands at the first byte after this record.
        _csv.Fix();
    }
}
