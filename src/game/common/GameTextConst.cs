/*
 * Collects fixed strings for the game in one class: mostly text keys of the shape GetCnNumText
 * hands to TextCsv.Load, plus plain identifiers such as "Android", "LostFocus" or "11" that carry
 * no key prefix. Three static helpers turn an input into text: two build a key from an enum's
 * numeric value and load it, and one chooses among seven fixed keys by number. Nothing here holds
 * state, so the helpers can be called in any order. They return TextCsv.Load's result as is,
 * without the key fallback that the Loc extension adds.
 */
namespace game.common
{
	/// <summary>
	/// Every member is a const string, so each value is fixed at compile time and copied into the
	/// code that reads it; that also lets these names serve as switch case labels, which the static
	/// fields of TextConst cannot.
	/// </summary>
	public class GameTextConst
	{
		/// <summary>
		/// These two values are ordinary words rather than keys; == on strings is case-sensitive,
		/// so "IOS" here would not equal "iOS" and the exact casing has to be kept.
		/// </summary>
		public const string ANDROID = "Android";

		public const string IOS = "IOS";

		/// <summary>
		/// SDKLOGIN and SDKEXIT hold their own names as values, while LOSTFOCUS and CHAPTEREVENT
		/// hold mixed-case forms; renaming a constant leaves its value, and so any match on that
		/// value, unchanged.
		/// </summary>
		public const string SDKLOGIN = "SDKLOGIN";

		public const string SDKEXIT = "SDKEXIT";

		public const string LOSTFOCUS = "LostFocus";

		public const string CHAPTEREVENT = "ChapterEvent";

		/// <summary>
		/// One of the UI_album_marksure keys, whose other members (1 and 3 to 6) sit further down;
		/// source order has no effect on the values.
		/// </summary>
		public const string UI_ALBUM_MARKSURE2 = "UI_album_marksure2";

		/// <summary>
		/// FIRST_PLAY_CG, PLAYERCG and EXPROLEDIE are name-like identifiers rather than values in
		/// the UI_ or Tips_ key pattern.
		/// </summary>
		public const string FIRST_PLAY_CG = "FIRST_PLAY_CG";

		public const string PLAYERCG = "PlayerCG";

		public const string EXPROLEDIE = "ExpRoleDie";

		/// <summary>
		/// These pair with NIUDANBIGONG and NIUDANBIONGOTIME further down: each value adds
		/// "_special" to the plain key, e.g. "UI_niudan_bingo" becomes "UI_niudan_bingo_special".
		/// </summary>
		public const string UI_NIUDAN_BINGO_SPECIAL = "UI_niudan_bingo_special";

		public const string UI_NIUDAN_BINGOTIME_SPECIAL = "UI_niudan_bingotime_special";

		public const string CANSHOWFIRSTPAY = "CanShowFirstPay";

		public const string UI_EMBATTLE_TIP = "UI_Embattle_tip";

		/// <summary>
		/// UI_Common_Text_ keys are spread through the class, some under other names such as
		/// BUFF_TIP and DAILY_TARGET_COMPLETE; the compiler accepts two constants with the same
		/// value, so check the whole file before adding a number.
		/// </summary>
		public const string UI_COMMON_TEXT_149 = "UI_Common_Text_149";

		public const string TIPS_LEVEL_SAODANG4 = "Tips_level_saodang4";

		/// <summary>
		/// The value follows neither the constant's name nor its neighbour TIPS_LEVEL_SAODANG4, so
		/// a text-table search for this entry must use "star2_sweep_viplv".
		/// </summary>
		public const string TIPS_LEVEL_ERXINGSAODANG = "star2_sweep_viplv";

		public const string UI_PVP_INTEGRAL4 = "UI_pvp_integral4";

		public const string TIPS_QUICKLY_PASS = "Tips_quickly_pass";

		public const string REFRESH_RED_DOT = "REFRESH_RED_DOT";

		/// <summary>
		/// Held as the two-character string "11", not a number; a string and an int never compare
		/// equal, so callers must compare it as text.
		/// </summary>
		public const string APPID = "11";

		/// <summary>
		/// SKILL_NAME and SKILL_DESC end in an underscore, the same shape as the "CurrencyType_"
		/// prefix that GetCurrencyName completes with a number, so they read as prefixes rather
		/// than whole keys.
		/// </summary>
		public const string SKILL_NAME = "skill_name_";

		public const string SKILL_DESC = "skill_desc_";

		public const string DAILY_RESULT_1 = "daily_result_1";

		public const string DAILY_RESULT_2 = "daily_result_2";

		public const string HERO_NAME = "hero_name_";

		public const string TIPS_CORPS_KEEP = "Tips_corps_keep";

		public const string TIPS_CHANGECHAPTER_4 = "Tips_changeChapter_4";

