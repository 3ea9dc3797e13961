/*
 * Holds the guild screens' display strings as static readonly fields, each filled by passing a
 * text key to GetText, which calls TextCsv.Load. The runtime runs the initializers once, in the
 * order written, no later than the first read of any field; since the class has no static
 * constructor it may run them earlier, so TextCsv must be able to load by then. Values are never
 * reloaded afterwards. If any one lookup throws, every field in the class becomes unreadable
 * through a TypeInitializationException.
 */
namespace game.modules.guild
{
    public class GuildTextConst
    {
        /// <summary>
        /// Most keys in the UI_Common_Text_ series follow field order, so a field's key can be
        /// found by counting; AddFriend texts 1–3 read keys 1–3.
        /// </summary>
        public static readonly string GuildAddFriendText1 = GetText("UI_Common_Text_1");

        public static readonly string GuildAddFriendText2 = GetText("UI_Common_Text_2");

        public static readonly string GuildAddFriendText3 = GetText("UI_Common_Text_3");

        /// <summary>
        /// The only MBRData field; GuildMBRDetailsText1–5 further down read separate keys 54–58.
        /// </summary>
        public static readonly string GuildMBRDataText1 = GetText("UI_Common_Text_4");

        /// <summary>
        /// Text n of this group reads UI_Common_Text_(n+4), so text 1 reads key 5 and text 4 reads
        /// key 8.
        /// </summary>
        public static readonly string GuildCommonUserText1 = GetText("UI_Common_Text_5");

        public static readonly string GuildCommonUserText2 = GetText("UI_Common_Text_6");

        public static readonly string GuildCommonUserText3 = GetText("UI_Common_Text_7");

        public static readonly string GuildCommonUserText4 = GetText("UI_Common_Text_8");

        /// <summary>
        /// Text 1 reads Text_prompt_1, outside the common series; texts 2–6 read
        /// UI_Common_Text_(n+7), so text 2 reads 9 and text 6 reads 13.
        /// </summary>
        public static readonly string GuildManagerText1 = GetText("Text_prompt_1");

        public static readonly string GuildManagerText2 = GetText("UI_Common_Text_9");

        public static readonly string GuildManagerText3 = GetText("UI_Common_Text_10");

        public static readonly string GuildManagerText4 = GetText("UI_Common_Text_11");

        public static readonly string GuildManagerText5 = GetText("UI_Common_Text_12");

        public static readonly string GuildManagerText6 = GetText("UI_Common_Text_13");

        /// <summary>
        /// Recruit info and recruit limit read keys 14 and 15; the later RecruitInfoText1 and
        /// RecruitInfoText2 read 121 and 122 and hold separate values.
        /// </summary>
        public static readonly string GuildRecruitInfoText1 = GetText("UI_Common_Text_14");

        public static readonly string GuildRecruitLimitText1 = GetText("UI_Common_Text_15");

        /// <summary>
        /// Text 1 reads UI_Arbitrarily_Level; texts 2–10 read UI_Common_Text_(n+14), so text 2
        /// reads 16 and text 10 reads 24.
        /// </summary>
        public static readonly string GuildCheckJoinText1 = GetText("UI_Arbitrarily_Level");

        public static readonly string GuildCheckJoinText2 = GetText("UI_Common_Text_16");

        public static readonly string GuildCheckJoinText3 = GetText("UI_Common_Text_17");

        public static readonly string GuildCheckJoinText4 = GetText("UI_Common_Text_18");

        public static readonly string GuildCheckJoinText5 = GetText("UI_Common_Text_19");

        public static readonly string GuildCheckJoinText6 = GetText("UI_Common_Text_20");

        public static readonly string GuildCheckJoinText7 = GetText("UI_Common_Text_21");

        public static readonly string GuildCheckJoinText8 = GetText("UI_Common_Text_22");

        public static readonly string GuildCheckJoinText9 = GetText("UI_Common_Text_23");

        public static readonly string GuildCheckJoinText10 = GetText("UI_Common_Text_24");

        /// <summary>
        /// Contribute-box texts 1–4 read keys 25–28, that is n+24.
        /// </summary>
        public static readonly string GuildContributeBoxViewText1 = GetText("UI_Common_Text_25");

        public static readonly string GuildContributeBoxViewText2 = GetText("UI_Common_Text_26");

