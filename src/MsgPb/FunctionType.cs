/*
 * Declares the numeric codes for named functions that messages in this namespace carry, through
 * protobuf-net attributes on one enum. Only the integer travels on the wire: protobuf encodes an
 * enum as a varint. Every value here lies between 10100 and 332018, so each one takes three varint
 * bytes. The ProtoEnum Name on each member matches its C# identifier, and every ProtoEnum Value
 * matches its declared constant, so the schema view and the in-memory view agree. No member is
 * declared as 0, so default(FunctionType) is not a named member.
 */
namespace MsgPb
{
	/// <summary>
	/// protobuf-net takes the contract name from this attribute, not from the C# type name. The two
	/// are the same here, so renaming the C# enum would leave the schema name unchanged. The enum
	/// is int-backed by default, and 332018, the largest value, fits easily.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="FunctionType")]
	public enum FunctionType
	{
		/// <summary>
		/// The members fall into hundreds blocks. A block often opens with a value ending in 00,
		/// here 10100, and its relatives follow at 10101 to 10104. Any code that groups members by
		/// integer division by 100 would map 10104 / 100 = 102 into a different bucket than 10100 /
		/// 100 = 101, so the block boundary sits at each multiple of 100.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_trooper", Value=10100)]
		FunctionType_trooper = 10100,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_trooper_potency", Value=10101)]
		FunctionType_trooper_potency = 10101,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_honor_palace", Value=10102)]
		FunctionType_honor_palace = 10102,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_wuxue_learn", Value=10103)]
		FunctionType_wuxue_learn = 10103,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_achievement", Value=10104)]
		FunctionType_achievement = 10104,
		/// <summary>
		/// The 10200 block runs from 10200 to 10215 and then from 10217 to 10223. No member has the
		/// value 10216, so casting 10216 to FunctionType gives an unnamed value, which C# allows
		/// for any int. As an example of block lookup, 10205 / 100 = 102, which matches
		/// FunctionType_user at 10200.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_user", Value=10200)]
		FunctionType_user = 10200,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_duanwei_break", Value=10201)]
		FunctionType_duanwei_break = 10201,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_user_up_star", Value=10202)]
		FunctionType_user_up_star = 10202,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_skill", Value=10203)]
		FunctionType_skill = 10203,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_gene", Value=10204)]
		FunctionType_gene = 10204,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_equip_strength", Value=10205)]
		FunctionType_equip_strength = 10205,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_equip_awaken", Value=10206)]
		FunctionType_equip_awaken = 10206,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_equip_medal", Value=10207)]
		FunctionType_equip_medal = 10207,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_equip_manual", Value=10208)]
		FunctionType_equip_manual = 10208,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_equip_special", Value=10209)]
		FunctionType_equip_special = 10209,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_user_up_level", Value=10210)]
		FunctionType_user_up_level = 10210,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_user_develop", Value=10211)]
		FunctionType_user_develop = 10211,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_equip_develop", Value=10212)]
		FunctionType_equip_develop = 10212,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_awaken", Value=10213)]
		FunctionType_awaken = 10213,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_jiban", Value=10214)]
		FunctionType_jiban = 10214,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_equip_up_quality", Value=10215)]
		FunctionType_equip_up_quality = 10215,
		/// <summary>
		/// The stone members take six consecutive values, 10217 to 10222, and their numeric suffix
		/// 1 to 6 matches value minus 10216. Code that computes a stone member as 10216 + n depends
		/// on this spacing staying intact.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_stone1", Value=10217)]
		FunctionType_stone1 = 10217,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_stone2", Value=10218)]
		FunctionType_stone2 = 10218,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_stone3", Value=10219)]
		FunctionType_stone3 = 10219,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_stone4", Value=10220)]
		FunctionType_stone4 = 10220,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_stone5", Value=10221)]
		FunctionType_stone5 = 10221,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_stone6", Value=10222)]
		FunctionType_stone6 = 10222,
		/// <summary>
		/// This is the highest value in the 10200 block. The next member starts the 10300 block.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_rebn", Value=10223)]
		FunctionType_rebn = 10223,
		/// <summary>
		/// The 10300 block has a base value of 10300, six numbered members at 10301 to 10306 whose
		/// suffix equals value minus 10300, and one more member at 10310.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_fmt", Value=10300)]
		FunctionType_fmt = 10300,
		/// <summary>
		/// For example, fmt_1 is 10300 + 1 = 10301, and fmt_6 is 10300 + 6 = 10306.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_fmt_1", Value=10301)]
		FunctionType_fmt_1 = 10301,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_fmt_2", Value=10302)]
		FunctionType_fmt_2 = 10302,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_fmt_3", Value=10303)]
		FunctionType_fmt_3 = 10303,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_fmt_4", Value=10304)]
		FunctionType_fmt_4 = 10304,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_fmt_5", Value=10305)]
		FunctionType_fmt_5 = 10305,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_fmt_6", Value=10306)]
		FunctionType_fmt_6 = 10306,
		/// <summary>
		/// Values 10307 to 10309 are unassigned, so a loop from 10301 upward that stops at the
		/// first unnamed value ends at fmt_6 and never reaches this member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_fmt_chg", Value=10310)]
		FunctionType_fmt_chg = 10310,
		/// <summary>
		/// The 10400 block holds three consecutive values, 10400 to 10402.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_chouka", Value=10400)]
		FunctionType_chouka = 10400,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_traval", Value=10401)]
		FunctionType_traval = 10401,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_equip_research", Value=10402)]
		FunctionType_equip_research = 10402,
		/// <summary>
		/// The 10500 block is contiguous from 10500 to 10511, twelve members with no gaps. A range
		/// test such as value &gt;= 10500 &amp;&amp; value &lt;= 10511 covers every shop member in
		/// this block.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop", Value=10500)]
		FunctionType_shop = 10500,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_normal", Value=10501)]
		FunctionType_shop_normal = 10501,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_test", Value=10502)]
		FunctionType_shop_test = 10502,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_guild", Value=10503)]
		FunctionType_shop_guild = 10503,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_pk", Value=10504)]
		FunctionType_shop_pk = 10504,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_climb_tower", Value=10505)]
		FunctionType_shop_climb_tower = 10505,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_mysterious", Value=10506)]
		FunctionType_shop_mysterious = 10506,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_score", Value=10507)]
		FunctionType_shop_score = 10507,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_equipment_wakeup", Value=10508)]
		FunctionType_shop_equipment_wakeup = 10508,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_title", Value=10509)]
		FunctionType_shop_title = 10509,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_exp", Value=10510)]
		FunctionType_shop_exp = 10510,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_chip", Value=10511)]
		FunctionType_shop_chip = 10511,
		/// <summary>
		/// This block has a single member at its base value, with nothing from 10601 to 10699.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_package", Value=10600)]
		FunctionType_package = 10600,
		/// <summary>
		/// This block has three consecutive values, 10700 to 10702. The spelling of the last
		/// identifier is part of both its C# name and its ProtoEnum Name, so changing it changes
		/// the schema name as well.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_mission", Value=10700)]
		FunctionType_mission = 10700,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_mission_main", Value=10701)]
		FunctionType_mission_main = 10701,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_mission_daliy", Value=10702)]
		FunctionType_mission_daliy = 10702,
		/// <summary>
		/// This is a single-member block at 10800.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guild", Value=10800)]
		FunctionType_guild = 10800,
		/// <summary>
		/// The 10900 block is contiguous from 10900 to 10905. Member names in this block are
		/// spelled independently of similar-looking names in the 31100 block below.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_pk", Value=10900)]
		FunctionType_pk = 10900,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_arena", Value=10901)]
		FunctionType_arena = 10901,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_destory_lab", Value=10902)]
		FunctionType_destory_lab = 10902,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_be_famous", Value=10903)]
		FunctionType_be_famous = 10903,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_ladder", Value=10904)]
		FunctionType_ladder = 10904,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guild_battle", Value=10905)]
		FunctionType_guild_battle = 10905,
		/// <summary>
		/// The 11000 block runs from 11000 to 11006. The order of its members differs from the
		/// order used in the 32301 to 32306 range below, so an offset in one range does not give
		/// the same function at the same offset in the other. For example, 11001 - 11000 = 1 is
		/// zack_gold here, while 32301 - 32300 = 1 is goddess there.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_trial", Value=11000)]
		FunctionType_trial = 11000,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_zack_gold", Value=11001)]
		FunctionType_zack_gold = 11001,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_lab_rush", Value=11002)]
		FunctionType_lab_rush = 11002,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_goddess_pk", Value=11003)]
		FunctionType_goddess_pk = 11003,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_virtual_pk", Value=11004)]
		FunctionType_virtual_pk = 11004,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_swim_pool_party", Value=11005)]
		FunctionType_swim_pool_party = 11005,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_surfing_slide", Value=11006)]
		FunctionType_surfing_slide = 11006,
		/// <summary>
		/// The 11100 block has a base value and two members at 11101 and 11102.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_level", Value=11100)]
		FunctionType_level = 11100,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_level_normal", Value=11101)]
		FunctionType_level_normal = 11101,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_level_elite", Value=11102)]
		FunctionType_level_elite = 11102,
		/// <summary>
		/// From 11200 to 11800, each block holds exactly one member at its base value.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_marquee", Value=11200)]
		FunctionType_marquee = 11200,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_systeam_setting", Value=11300)]
		FunctionType_systeam_setting = 11300,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_chat", Value=11400)]
		FunctionType_chat = 11400,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_private_chat", Value=11500)]
		FunctionType_private_chat = 11500,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_friend", Value=11600)]
		FunctionType_friend = 11600,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_mail", Value=11700)]
		FunctionType_mail = 11700,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_rank_list", Value=11800)]
		FunctionType_rank_list = 11800,
		/// <summary>
		/// The 11900 block has members at 11900, 11901 and 11905. Values 11902 to 11904 are
		/// unassigned.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_sign", Value=11900)]
		FunctionType_sign = 11900,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_task", Value=11901)]
		FunctionType_task = 11901,
		/// <summary>
		/// This member and the two at 12100 and 12200 begin with a capital letter after the
		/// underscore. Both the C# name and the ProtoEnum Name keep that casing, so any string
		/// match on names is case-sensitive.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_Room", Value=11905)]
		FunctionType_Room = 11905,
		/// <summary>
		/// This is a single-member block. So are the blocks at 12100 and 12200, and each member
		/// sits at its base value.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_title", Value=12000)]
		FunctionType_title = 12000,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_Charge", Value=12100)]
		FunctionType_Charge = 12100,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_Guide", Value=12200)]
		FunctionType_Guide = 12200,
		/// <summary>
		/// This block starts with the digit 2 and runs contiguously from 20100 to 20104.
		/// Numerically it sits between the 12200 member and the member at 30000.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_seven_target", Value=20100)]
		FunctionType_seven_target = 20100,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_seven_sign", Value=20101)]
		FunctionType_seven_sign = 20101,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_activity", Value=20102)]
		FunctionType_activity = 20102,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_WorkdayWelfare", Value=20103)]
		FunctionType_WorkdayWelfare = 20103,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_daily_target", Value=20104)]
		FunctionType_daily_target = 20104,
		/// <summary>
		/// Numerically, every other member is either at most 20104 or at least 30101, with this
		/// value of 30000 between the two ranges. A comparison such as value &gt; 30000 therefore
		/// selects exactly the members declared after this one. That includes the six-digit vip
		/// values, since 332010 &gt; 30000.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_cutting_line", Value=30000)]
		FunctionType_cutting_line = 30000,
		/// <summary>
		/// From here on, most blocks start at a value ending in 01 rather than 00. For example,
		/// 30101 / 100 = 301, and no member sits at 30100.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_main_ui", Value=30101)]
		FunctionType_main_ui = 30101,
		/// <summary>
		/// The 30200 block runs from 30201 to 30203.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_user_info_ui", Value=30201)]
		FunctionType_user_info_ui = 30201,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_sysset_ui", Value=30202)]
		FunctionType_sysset_ui = 30202,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_sceneset_ui", Value=30203)]
		FunctionType_sceneset_ui = 30203,
		/// <summary>
		/// The 30300 block is contiguous from 30301 to 30311, eleven members. It is the longest
		/// unbroken run after the divider.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_battle_team_ui", Value=30301)]
		FunctionType_battle_team_ui = 30301,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_battle_team_fmt_strength", Value=30302)]
		FunctionType_battle_team_fmt_strength = 30302,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_battle_team_career_control", Value=30303)]
		FunctionType_battle_team_career_control = 30303,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_battle_team_career_dev", Value=30304)]
		FunctionType_battle_team_career_dev = 30304,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_honor_palace_ui", Value=30305)]
		FunctionType_honor_palace_ui = 30305,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_honor_palace_inherit_kf", Value=30306)]
		FunctionType_honor_palace_inherit_kf = 30306,
		/// <summary>
		/// The five members from 30307 to 30311 share a common prefix, and in C# they are distinct
		/// constants with no flags relationship. None of the values in this enum is used as a bit
		/// mask in the code shown.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_wuxue_learn_gedou", Value=30307)]
		FunctionType_wuxue_learn_gedou = 30307,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_wuxue_learn_karate", Value=30308)]
		FunctionType_wuxue_learn_karate = 30308,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_wuxue_learn_ninjutsu", Value=30309)]
		FunctionType_wuxue_learn_ninjutsu = 30309,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_wuxue_learn_bajiquan", Value=30310)]
		FunctionType_wuxue_learn_bajiquan = 30310,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_wuxue_learn_shadowboxing", Value=30311)]
		FunctionType_wuxue_learn_shadowboxing = 30311,
		/// <summary>
		/// The 30400 block is contiguous from 30401 to 30407.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_hero_list", Value=30401)]
		FunctionType_hero_list = 30401,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_hero_level", Value=30402)]
		FunctionType_hero_level = 30402,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_hero_grade", Value=30403)]
		FunctionType_hero_grade = 30403,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_hero_star", Value=30404)]
		FunctionType_hero_star = 30404,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_hero_jiban", Value=30405)]
		FunctionType_hero_jiban = 30405,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_hero_gene", Value=30406)]
		FunctionType_hero_gene = 30406,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_hero_awake", Value=30407)]
		FunctionType_hero_awake = 30407,
		/// <summary>
		/// The 30500 block holds 30501 to 30504 and then 30506. 30505 is unassigned, so counting
		/// members from 30501 gives five, not six.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_equip_strength_ui", Value=30501)]
		FunctionType_equip_strength_ui = 30501,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_equip_awake_ui", Value=30502)]
		FunctionType_equip_awake_ui = 30502,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_user_equip_ui", Value=30503)]
		FunctionType_user_equip_ui = 30503,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_user_skill_ui", Value=30504)]
		FunctionType_user_skill_ui = 30504,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_reborn", Value=30506)]
		FunctionType_reborn = 30506,
		/// <summary>
		/// From 30601 to 30901, the blocks hold one to four members each and start at their 01
		/// value. The 30700 block holds 30701 to 30704.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_chouka_ui", Value=30601)]
		FunctionType_chouka_ui = 30601,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_normal_ui", Value=30701)]
		FunctionType_shop_normal_ui = 30701,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_trial_ui", Value=30702)]
		FunctionType_shop_trial_ui = 30702,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_guild_ui", Value=30703)]
		FunctionType_shop_guild_ui = 30703,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_shop_pvp_ui", Value=30704)]
		FunctionType_shop_pvp_ui = 30704,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_package_ui", Value=30801)]
		FunctionType_package_ui = 30801,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_daily_task", Value=30901)]
		FunctionType_daily_task = 30901,
		/// <summary>
		/// The 31000 block runs from 31001 to 31009 and then jumps to 31011. No member has the
		/// value 31010.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guild_main_ui_mem", Value=31001)]
		FunctionType_guild_main_ui_mem = 31001,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guild_lobby", Value=31002)]
		FunctionType_guild_lobby = 31002,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guild_notice", Value=31003)]
		FunctionType_guild_notice = 31003,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guild_institute", Value=31004)]
		FunctionType_guild_institute = 31004,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guild_train", Value=31005)]
		FunctionType_guild_train = 31005,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guild_bar", Value=31006)]
		FunctionType_guild_bar = 31006,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guild_wharf", Value=31007)]
		FunctionType_guild_wharf = 31007,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guild_ranklist", Value=31008)]
		FunctionType_guild_ranklist = 31008,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guild_main_ui_contri", Value=31009)]
		FunctionType_guild_main_ui_contri = 31009,
		/// <summary>
		/// This is the highest value in the 31000 block. 31011 / 100 = 310 keeps it in the same
		/// hundreds bucket as 31001.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guild_trade_ui", Value=31011)]
		FunctionType_guild_trade_ui = 31011,
		/// <summary>
		/// The 31100 block runs from 31101 to 31104.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_pvp_ui", Value=31101)]
		FunctionType_pvp_ui = 31101,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_pvp_arena", Value=31102)]
		FunctionType_pvp_arena = 31102,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_pvp_destroy_lab", Value=31103)]
		FunctionType_pvp_destroy_lab = 31103,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_pvp_dwa", Value=31104)]
		FunctionType_pvp_dwa = 31104,
		/// <summary>
		/// The 31200 block runs from 31201 to 31204.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guanqia_ui", Value=31201)]
		FunctionType_guanqia_ui = 31201,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guanqia_info_ui", Value=31202)]
		FunctionType_guanqia_info_ui = 31202,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guanqia_elite_ui", Value=31203)]
		FunctionType_guanqia_elite_ui = 31203,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_guanqia_info_elite_ui", Value=31204)]
		FunctionType_guanqia_info_elite_ui = 31204,
		/// <summary>
		/// From 31301 to 32201, each block has exactly one member, at its 01 value. There are ten
		/// such blocks, and the integer division by 100 increases by one for each.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_chat_ui", Value=31301)]
		FunctionType_chat_ui = 31301,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_mail_ui", Value=31401)]
		FunctionType_mail_ui = 31401,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_friend_ui", Value=31501)]
		FunctionType_friend_ui = 31501,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_embattle_ui", Value=31601)]
		FunctionType_embattle_ui = 31601,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_achievement_ui", Value=31701)]
		FunctionType_achievement_ui = 31701,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_equip_dev", Value=31801)]
		FunctionType_equip_dev = 31801,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_famous_ui", Value=31901)]
		FunctionType_famous_ui = 31901,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_title_ui", Value=32001)]
		FunctionType_title_ui = 32001,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_sign_ui", Value=32101)]
		FunctionType_sign_ui = 32101,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_ranklist_ui", Value=32201)]
		FunctionType_ranklist_ui = 32201,
		/// <summary>
		/// The 32300 block has six members, from 32301 to 32306. The final digit of each value
		/// equals the position of a later block. For example, 32301 goes with the 32401 to 32406
		/// block, and 32306 goes with the 32901 to 32906 block, so 32300 + k lines up with values
		/// 32(3 + k)01 to 32(3 + k)06.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_daily_activity_goddess", Value=32301)]
		FunctionType_daily_activity_goddess = 32301,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_daily_activity_zack_gold", Value=32302)]
		FunctionType_daily_activity_zack_gold = 32302,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_daily_activity_swim_party", Value=32303)]
		FunctionType_daily_activity_swim_party = 32303,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_daily_activity_virtual_bat", Value=32304)]
		FunctionType_daily_activity_virtual_bat = 32304,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_daily_activity_surfing", Value=32305)]
		FunctionType_daily_activity_surfing = 32305,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_daily_activity_lab_rush", Value=32306)]
		FunctionType_daily_activity_lab_rush = 32306,
		/// <summary>
		/// Each of the six blocks from 32400 to 32900 has the same six suffixes in the same order:
		/// simple, normal, hard, nightmare, hell, die, at 01 to 06. For example, the hell member of
		/// any of these blocks is its base plus 5, as in 32400 + 5 = 32405.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_goddess_simple", Value=32401)]
		FunctionType_goddess_simple = 32401,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_goddess_normal", Value=32402)]
		FunctionType_goddess_normal = 32402,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_goddess_hard", Value=32403)]
		FunctionType_goddess_hard = 32403,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_goddess_nightmare", Value=32404)]
		FunctionType_goddess_nightmare = 32404,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_goddess_hell", Value=32405)]
		FunctionType_goddess_hell = 32405,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_goddess_die", Value=32406)]
		FunctionType_goddess_die = 32406,
		/// <summary>
		/// This block follows the same six-suffix layout, 32501 to 32506, and pairs with 32302 in
		/// the 32300 block.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_zack_gold_simple", Value=32501)]
		FunctionType_zack_gold_simple = 32501,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_zack_gold_normal", Value=32502)]
		FunctionType_zack_gold_normal = 32502,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_zack_gold_hard", Value=32503)]
		FunctionType_zack_gold_hard = 32503,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_zack_gold_nightmare", Value=32504)]
		FunctionType_zack_gold_nightmare = 32504,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_zack_gold_hell", Value=32505)]
		FunctionType_zack_gold_hell = 32505,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_zack_gold_die", Value=32506)]
		FunctionType_zack_gold_die = 32506,
		/// <summary>
		/// This block has the same layout, 32601 to 32606, and pairs with 32303. The name prefix
		/// here is swim_party, while the 11005 member uses a different prefix.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_swim_party_simple", Value=32601)]
		FunctionType_swim_party_simple = 32601,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_swim_party_normal", Value=32602)]
		FunctionType_swim_party_normal = 32602,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_swim_party_hard", Value=32603)]
		FunctionType_swim_party_hard = 32603,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_swim_party_nightmare", Value=32604)]
		FunctionType_swim_party_nightmare = 32604,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_swim_party_hell", Value=32605)]
		FunctionType_swim_party_hell = 32605,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_swim_party_die", Value=32606)]
		FunctionType_swim_party_die = 32606,
		/// <summary>
		/// This block has the same layout, 32701 to 32706, and pairs with 32304.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_virtual_bat_simple", Value=32701)]
		FunctionType_virtual_bat_simple = 32701,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_virtual_bat_normal", Value=32702)]
		FunctionType_virtual_bat_normal = 32702,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_virtual_bat_hard", Value=32703)]
		FunctionType_virtual_bat_hard = 32703,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_virtual_bat_nightmare", Value=32704)]
		FunctionType_virtual_bat_nightmare = 32704,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_virtual_bat_hell", Value=32705)]
		FunctionType_virtual_bat_hell = 32705,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_virtual_bat_die", Value=32706)]
		FunctionType_virtual_bat_die = 32706,
		/// <summary>
		/// This block has the same layout, 32801 to 32806, and pairs with 32305.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_surfing_simple", Value=32801)]
		FunctionType_surfing_simple = 32801,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_surfing_normal", Value=32802)]
		FunctionType_surfing_normal = 32802,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_surfing_hard", Value=32803)]
		FunctionType_surfing_hard = 32803,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_surfing_nightmare", Value=32804)]
		FunctionType_surfing_nightmare = 32804,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_surfing_hell", Value=32805)]
		FunctionType_surfing_hell = 32805,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_surfing_die", Value=32806)]
		FunctionType_surfing_die = 32806,
		/// <summary>
		/// This is the last block with the six-suffix layout, 32901 to 32906, and it pairs with
		/// 32306.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_lab_rush_simple", Value=32901)]
		FunctionType_lab_rush_simple = 32901,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_lab_rush_normal", Value=32902)]
		FunctionType_lab_rush_normal = 32902,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_lab_rush_hard", Value=32903)]
		FunctionType_lab_rush_hard = 32903,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_lab_rush_nightmare", Value=32904)]
		FunctionType_lab_rush_nightmare = 32904,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_lab_rush_hell", Value=32905)]
		FunctionType_lab_rush_hell = 32905,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_lab_rush_die", Value=32906)]
		FunctionType_lab_rush_die = 32906,
		/// <summary>
		/// The 33000 block holds two members, 33001 and 33002.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_spot_gold_hand", Value=33001)]
		FunctionType_spot_gold_hand = 33001,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_eat_st", Value=33002)]
		FunctionType_eat_st = 33002,
		/// <summary>
		/// The 33100 block is contiguous from 33101 to 33106. The last of these shares its block
		/// with the seven_target member, while its 20100 counterpart sits in a separate range.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_seven_target_ui", Value=33101)]
		FunctionType_seven_target_ui = 33101,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_rank_award_rank_award", Value=33102)]
		FunctionType_rank_award_rank_award = 33102,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_rank_award_power_award", Value=33103)]
		FunctionType_rank_award_power_award = 33103,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_rank_award_rank", Value=33104)]
		FunctionType_rank_award_rank = 33104,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_rank_award_introduce", Value=33105)]
		FunctionType_rank_award_introduce = 33105,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_seven_sign_ui", Value=33106)]
		FunctionType_seven_sign_ui = 33106,
		/// <summary>
		/// The vip members 1 to 9 are five-digit values, 33200 + n. For example, vip_9 is 33200 + 9
		/// = 33209, and 33209 / 100 = 332 puts all nine in one hundreds bucket.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_1_ui", Value=33201)]
		FunctionType_vip_1_ui = 33201,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_2_ui", Value=33202)]
		FunctionType_vip_2_ui = 33202,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_3_ui", Value=33203)]
		FunctionType_vip_3_ui = 33203,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_4_ui", Value=33204)]
		FunctionType_vip_4_ui = 33204,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_5_ui", Value=33205)]
		FunctionType_vip_5_ui = 33205,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_6_ui", Value=33206)]
		FunctionType_vip_6_ui = 33206,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_7_ui", Value=33207)]
		FunctionType_vip_7_ui = 33207,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_8_ui", Value=33208)]
		FunctionType_vip_8_ui = 33208,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_9_ui", Value=33209)]
		FunctionType_vip_9_ui = 33209,
		/// <summary>
		/// From vip_10 on, the value is the digits 3320 followed by the two-digit number. For
		/// example, vip_10 is 332010, not 33210, and 332010 / 100 = 3320. These nine values
		/// therefore sort after every other member, and 33200 + n no longer reproduces them for n
		/// of 10 or more.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_10_ui", Value=332010)]
		FunctionType_vip_10_ui = 332010,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_11_ui", Value=332011)]
		FunctionType_vip_11_ui = 332011,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_12_ui", Value=332012)]
		FunctionType_vip_12_ui = 332012,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_13_ui", Value=332013)]
		FunctionType_vip_13_ui = 332013,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_14_ui", Value=332014)]
		FunctionType_vip_14_ui = 332014,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_15_ui", Value=332015)]
		FunctionType_vip_15_ui = 332015,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_16_ui", Value=332016)]
		FunctionType_vip_16_ui = 332016,
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_17_ui", Value=332017)]
		FunctionType_vip_17_ui = 332017,
		/// <summary>
		/// This is the largest value in the enum at 332018, and the last member has no trailing
		/// comma. A range check that ends at 33209 covers vip_1 to vip_9 only, while one that ends
		/// at 332018 also takes in every other member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name="FunctionType_vip_18_ui", Value=332018)]
		FunctionType_vip_18_ui = 332018
	}
}