		/// <summary>
		/// HERO_CAREER's value is itself the start of HERO_CAREER_NEW's, so a StartsWith test
		/// against "hero_career_" also matches "hero_career_new_" strings; test the longer prefix
		/// first where the two must be told apart.
		/// </summary>
		public const string HERO_CAREER = "hero_career_";

		public const string HERO_CAREER_NEW = "hero_career_new_";

		/// <summary>
		/// The value "zizhi_" shares nothing with the constant name; look it up by value.
		/// </summary>
		public const string HERO_APTITUDE = "zizhi_";

		public const string SKILL_TYPE = "skill_type_";

		public const string TIPS_TOWER_LIMIT_BUY1 = "Tips_tower_limit_buy1";

		public const string TIPS_TOWER_LIMIT_BUY2 = "Tips_tower_limit_buy2";

		public const string UI_FIGHT_BALANCE1 = "UI_Fight_balance1";

		public const string UI_FIGHT_BALANCE2 = "UI_Fight_balance2";

		public const string UI_FIGHT_BALANCE3 = "UI_Fight_balance3";

		public const string UI_FIGHT_BALANCE4 = "UI_Fight_balance4";

		public const string UI_FIGHT_BALANCE5 = "UI_Fight_balance5";

		public const string UI_COMMON_TEXT_156 = "UI_Common_Text_156";

		/// <summary>
		/// SKILL_CURE's value extends SKILL_HURT's with "_01" rather than following its own name,
		/// so the same StartsWith overlap as the hero_career pair applies.
		/// </summary>
		public const string SKILL_HURT = "skill_hurt";

		public const string SKILL_CURE = "skill_hurt_01";

		public const string ATTACK_TYPE = "attack_type_";

		public const string CHARACTERSELECT_TIPS = "UI_Characterselect_tips";

		public const string COUNTDOWN = "UI_Characterselect_countdown";

		public const string NOSELECTTIP = "UI_Characterselect_confirmtips";

		public const string BUFF_DESC_001 = "buff_desc_001";

		public const string BUFF_DESC_002 = "buff_desc_002";

		/// <summary>
		/// ICONSKILL, LEVELNAME, LEVELPICTURE and LEVELSTORY are prefixes too; LEVELPICTURE puts
		/// "picture" before "level", so a search for "level_" does not find it.
		/// </summary>
		public const string ICONSKILL = "iconSkill_";

		public const string LEVELNAME = "level_name_";

		public const string LEVELPICTURE = "picture_level_";

		public const string LEVELSTORY = "level_story_";

		public const string UI_PVE_HARD3 = "UI_pve_hard3";

		public const string LEVELTARGET = "UI_LevelInfo_target";

		public const string LEVELINFOCONSUME = "UI_LevelInfo_consume";

		public const string LEVELDROP = "UI_LevelInfo_drop";

		public const string UI_LEVELLOSE_COUNTROUND = "UI_Levellose_countround";

		public const string LEVELMOPUPNUM = "UI_Levelmopup_boci";

		public const string LEVELNOVIT = "UI_Level_novit";

		/// <summary>
		/// The Tips_activity keys are declared in the order 1, 4, 2, 3 with DWA_CURRENCY_64 among
		/// them; the numbers live in the values only.
		/// </summary>
		public const string TIPS_ACTIVITY_1 = "Tips_activity_1";

		public const string TIPS_ACTIVITY_4 = "Tips_activity_4";

		public const string TIPS_ACTIVITY_2 = "Tips_activity_2";

		public const string DWA_CURRENCY_64 = "dwa_currency_64";

		public const string TIPS_ACTIVITY_3 = "Tips_activity_3";

		public const string TIPS_JINGYING_CHALLENGE = "Tips_jingying_challenge";

		public const string LEVELMOPUPSUCCESS = "UI_Level_sdsuccess";

		/// <summary>
		/// TILIBUZU, STARBUZU and VIPORLEVELBUZU hold Tips_level_saodang1 to 3, and
		/// TIPS_LEVEL_SAODANG4 near the top holds 4; the names don't show this shared series.
		/// </summary>
		public const string TILIBUZU = "Tips_level_saodang1";

		public const string CHANGECHAPTER_1 = "Tips_changeChapter_1";

		public const string CHANGECHAPTER_2 = "Tips_changeChapter_2";

		public const string CHANGECHAPTER_3 = "Tips_changeChapter_3";

		public const string STARBUZU = "Tips_level_saodang2";

		public const string VIPORLEVELBUZU = "Tips_level_saodang3";

		/// <summary>
		/// A prefix with a capitalised first part, unlike the lower-case prefixes above; keep its
		/// casing when building keys from it.
		/// </summary>
		public const string REGIONPOINT = "RegionPoint_";

		public const string LEVELMAX = "UI_maxlevel";

		public const string HEROHEAD = "hero_head_";