        public static readonly string GuildContributeBoxViewText3 = GetText("UI_Common_Text_27");

        public static readonly string GuildContributeBoxViewText4 = GetText("UI_Common_Text_28");

        /// <summary>
        /// Contribution card texts 1–6 read keys 29–34, that is n+28.
        /// </summary>
        public static readonly string GuildNodeContributionCardText1 = GetText("UI_Common_Text_29");

        public static readonly string GuildNodeContributionCardText2 = GetText("UI_Common_Text_30");

        public static readonly string GuildNodeContributionCardText3 = GetText("UI_Common_Text_31");

        public static readonly string GuildNodeContributionCardText4 = GetText("UI_Common_Text_32");

        public static readonly string GuildNodeContributionCardText5 = GetText("UI_Common_Text_33");

        public static readonly string GuildNodeContributionCardText6 = GetText("UI_Common_Text_34");

        /// <summary>
        /// Badge texts 1–9 read keys 35–43; text 9 reads 9+34 = 43.
        /// </summary>
        public static readonly string GuildSingleBadgeText1 = GetText("UI_Common_Text_35");

        public static readonly string GuildSingleBadgeText2 = GetText("UI_Common_Text_36");

        public static readonly string GuildSingleBadgeText3 = GetText("UI_Common_Text_37");

        public static readonly string GuildSingleBadgeText4 = GetText("UI_Common_Text_38");

        public static readonly string GuildSingleBadgeText5 = GetText("UI_Common_Text_39");

        public static readonly string GuildSingleBadgeText6 = GetText("UI_Common_Text_40");

        public static readonly string GuildSingleBadgeText7 = GetText("UI_Common_Text_41");

        public static readonly string GuildSingleBadgeText8 = GetText("UI_Common_Text_42");

        public static readonly string GuildSingleBadgeText9 = GetText("UI_Common_Text_43");

        /// <summary>
        /// Name-change texts 1–3 read keys 44–46.
        /// </summary>
        public static readonly string GuildChangeGuildNameText1 = GetText("UI_Common_Text_44");

        public static readonly string GuildChangeGuildNameText2 = GetText("UI_Common_Text_45");

        public static readonly string GuildChangeGuildNameText3 = GetText("UI_Common_Text_46");

        /// <summary>
        /// The dissolve, kick, promote and leave fields from here to GuildLeaveGuildText1 read keys
        /// 47–53, one per field in the order written. The later DissolveGuild, KichOutGuildText,
        /// BeLeaderText and LeaveGuild fields read keys 126–129 instead, so they cannot stand in
        /// for these.
        /// </summary>
        public static readonly string GuildDissolveText1 = GetText("UI_Common_Text_47");

        public static readonly string GuildKickLeaderText1 = GetText("UI_Common_Text_48");

        public static readonly string GuildKickLeaderText2 = GetText("UI_Common_Text_49");

        public static readonly string GuildKickOutText1 = GetText("UI_Common_Text_50");

        public static readonly string GuildKickOutText2 = GetText("UI_Common_Text_51");

        public static readonly string GuildPromoteLeaderText1 = GetText("UI_Common_Text_52");

        public static readonly string GuildLeaveGuildText1 = GetText("UI_Common_Text_53");

        /// <summary>
        /// Details texts 1–5 read keys 54–58.
        /// </summary>
        public static readonly string GuildMBRDetailsText1 = GetText("UI_Common_Text_54");

        public static readonly string GuildMBRDetailsText2 = GetText("UI_Common_Text_55");

        public static readonly string GuildMBRDetailsText3 = GetText("UI_Common_Text_56");

        public static readonly string GuildMBRDetailsText4 = GetText("UI_Common_Text_57");

        public static readonly string GuildMBRDetailsText5 = GetText("UI_Common_Text_58");

        /// <summary>
        /// Twelve list-view texts: text n reads UI_Common_Text_(n+58), so text 1 reads 59 and text
        /// 12 reads 70.
        /// </summary>
        public static readonly string GuildListViewText1 = GetText("UI_Common_Text_59");

        public static readonly string GuildListViewText2 = GetText("UI_Common_Text_60");

        public static readonly string GuildListViewText3 = GetText("UI_Common_Text_61");

        public static readonly string GuildListViewText4 = GetText("UI_Common_Text_62");