		public const string CHAPTERNOOPEN = "Tips_chapter_block";

		public const string NIUDANFREE = "UI_niudan_free";

        public const string TIPS_TOWER_UNLOCK = "Tips_tower_unlock";

        public const string UI_NIUDAN_GOLD_TIPS1 = "UI_niudan_gold_tips1";

		/// <summary>
		/// NIUDANFREE1's value is "UI_niudan_fetch_free", not a numbered form of NIUDANFREE's, and
		/// sits closer to UI_NIUDAN_FETCH_TIPS below.
		/// </summary>
		public const string NIUDANFREE1 = "UI_niudan_fetch_free";

		public const string UI_NIUDAN_BALANCE1 = "UI_niudan_balance1";

		public const string UI_NIUDAN_BALANCE2 = "UI_niudan_balance2";

		public const string NIUDANFREETIME = "UI_niudan_freetime";

		public const string UI_NIUDAN_UPPER_TIME = "UI_niudan_upper_time";

		/// <summary>
		/// These names are spelled differently from their values ("bingotime", "bingo"); find the
		/// entries by value.
		/// </summary>
		public const string NIUDANBIONGOTIME = "UI_niudan_bingotime";

		public const string NIUDANBIGONG = "UI_niudan_bingo";

		public const string NIUDANRETURN = "UI_niudan_return";

		public const string GETBOXCONDITION = "UI_getbox_condition";

		public const string UI_NIUDAN_GOLD_TIPS = "UI_niudan_gold_tips";

		public const string UI_NIUDAN_FETCH_TIPS = "UI_niudan_fetch_tips";

		/// <summary>
		/// ORDERSUCCESS holds "Tips_lineup_modify", a value unrelated to its name.
		/// </summary>
		public const string ORDERSUCCESS = "Tips_lineup_modify";

		public const string RANK1 = "UI_pvp_rank1";

		public const string RANK2 = "UI_pvp_rank2";

		public const string RESIDUETIME = "UI_pvp_residuetime";

		public const string FLOWERNUM = "UI_pvp_flower";

		public const string WORSHIPNUM = "UI_pvp_worship";

		public const string UI_PVP_WEISHANGBANG = "UI_pvp_weishangbang";

		public const string UI_ZANTING_FIGHT = "UI_zanting_fight";

		public const string UI_ZANTING_FIGHT_PVP = "UI_zanting_fight_pvp";

		public const string DWA_CURRENCY_95 = "dwa_currency_95";

		public const string TEXT_COMMON_TITLE = "text_common_title";

		public const string TEXT_RECHARGE = "text_recharge";

		public const string TEXT_SIGN_AGAIN = "text_sign_again";

		public const string UI_ALBUM_MARKSURE1 = "UI_album_marksure1";

		public const string UI_PVP_LEAVETIME1 = "UI_pvp_leavetime1";

		public const string UI_PVP_LEAVETIME2 = "UI_pvp_leavetime2";

		public const string UI_PVP_LEAVETIME3 = "UI_pvp_leavetime3";

		/// <summary>
		/// The pvp integral keys run 2, 3, 1 here, with 4 declared near the top of the class.
		/// </summary>
		public const string UI_PVP_INTEGRAL2 = "UI_pvp_integral2";

		public const string UI_PVP_INTEGRAL3 = "UI_pvp_integral3";

		public const string UI_PVP_INTEGRAL1 = "UI_pvp_integral1";

		public const string UI_PVP_JIANGLI1 = "UI_pvp_jiangli1";

		public const string UI_PVP_JIANGLI2 = "UI_pvp_jiangli2";

		public const string UI_PVP_JIANGLI3 = "UI_pvp_jiangli3";

		public const string UI_PVP_JIANGLI4 = "UI_pvp_jiangli4";

		public const string UI_PVP_RULE1 = "UI_pvp_rule1";

		public const string UI_PVP_RULE2 = "UI_pvp_rule2";

		public const string UI_PVP_RULE3 = "UI_pvp_rule3";

		public const string UI_PVP_RULE4 = "UI_pvp_rule4";

		public const string UI_PVP_RULE5 = "UI_pvp_rule5";

		public const string UI_PVP_RULE6 = "UI_pvp_rule6";

		public const string UI_PVP_RULE7 = "UI_pvp_rule7";

		public const string UI_PVP_RULE8 = "UI_pvp_rule8";

		public const string UI_PVP_AUTOGRAPH = "UI_pvp_autograph";

		public const string UI_PVP_BUYCHALLENGE1 = "UI_pvp_buychallenge1";

		public const string UI_PVP_BUYCHALLENGE2 = "UI_pvp_buychallenge2";

		public const string UI_PVP_BUYCD1 = "UI_pvp_buyCD1";

		public const string UI_PVP_BUYCD2 = "UI_pvp_buyCD2";