        public static readonly string GuildListViewText5 = GetText("UI_Common_Text_63");

        public static readonly string GuildListViewText6 = GetText("UI_Common_Text_64");

        public static readonly string GuildListViewText7 = GetText("UI_Common_Text_65");

        public static readonly string GuildListViewText8 = GetText("UI_Common_Text_66");

        public static readonly string GuildListViewText9 = GetText("UI_Common_Text_67");

        public static readonly string GuildListViewText10 = GetText("UI_Common_Text_68");

        public static readonly string GuildListViewText11 = GetText("UI_Common_Text_69");

        public static readonly string GuildListViewText12 = GetText("UI_Common_Text_70");

        /// <summary>
        /// The look-up, create, single-info and list-card texts continue one key per field: 71–72,
        /// 73–75, 76–77, then 78.
        /// </summary>
        public static readonly string GuildNodeGuildLookUpText1 = GetText("UI_Common_Text_71");

        public static readonly string GuildNodeGuildLookUpText2 = GetText("UI_Common_Text_72");

        public static readonly string GuildCreateText1 = GetText("UI_Common_Text_73");

        public static readonly string GuildCreateText2 = GetText("UI_Common_Text_74");

        public static readonly string GuildCreateText3 = GetText("UI_Common_Text_75");

        public static readonly string SingleGuildInfoText1 = GetText("UI_Common_Text_76");

        public static readonly string SingleGuildInfoText2 = GetText("UI_Common_Text_77");

        public static readonly string GuildOneListCardText1 = GetText("UI_Common_Text_78");

        /// <summary>
        /// Lottery texts 1–4 read keys 79–82 in sequence.
        /// </summary>
        public static readonly string GuildLotteryViewText1 = GetText("UI_Common_Text_79");

        public static readonly string GuildLotteryViewText2 = GetText("UI_Common_Text_80");

        public static readonly string GuildLotteryViewText3 = GetText("UI_Common_Text_81");

        public static readonly string GuildLotteryViewText4 = GetText("UI_Common_Text_82");

        /// <summary>
        /// Texts 5–7 leave the sequence and read keys 249–251; key 83, the next after text 4's 82,
        /// belongs to GuildLotteryRankText1 below.
        /// </summary>
        public static readonly string GuildLotteryViewText5 = GetText("UI_Common_Text_249");
        public static readonly string GuildLotteryViewText6 = GetText("UI_Common_Text_250");
        public static readonly string GuildLotteryViewText7 = GetText("UI_Common_Text_251");



        public static readonly string GuildLotteryRankText1 = GetText("UI_Common_Text_83");

        /// <summary>
        /// Notice texts 1–4 read keys 84–87, and the two ChangeTextByType texts after them read
        /// 88–89.
        /// </summary>
        public static readonly string GuildNoticeText1 = GetText("UI_Common_Text_84");

        public static readonly string GuildNoticeText2 = GetText("UI_Common_Text_85");

        public static readonly string GuildNoticeText3 = GetText("UI_Common_Text_86");

        public static readonly string GuildNoticeText4 = GetText("UI_Common_Text_87");

        public static readonly string GuildChangeTextByTypeText1 = GetText("UI_Common_Text_88");

        public static readonly string GuildChangeTextByTypeText2 = GetText("UI_Common_Text_89");

        /// <summary>
        /// Skill texts 1–3 read keys 90–92.
        /// </summary>
        public static readonly string SingleGuildSkillText1 = GetText("UI_Common_Text_90");

        public static readonly string SingleGuildSkillText2 = GetText("UI_Common_Text_91");

        public static readonly string SingleGuildSkillText3 = GetText("UI_Common_Text_92");

        /// <summary>
        /// Text n of these eight reads UI_Common_Text_(n+92), so text 1 reads 93 and text 8 reads
        /// 100.
        /// </summary>
        public static readonly string SingleAccelerateFriendText1 = GetText("UI_Common_Text_93");

        public static readonly string SingleAccelerateFriendText2 = GetText("UI_Common_Text_94");

        public static readonly string SingleAccelerateFriendText3 = GetText("UI_Common_Text_95");

        public static readonly string SingleAccelerateFriendText4 = GetText("UI_Common_Text_96");

        public static readonly string SingleAccelerateFriendText5 = GetText("UI_Common_Text_97");

        public static readonly string SingleAccelerateFriendText6 = GetText("UI_Common_Text_98");

        public static readonly string SingleAccelerateFriendText7 = GetText("UI_Common_Text_99");

        public static readonly string SingleAccelerateFriendText8 = GetText("UI_Common_Text_100");

        /// <summary>
        /// Hero-card texts read keys 101–103, and the two SingleTrainningHero texts after them read
        /// 104–105.
        /// </summary>
        public static readonly string SingleHeroCardText1 = GetText("UI_Common_Text_101");

        public static readonly string SingleHeroCardText2 = GetText("UI_Common_Text_102");

        public static readonly string SingleHeroCardText3 = GetText("UI_Common_Text_103");

        public static readonly string SingleTrainningHeroText1 = GetText("UI_Common_Text_104");

        public static readonly string SingleTrainningHeroText2 = GetText("UI_Common_Text_105");

        /// <summary>
        /// Boss texts 1–6 read keys 106–111, that is n+105.
        /// </summary>
        public static readonly string TreasureHuntBossText1 = GetText("UI_Common_Text_106");

        public static readonly string TreasureHuntBossText2 = GetText("UI_Common_Text_107");

        public static readonly string TreasureHuntBossText3 = GetText("UI_Common_Text_108");

        public static readonly string TreasureHuntBossText4 = GetText("UI_Common_Text_109");

        public static readonly string TreasureHuntBossText5 = GetText("UI_Common_Text_110");

        public static readonly string TreasureHuntBossText6 = GetText("UI_Common_Text_111");

        /// <summary>
        /// Info texts 1–4 read keys 112–115 and choose texts 1–3 read 116–118, followed by map info
        /// at 119 and the scene button at 120.
        /// </summary>
        public static readonly string TreasureHuntInfoText1 = GetText("UI_Common_Text_112");

        public static readonly string TreasureHuntInfoText2 = GetText("UI_Common_Text_113");

        public static readonly string TreasureHuntInfoText3 = GetText("UI_Common_Text_114");

        public static readonly string TreasureHuntInfoText4 = GetText("UI_Common_Text_115");

        public static readonly string TreasureHuntChooseText1 = GetText("UI_Common_Text_116");

        public static readonly string TreasureHuntChooseText2 = GetText("UI_Common_Text_117");

        public static readonly string TreasureHuntChooseText3 = GetText("UI_Common_Text_118");

        public static readonly string TreasureHuntMapInfoText1 = GetText("UI_Common_Text_119");

        public static readonly string TreasureSceneBtnText1 = GetText("UI_Common_Text_120");

        /// <summary>
        /// Reads key 121, which is separate from GuildRecruitInfoText1 above at key 14.
        /// </summary>
        public static readonly string RecruitInfoText1 = GetText("UI_Common_Text_121");

        public static readonly string RecruitInfoText2 = GetText("UI_Common_Text_122");

        /// <summary>
        /// These four fields read keys 126–129; keys 123–125 are not read anywhere in this class.
        /// </summary>
        public static readonly string LeaveGuild = GetText("UI_Common_Text_126");

        public static readonly string DissolveGuild = GetText("UI_Common_Text_127");

        public static readonly string KichOutGuildText = GetText("UI_Common_Text_128");

        public static readonly string BeLeaderText = GetText("UI_Common_Text_129");

        /// <summary>
        /// These read the UI_society_train keys 1–3, not the common series. The third field is
        /// named TreanningCenterText3, so a search for TrainningCenterText finds only two of them.
        /// </summary>
        public static readonly string TrainningCenterText1 = GetText("UI_society_train1");

        public static readonly string TrainningCenterText2 = GetText("UI_society_train2");

        public static readonly string TreanningCenterText3 = GetText("UI_society_train3");

        /// <summary>
        /// FreeEntry and MoreThanLevel read keys 135 and 136.
        /// </summary>
        public static readonly string FreeEntry = GetText("UI_Common_Text_135");

        public static readonly string MoreThanLevel = GetText("UI_Common_Text_136");

        /// <summary>
        /// The exchange texts from here to SendConfirmAgain mix several key series: Guild_exchange_
        /// 1, 2, 5, 6, 9 and 10, UI_Common_Text_ 147, 137 and 138, UI_friend_11 and
        /// Tips_friend_give.
        /// </summary>
        public static readonly string ReceiveDebris = GetText("Guild_exchange_1");