		public const string UI_PVP_LIMIT = "UI_pvp_limit";

		public const string TIPS_SUCCESS_HEAD2 = "Tips_success_head2";

		public const string TIPS_PVP_UNCHALLENGE = "Tips_pvp_unchallenge";

		/// <summary>
		/// Each value equals its constant name in mixed case, spelling included.
		/// </summary>
		public const string ISREACH1GROUD = "IsReach1Groud";

		public const string ISREACH2GROUD = "IsReach2Groud";

		/// <summary>
		/// An unnumbered gold challage key followed by 1 to 3; UI_DAILY_GOLD_NEXTCHALLAGE and
		/// UI_DAILY_EXP_CHALLAGE3 are declared elsewhere, and all spellings follow the values.
		/// </summary>
		public const string UI_DAILY_GOLD_CHALLAGE = "UI_daily_gold_challage";

		public const string UI_DAILY_GOLD_CHALLAGE1 = "UI_daily_gold_challage1";

		public const string UI_DAILY_GOLD_CHALLAGE2 = "UI_daily_gold_challage2";

		public const string UI_DAILY_GOLD_CHALLAGE3 = "UI_daily_gold_challage3";

		public const string DAILYGOLDHEROID = "DailyGoldHeroId";
		public const string DAILYGODNESSHERO = "DailyGodnessHero";

		/// <summary>
		/// The value "Auto_UIDailyGodnessPrefab_1" spells "Godness" as DAILYGODNESSHERO does, while
		/// this constant's name spells "GOODNESS".
		/// </summary>
		public const string DAILYGOODNESSTIPS = "Auto_UIDailyGodnessPrefab_1";

		public const string UI_RANKING = "UI_ranking";

		public const string TIPS_SUCCESS_QIANMING = "Tips_success_qianming";

		public const string UI_DAILY_GOLD_NEXTCHALLAGE = "UI_daily_gold_nextChallage";

		public const string PLAYERLASTRANK = "PlayerLastRank";

		public const string TIPS_PVP_CHALLENGEUSER = "Tips_pvp_challengeuser";

		public const string TIPS_DAILY_LEVEL_LOCK = "Tips_daily_level_lock";

		public const string UI_POOL_DAOJULAN_DESC1 = "UI_pool_daojulan_desc1";

		public const string UI_POOL_DAOJULAN_DESC2 = "UI_pool_daojulan_desc2";

		public const string UI_POOL_DAOJULAN_DESC3 = "UI_pool_daojulan_desc3";

		public const string TIPS_POOL_ITEM1 = "Tips_pool_item1";

		public const string TIPS_POOL_ITEM2 = "Tips_pool_item2";

		public const string UI_POOL_USE_ITEM1 = "UI_pool_use_item1";

		public const string UI_POOL_RANKING1 = "UI_pool_ranking1";

		public const string TIPS_POOL_CD1 = "Tips_pool_cd1";

		public const string TIPS_POOL_TIME1 = "Tips_pool_time1";

		/// <summary>
		/// TIPS_POOL_1 to 3 hold UI_pool_sweep keys, so the Tips_ in their names is not in their
		/// values.
		/// </summary>
		public const string TIPS_POOL_1 = "UI_pool_sweep_1";

		public const string TIPS_POOL_2 = "UI_pool_sweep_2";

		public const string TIPS_POOL_3 = "UI_pool_sweep_3";

		/// <summary>
		/// GetCnNumText reads UNLOCK1 to UNLOCK7; changing one of these values changes the text it
		/// returns for that number, e.g. editing UNLOCK3 changes GetCnNumText(3).
		/// </summary>
		public const string UI_DAILY_LEVEL_UNLOCK1 = "UI_daily_level_unlock1";

		public const string UI_DAILY_LEVEL_UNLOCK2 = "UI_daily_level_unlock2";

		public const string UI_DAILY_LEVEL_UNLOCK3 = "UI_daily_level_unlock3";

		public const string UI_DAILY_LEVEL_UNLOCK4 = "UI_daily_level_unlock4";

		public const string UI_DAILY_LEVEL_UNLOCK5 = "UI_daily_level_unlock5";

		public const string UI_DAILY_LEVEL_UNLOCK6 = "UI_daily_level_unlock6";

		public const string UI_DAILY_LEVEL_UNLOCK7 = "UI_daily_level_unlock7";

		public const string UI_DAILY_LEVEL_UNLOCK0 = "UI_daily_level_unlock0";

		// Tower Trial
		public const string UI_TRIAL_REACHINTEGRAL = "UI_Trial_reachIntegral";

		/// <summary>
		/// Spellings such as "awrd" here and "totaly" below are taken from the values and must stay
		/// as they are.
		/// </summary>
		public const string UI_TRIAL_AWRD_INTEGRAL = "UI_Trial_awrd_integral";