        public static readonly string AskForUnlockDesc = GetText("UI_Common_Text_147");

        public static readonly string AskForConfirm = GetText("Guild_exchange_2");

        public static readonly string AlreadySend = GetText("UI_friend_11");

        public static readonly string DebrisNotEnough = GetText("Guild_exchange_5");

        public static readonly string AlreadySendFull = GetText("Guild_exchange_6");

        /// <summary>
        /// Passes the same key as SendSucceed below, so both fields hold whatever TextCsv.Load
        /// returns for Tips_friend_give.
        /// </summary>
        public static readonly string ExchangeSendSucceed = GetText("Tips_friend_give");

        public static readonly string ExchangeText1 = GetText("UI_Common_Text_137");

        public static readonly string ExchangeText2 = GetText("UI_Common_Text_138");

        /// <summary>
        /// Shares its key with ExchangeSendSucceed; changing the key of one field leaves the other
        /// unchanged.
        /// </summary>
        public static readonly string SendSucceed = GetText("Tips_friend_give");

        public static readonly string TodayAskForCountNotEnough = GetText("Guild_exchange_9");

        public static readonly string SendConfirmAgain = GetText("Guild_exchange_10");

        /// <summary>
        /// Battle texts 1–18 read UI_Society_Battle_Text_(n+2), so text 1 reads 3 and text 18 reads
        /// 20.
        /// </summary>
        public static readonly string BattleText1 = GetText("UI_Society_Battle_Text_3");

        public static readonly string BattleText2 = GetText("UI_Society_Battle_Text_4");

        public static readonly string BattleText3 = GetText("UI_Society_Battle_Text_5");

        public static readonly string BattleText4 = GetText("UI_Society_Battle_Text_6");

        public static readonly string BattleText5 = GetText("UI_Society_Battle_Text_7");

        public static readonly string BattleText6 = GetText("UI_Society_Battle_Text_8");

        public static readonly string BattleText7 = GetText("UI_Society_Battle_Text_9");

        public static readonly string BattleText8 = GetText("UI_Society_Battle_Text_10");

        public static readonly string BattleText9 = GetText("UI_Society_Battle_Text_11");

        public static readonly string BattleText10 = GetText("UI_Society_Battle_Text_12");

        public static readonly string BattleText11 = GetText("UI_Society_Battle_Text_13");

        public static readonly string BattleText12 = GetText("UI_Society_Battle_Text_14");

        public static readonly string BattleText13 = GetText("UI_Society_Battle_Text_15");

        public static readonly string BattleText14 = GetText("UI_Society_Battle_Text_16");

        public static readonly string BattleText15 = GetText("UI_Society_Battle_Text_17");

        public static readonly string BattleText16 = GetText("UI_Society_Battle_Text_18");

        public static readonly string BattleText17 = GetText("UI_Society_Battle_Text_19");

        public static readonly string BattleText18 = GetText("UI_Society_Battle_Text_20");

        /// <summary>
        /// Reads common key 161. It sits between battle texts 18 and 19 but belongs to neither of
        /// their key series.
        /// </summary>
        public static readonly string GuildSceneBtnText = GetText("UI_Common_Text_161");

        /// <summary>
        /// Battle texts 19–26 switch to the Localize_Text_Manual_Replace_ series and read n+114, so
        /// text 19 reads 133 and text 26 reads 140.
        /// </summary>
        public static readonly string BattleText19 = GetText("Localize_Text_Manual_Replace_133");

        public static readonly string BattleText20 = GetText("Localize_Text_Manual_Replace_134");

        public static readonly string BattleText21 = GetText("Localize_Text_Manual_Replace_135");

        public static readonly string BattleText22 = GetText("Localize_Text_Manual_Replace_136");

        public static readonly string BattleText23 = GetText("Localize_Text_Manual_Replace_137");

        public static readonly string BattleText24 = GetText("Localize_Text_Manual_Replace_138");

        public static readonly string BattleText25 = GetText("Localize_Text_Manual_Replace_139");

        public static readonly string BattleText26 = GetText("Localize_Text_Manual_Replace_140");

        /// <summary>
        /// Boss texts 1–12 read Manual_Replace_(n+140), so text 1 reads 141 and text 12 reads 152.
        /// </summary>
        public static readonly string GuildBossText1 = GetText("Localize_Text_Manual_Replace_141");

        public static readonly string GuildBossText2 = GetText("Localize_Text_Manual_Replace_142");

        public static readonly string GuildBossText3 = GetText("Localize_Text_Manual_Replace_143");

        public static readonly string GuildBossText4 = GetText("Localize_Text_Manual_Replace_144");

        public static readonly string GuildBossText5 = GetText("Localize_Text_Manual_Replace_145");

        public static readonly string GuildBossText6 = GetText("Localize_Text_Manual_Replace_146");

        public static readonly string GuildBossText7 = GetText("Localize_Text_Manual_Replace_147");

        public static readonly string GuildBossText8 = GetText("Localize_Text_Manual_Replace_148");

        public static readonly string GuildBossText9 = GetText("Localize_Text_Manual_Replace_149");

        public static readonly string GuildBossText10 = GetText("Localize_Text_Manual_Replace_150");

        public static readonly string GuildBossText11 = GetText("Localize_Text_Manual_Replace_151");

        public static readonly string GuildBossText12 = GetText("Localize_Text_Manual_Replace_152");

        /// <summary>
        /// Text 13 reads Manual_Replace_55, outside the run around it. Texts 14–22 resume at 153 as
        /// n+139, so text 14 reads 153 and text 22 reads 161.
        /// </summary>
        public static readonly string GuildBossText13 = GetText("Localize_Text_Manual_Replace_55");

        public static readonly string GuildBossText14 = GetText("Localize_Text_Manual_Replace_153");

        public static readonly string GuildBossText15 = GetText("Localize_Text_Manual_Replace_154");

        public static readonly string GuildBossText16 = GetText("Localize_Text_Manual_Replace_155");

        public static readonly string GuildBossText17 = GetText("Localize_Text_Manual_Replace_156");

        public static readonly string GuildBossText18 = GetText("Localize_Text_Manual_Replace_157");

        public static readonly string GuildBossText19 = GetText("Localize_Text_Manual_Replace_158");

        public static readonly string GuildBossText20 = GetText("Localize_Text_Manual_Replace_159");

        public static readonly string GuildBossText21 = GetText("Localize_Text_Manual_Replace_160");

        public static readonly string GuildBossText22 = GetText("Localize_Text_Manual_Replace_161");

        /// <summary>
        /// The four position-award texts read keys 162–165, one per field in the order written.
        /// </summary>
        public static readonly string GuildPositionAwardInexistence = GetText("Localize_Text_Manual_Replace_162");

        public static readonly string GuildPositionAwardPositionNotEnough = GetText("Localize_Text_Manual_Replace_163");

        public static readonly string GuildPositionAwardAlreadyGet = GetText("Localize_Text_Manual_Replace_164");

        public static readonly string GuildPositionAwardUnknowRetcode = GetText("Localize_Text_Manual_Replace_165");

        /// <summary>
        /// HasBuy and UserTime read keys 166 and 167. FashionText n reads n+167, so text 1 reads
        /// 168 and text 5 reads 172.
        /// </summary>
        public static readonly string HasBuy = GetText("Localize_Text_Manual_Replace_166");

        public static readonly string UserTime = GetText("Localize_Text_Manual_Replace_167");

        public static readonly string FashionText1 = GetText("Localize_Text_Manual_Replace_168");

        public static readonly string FashionText2 = GetText("Localize_Text_Manual_Replace_169");

        public static readonly string FashionText3 = GetText("Localize_Text_Manual_Replace_170");

        public static readonly string FashionText4 = GetText("Localize_Text_Manual_Replace_171");

        public static readonly string FashionText5 = GetText("Localize_Text_Manual_Replace_172");

        /// <summary>
        /// Reads key 173, the last of the consecutive Manual_Replace keys before the packet texts.
        /// </summary>
        public static readonly string GuildBattleText1 = GetText("Localize_Text_Manual_Replace_173");

        /// <summary>
        /// ASText n reads UI_Common_Text_(n+218), so text 1 reads 219 and text 4 reads 222.
        /// </summary>
        public static readonly string ASText1 = GetText("UI_Common_Text_219");