		public const string UI_TRIAL_INTEGRALRANK = "UI_Trial_integralRank";

		public const string UI_TOWER_RULE_EXPLAIN = "UI_tower_rule_explain";

		public const string UI_TOWER_OBSERVE_LEVEL = "UI_tower_observe_level";

		public const string UI_TOWER_SELECT_CONDITION = "UI_tower_select_condition";

		public const string UI_TOWER_SELECT_EMPTY = "UI_tower_select_empty";

		public const string UI_TOWER_RANK_EMPTY = "UI_tower_rank_empty";

		public const string UI_TOWER_BUFF_EMPTY = "UI_tower_buff_empty";

		public const string UI_TOWER_BUFF_ATTENTION = "UI_tower_buff_attention";

		public const string UI_TOWER_FIGHT_ATTENTION = "UI_tower_fight_attention";

		public const string UI_TOWER_JIFEN_TOTALY1 = "UI_tower_jifen_totaly1";

		public const string UI_TOWER_JIFEN_HISTORY = "UI_tower_jifen_history";

		public const string UI_TOWER_JIFEN_TODAY = "UI_tower_jifen_today";

		public const string TIPS_TOWER_BUYSTART = "Tips_tower_buystart";

		public const string UI_TOWER_BOX_LIMIT = "UI_tower_box_limit";

		public const string UI_TOWER_JUMP_EXPLAIN1 = "UI_tower_jump_explain1";

		public const string UI_TOWER_JUMP_EXPLAIN2 = "UI_tower_jump_explain2";

		public const string UI_TOWER_JUMP_EXPLAIN3 = "UI_tower_jump_explain3";

		public const string UI_TOWER_JUMP_EXPLAIN4 = "UI_tower_jump_explain4";

		public const string UI_TOWER_JUMP_EXPLAIN5 = "UI_tower_jump_explain5";

		/// <summary>
		/// Three difficulty-level keys whose names and values match word for word.
		/// </summary>
		public const string UI_HARD_LEVEL = "UI_hard_level";

		public const string UI_NORMAL_LEVEL = "UI_normal_level";

		public const string UI_NIGHTMARE_LEVEL = "UI_nightmare_level";

		/// <summary>
		/// Spelled "buyengiry" in both name and value; the maxred key is a separate entry.
		/// </summary>
		public const string UI_BUYENGIRY_MAX = "UI_buyengiry_max";

		public const string UI_BUYENGIRY_MAXRED = "UI_buyengiry_maxred";

		public const string UI_PVE_HARD2 = "UI_pve_hard2";

		public const string TIPS_TOWER_NOHERO = "Tips_tower_nohero";

		public const string TIPS_TOWER_UNCONDITION = "Tips_tower_uncondition";

		// Embratte Hero Explanation
		public const string UI_SKILL_UNLOCK_1 = "UI_skill_unlock_1";

		public const string UI_SKILL_UNLOCK_2 = "UI_skill_unlock_2";

		public const string UI_SKILL_UNLOCK_3 = "UI_skill_unlock_3";

		public const string UI_SKILL_UNLOCK_4 = "UI_skill_unlock_4";

		public const string UI_SKILL_UNLOCK_5 = "UI_skill_unlock_5";

		public const string UI_SKILL_DESC_1 = "UI_skill_desc_1";

		public const string UI_SKILL_DESC_2 = "UI_skill_desc_2";

		public const string UI_SKILL_DESC_3 = "UI_skill_desc_3";

		public const string UI_SKILL_DESC_0 = "UI_skill_desc_0";

		// Clone Battle
		public const string CLONE_TEAM_TEST1 = "clone_team_test1";
		/// <summary>
		/// The clone team test keys run 1, 2, 3, 4, 6, 5, with UI_RESOURCES_CURRENCY_3 between
		/// them.
		/// </summary>
		public const string CLONE_TEAM_TEST2 = "clone_team_test2";
		public const string CLONE_TEAM_TEST3 = "clone_team_test3";
		public const string CLONE_TEAM_TEST4 = "clone_team_test4";
		public const string UI_RESOURCES_CURRENCY_3 = "UI_Resources_Currency_3";
		public const string CLONE_TEAM_TEST6 = "clone_team_test6";
		public const string CLONE_TEAM_TEST5 = "clone_team_test5";

		public const string TIPS_CORPS_POINT = "Tips_corps_point";

		public const string TIPS_CORPS_TICKET = "Tips_corps_ticket";

		public const string TIPS_CORPS_GOLD = "Tips_corps_gold";

		public const string TIPS_GET_LOCK = "Tips_get_lock";

		public const string TIPS_SHOP_OPENLEVEL = "Tips_shop_openlevel";

		public const string UI_DRAWCARD_ONE = "UI_DrawCard_one";

		public const string UI_DRAWCARD_TEN = "UI_DrawCard_ten";

		public const string UI_DRAWCARD_MUSTGET = "UI_DrawCard_mustGet";

		public const string UI_DRAWCARD_CONFIRM = "UI_DrawCard_confirm";

		public const string UI_BUTTON_COMMON_3 = "UI_button_common_3";

		public const string UI_BUTTON_COMMON_2 = "UI_button_common_2";

		public const string TIPS_POSITION_UNLOCK = "Tips_position_unlock";

		public const string TIPS_ALBUM_START = "Tips_album_start";

		/// <summary>
		/// Lack-point keys 1 and 2 extend the unnumbered one; number 3 is declared further down
		/// with its own summary.
		/// </summary>
		public const string TIPS_HERO_SKILLUP_LACK_POINT = "Tips_hero_skillup_lack_point";
		public const string TIPS_HERO_SKILLUP_LACK_POINT1 = "Tips_hero_skillup_lack_point1";
		public const string TIPS_HERO_SKILLUP_LACK_POINT2 = "Tips_hero_skillup_lack_point2";

		public const string UI_DAILY_EXP_CHALLAGE3 = "UI_daily_exp_challage3";

		/// <summary>
		/// 职业英雄被技能图书馆未开放时，英雄列表界面弹出Tip提示语(获取经验不可用)
		/// </summary>
		public const string TIPS_HERO_SKILLUP_LACK_POINT3 = "Tips_hero_skillup_lack_point3";

		//聚贤堂解锁提示
		public const string JXTP_UNLOCK_TIPS = "jxtp_unlock_tips";

		//第x轮
		public const string UI_POOL_ROUND = "UI_pool_round";

		//军团成员加入界面
		public const string UI_COMMON_TEXT_155 = "UI_Common_Text_155";

		//虚拟战斗阅兵类别
		public const string UI_COMMON_TEXT_162 = "UI_Common_Text_162";

		// 军团人数上限
		public const string UI_COMMON_TEXT_169 = "UI_Common_Text_169";
		
		//前往充值
		public const string UI_SIGN_GOTO_CHARGE = "sign_1";
		//获取签到信息异常
		public const string UI_SIGN_GET_INFO_ERROR = "sign_2";
		//领取奖励失败
		public const string UI_SIGN_GET_AWARD_FAILURE = "sign_3";
		//补签失败
		public const string UI_SIGN_FAILURE = "sign_4";
		//点击头像帮助界面可以查看签到规则
		public const string UI_SIGN_HELP_INFO = "sign_5";
		
		public const string UI_ARENA_4 = "UI_Arena_4";
		
		//评价职位不够
		public const string UI_COMMON_TEXT_182 = "UI_Common_Text_182";

		/// <summary>
		/// The title keys form a grid: the numbers 101, 201 and 301, each with dec1 to dec3 and a
		/// _name entry below.
		/// </summary>
		public const string TITLE_101_DEC1 = "title_101_dec1";
		
		public const string TITLE_101_DEC2 = "title_101_dec2";
		
		public const string TITLE_101_DEC3 = "title_101_dec3";

		public const string TITLE_201_DEC1 = "title_201_dec1";
		
		public const string TITLE_201_DEC2 = "title_201_dec2";
		
		public const string TITLE_201_DEC3 = "title_201_dec3";

		public const string TITLE_301_DEC1 = "title_301_dec1";
		
		public const string TITLE_301_DEC2 = "title_301_dec2";
		
		public const string TITLE_301_DEC3 = "title_301_dec3";

		public const string TITLE_101_NAME = "title_101_name";
		public const string TITLE_201_NAME = "title_201_name";
		public const string TITLE_301_NAME = "title_301_name";
		
		/// <summary>
		/// title_currency_1 to 12 are listed in order, and each value matches its constant's
		/// number.
		/// </summary>
		public const string TITLE_CURRENCY_1 = "title_currency_1";
		public const string TITLE_CURRENCY_2 = "title_currency_2";
		public const string TITLE_CURRENCY_3 = "title_currency_3";
		public const string TITLE_CURRENCY_4 = "title_currency_4";
		public const string TITLE_CURRENCY_5 = "title_currency_5";
		public const string TITLE_CURRENCY_6 = "title_currency_6";
		public const string TITLE_CURRENCY_7 = "title_currency_7";
		public const string TITLE_CURRENCY_8 = "title_currency_8";
		public const string TITLE_CURRENCY_9 = "title_currency_9";
		public const string TITLE_CURRENCY_10 = "title_currency_10";
		public const string TITLE_CURRENCY_11 = "title_currency_11";
		public const string TITLE_CURRENCY_12 = "title_currency_12";

		//某些操作可能导致异常
		public const string UI_COMMON_ABNORMAL_1 = "UI_common_abnormal_1";
		