        public static readonly string ASText2 = GetText("UI_Common_Text_220");

        public static readonly string ASText3 = GetText("UI_Common_Text_221");

        public static readonly string ASText4 = GetText("UI_Common_Text_222");

        /// <summary>
        /// Numbering starts at 3, and there is no SSTaskText1 or SSTaskText2 in this class. Text n
        /// reads UI_Common_Text_(n+220), so text 3 reads 223 and text 22 reads 242.
        /// </summary>
        public static readonly string SSTaskText3 = GetText("UI_Common_Text_223");

        public static readonly string SSTaskText4 = GetText("UI_Common_Text_224");

        public static readonly string SSTaskText5 = GetText("UI_Common_Text_225");

        public static readonly string SSTaskText6 = GetText("UI_Common_Text_226");

        public static readonly string SSTaskText7 = GetText("UI_Common_Text_227");

        public static readonly string SSTaskText8 = GetText("UI_Common_Text_228");

        public static readonly string SSTaskText9 = GetText("UI_Common_Text_229");

        public static readonly string SSTaskText10 = GetText("UI_Common_Text_230");

        public static readonly string SSTaskText11 = GetText("UI_Common_Text_231");

        public static readonly string SSTaskText12 = GetText("UI_Common_Text_232");

        public static readonly string SSTaskText13 = GetText("UI_Common_Text_233");

        public static readonly string SSTaskText14 = GetText("UI_Common_Text_234");

        public static readonly string SSTaskText15 = GetText("UI_Common_Text_235");

        public static readonly string SSTaskText16 = GetText("UI_Common_Text_236");

        public static readonly string SSTaskText17 = GetText("UI_Common_Text_237");

        public static readonly string SSTaskText18 = GetText("UI_Common_Text_238");

        public static readonly string SSTaskText19 = GetText("UI_Common_Text_239");

        public static readonly string SSTaskText20 = GetText("UI_Common_Text_240");

        public static readonly string SSTaskText21 = GetText("UI_Common_Text_241");

        public static readonly string SSTaskText22 = GetText("UI_Common_Text_242");

        /// <summary>
        /// Texts 1 and 2 read Manual_Replace_174 and 175, text 3 reads Localize_Text_Tool_3370, and
        /// text 4 reads UI_Common_Text_257.
        /// </summary>
        public static readonly string GuildReadPacketText1 = GetText("Localize_Text_Manual_Replace_174");

        public static readonly string GuildReadPacketText2 = GetText("Localize_Text_Manual_Replace_175");

        public static readonly string GuildReadPacketText3 = GetText("Localize_Text_Tool_3370");

        public static readonly string GuildReadPacketText4 = GetText("UI_Common_Text_257");

        /// <summary>
        /// From text 5 onward the field names read GuildRedPacketText, not GuildReadPacketText.
        /// Text n reads Manual_Replace_(n+171), so text 5 reads 176 and text 14 reads 185.
        /// </summary>
        public static readonly string GuildRedPacketText5 = GetText("Localize_Text_Manual_Replace_176");

        public static readonly string GuildRedPacketText6 = GetText("Localize_Text_Manual_Replace_177");

        public static readonly string GuildRedPacketText7 = GetText("Localize_Text_Manual_Replace_178");

        public static readonly string GuildRedPacketText8 = GetText("Localize_Text_Manual_Replace_179");

        public static readonly string GuildRedPacketText9 = GetText("Localize_Text_Manual_Replace_180");

        public static readonly string GuildRedPacketText10 = GetText("Localize_Text_Manual_Replace_181");

        public static readonly string GuildRedPacketText11 = GetText("Localize_Text_Manual_Replace_182");

        public static readonly string GuildRedPacketText12 = GetText("Localize_Text_Manual_Replace_183");

        public static readonly string GuildRedPacketText13 = GetText("Localize_Text_Manual_Replace_184");

        public static readonly string GuildRedPacketText14 = GetText("Localize_Text_Manual_Replace_185");

        /// <summary>
        /// Every field above resolves its key through this one method, so changing it changes all
        /// of them at once, during type initialization.
        /// </summary>
        private static string GetText(string textID)
        {
            // The string TextCsv.Load returns is stored unchanged, with no fallback or formatting
            // in this class.
            return TextCsv.Load(textID);
        }
    }
}