		//武学修行规则说明
		public const string RULE_MARTIAL_ARTS_PRACTICE = "rule_martial_arts_practice";
		
		//扎赤岛规则介绍
		public const string RULE_DAILY_ZACHISLAND = "rule_daily_zachisland";
		
		//军团天赋规则说明
		public const string RULE_CLAN_TALENT = "rule_clan_talent";
		
		//重生规则说明
		public const string RULE_REBORN = "rule_reborn";
		
		//名人堂规则说明
		public const string RULE_HALL_OF_GLORY = "rule_hall_of_glory";
		
		//攻坚研究室研究规则
		public const string RULE_RAID_LAB = "rule_raid_lab";
		
		//客厅规则
		public const string RULE_ROOM = "rule_room";
		//相册规则说明
		public const string RULE_ALBUM_INTRODUCTION = "rule_album_introduction";
		
		//共鸣规则
		public const string RULE_STAR_STONE_GONG_MING = "starstone_tips_42";
		
		//梦幻女神规则
		public const string RULE_GODDESS_FIGHTING = "rule_goddess_fighting";
		
		//每日乘风破浪
		public const string RULE_SURFING_SLIDE="rule_surfing_slide";
		
		//游泳挑战规则
		public const string RULE_SWIMMING = "rule_swimming";
		
		//研习舍规则
		public const string RULE_SKILL_PLAY = "rule_skill_play";
		
		//登峰造极规则
		public const string RULE_ROAD_TO_FAME = "rule_road_to_fame";

        //战场沙盘规则
        public const string RULE_VIRTUAL_WAR = "rule_virtual_war";

        // 奖励展示界面
        public const string UI_REWARD_DISPLAY = "UI_Reward_Display";

		/// <summary>
		/// Continues the UI_skill_unlock series 1 to 5, which is declared much earlier in the
		/// class.
		/// </summary>
		public const string UI_SKILL_UNLOCK_6 = "UI_skill_unlock_6";
		// 通用关卡名
		public const string UI_ARBITRARILY_LEVEL = "UI_Arbitrarily_Level";

		/// <summary>
		/// BUFF_DESC is the prefix of BUFF_DESC_001 and BUFF_DESC_002: BUFF_DESC + "001" yields
		/// "buff_desc_001", the same string as BUFF_DESC_001.
		/// </summary>
		public const string BUFF_DESC = "buff_desc_";

		// 一系列Buff类型的Tip提示
		public const string BUFF_TIP = "UI_Common_Text_123";

		// 日常获得完成提示
		public const string DAILY_TARGET_COMPLETE = "UI_Common_Text_142";
		// 非活动指定日期Tips提示
		public const string DAILY_TARGET_COMPLETE_NOT_IN_TIME = "UI_Common_Text_160";

		// 关卡海报名，提示，限时关卡提示
		public const string LEVEL_BANNER_UNLOCK = "level_banner_unlock";
		/// <summary>
		/// LEVEL_BANNER_UNLOCK_TIPS starts with LEVEL_BANNER_UNLOCK's value, so a StartsWith test
		/// on "level_banner_unlock" matches both; the limited key does not match it.
		/// </summary>
		public const string LEVEL_BANNER_UNLOCK_TIPS = "level_banner_unlock_tips";
		public const string LEVEL_BANNER_LIMITED_TIPS = "level_banner_limited_tips";

		// 优先保存军团
		public const string UI_Common_Text_175 = "UI_Common_Text_175";
		/// <summary>
		/// Named after their values, unlike the upper-case UI_COMMON_TEXT_ constants; C# names are
		/// case-sensitive, so UI_Common_Text_175 and a UI_COMMON_TEXT_175 would be separate
		/// members.
		/// </summary>
		public const string UI_Common_Text_176 = "UI_Common_Text_176";
		public const string UI_Common_Text_177 = "UI_Common_Text_177";
		public const string UI_Common_Text_178 = "UI_Common_Text_178";
		public const string TIPS_CORPS_SAVE = "Tips_corps_save";

		public const string UI_ALBUM_ALL_SCORE = "UI_album_all_score";
		/// <summary>
		/// Holds "UI_album_all_score2"; the percent wording appears only in the constant name.
		/// </summary>
		public const string UI_ALBUM_ALL_SCORE_PERCENT = "UI_album_all_score2";
		public const string UI_ALBUM_ALL_SCORE1 = "UI_album_all_score1";
		public const string UI_ALBUM_SCORE = "UI_album_score";
		public const string UI_ALBUM_DANGQIAN = "UI_album_dangqian";
		public const string UI_BUTTON_COMMON_53 = "UI_button_common_53";

		/// <summary>
		/// Album marksure keys run 4, 5, 3 here, with 6 a few lines down and 1 and 2 earlier.
		/// </summary>
		public const string UI_ALBUM_MARKSURE4 = "UI_album_marksure4";
		public const string UI_ALBUM_MARKSURE5 = "UI_album_marksure5";
		public const string UI_ALBUM_MARKSURE3 = "UI_album_marksure3";
		public const string UI_ALBUM_SHORTHAND = "UI_album_shorthand";

		public const string TIPS_ALBUM_OPERATION_SUCCESS = "Tips_album_operation_success";
		public const string TIPS_ALBUM_OPERATION_SUCCESS1 = "Tips_album_operation_success1";
		public const string TIPS_ALBUM_OPERATION_SUCCESS2 = "Tips_album_operation_success2";
		public const string UI_ALBUM_MARKSURE6 = "UI_album_marksure6";
		public const string UI_ALBUM_LIMIT_TIME2 = "UI_album_limit_time2";

		public const string UI_COMMON_TEXT_253 = "UI_Common_Text_253";
		public const string TIPS_OPERATE_LIMIT_05 = "Tips_operate_limit_05";

		// 登峰造极战玩法说明
		public const string UI_TOWER_RULE_EXPLAIN11 = "UI_tower_rule_explain11";
		/// <summary>
		/// Rule explain keys 11 to 21 skip 15 and 19 and list 17 before 16; 22 sits in the next
		/// group.
		/// </summary>
		public const string UI_TOWER_RULE_EXPLAIN12 = "UI_tower_rule_explain12";
		public const string UI_TOWER_RULE_EXPLAIN13 = "UI_tower_rule_explain13";
		public const string UI_TOWER_RULE_EXPLAIN14 = "UI_tower_rule_explain14";
		public const string UI_TOWER_RULE_EXPLAIN17 = "UI_tower_rule_explain17";
		public const string UI_TOWER_RULE_EXPLAIN16 = "UI_tower_rule_explain16";
		public const string UI_TOWER_RULE_EXPLAIN18 = "UI_tower_rule_explain18";
		public const string UI_TOWER_RULE_EXPLAIN20 = "UI_tower_rule_explain20";
		public const string UI_TOWER_RULE_EXPLAIN21 = "UI_tower_rule_explain21";

		// 连斩玩法类
		public const string UI_PVP_TIPS1 = "UI_pvp_tips1";
		public const string UI_PVP_TIPS2 = "UI_pvp_tips2";
		public const string UI_PVP_TIPS3 = "UI_pvp_tips3";
		public const string UI_PVP_TIPS4 = "UI_pvp_tips4";
		/// <summary>
		/// Though placed among the pvp tips, this continues the tower rule explain series with 22.
		/// </summary>
		public const string UI_TOWER_RULE_EXPLAIN22 = "UI_tower_rule_explain22";
		public const string UI_PVP_TIPS5 = "UI_pvp_tips5";
		public const string UI_PVP_TIPS6 = "UI_pvp_tips6";

        /// <summary>
        /// Builds "CurrencyType_" plus the enum's numeric value, e.g. a member with value 3 gives
        /// "CurrencyType_3"; renumbering CurrencyType therefore changes which entry is read.
        /// </summary>
        public static string GetCurrencyName(CurrencyType type)
		{
			// TextCsv.Load's result is returned unchanged, so an empty result is not replaced by
			// the key as Loc would do.
			return TextCsv.Load("CurrencyType_" + (int)type);
		}

		public static string GetRoleAttributeTypeName(AttributeType type)
		{
			// Same scheme with "attribute_": an AttributeType value of 5 gives "attribute_5".
			string text = "attribute_" + (int)type;
			// The key is overwritten by the loaded text, so the method returns Load's result, not
			// the key, even when that result is empty.
			text = TextCsv.Load(text);
			return text;
		}

		/// <summary>
		/// Maps 1 to 7 onto the UI_DAILY_LEVEL_UNLOCK keys and loads that text; GetCnNumText(3)
		/// loads "UI_daily_level_unlock3".
		/// </summary>
		public static string GetCnNumText(int num)
		{
			switch (num)
			{
				case 1:
					return TextCsv.Load(UI_DAILY_LEVEL_UNLOCK1);
				case 2:
					return TextCsv.Load(UI_DAILY_LEVEL_UNLOCK2);
				case 3:
					return TextCsv.Load(UI_DAILY_LEVEL_UNLOCK3);
				case 4:
					return TextCsv.Load(UI_DAILY_LEVEL_UNLOCK4);
				case 5:
					return TextCsv.Load(UI_DAILY_LEVEL_UNLOCK5);
				case 6:
					return TextCsv.Load(UI_DAILY_LEVEL_UNLOCK6);
				case 7:
					return TextCsv.Load(UI_DAILY_LEVEL_UNLOCK7);
				// Any other number, including 0, negatives and 8 or more, returns string.Empty
				// without calling TextCsv.Load.
				default:
					return string.Empty;
			}
		}
	}
}
