/*
 * Ids for chat message templates: system notices use 1 to 36 with 10 left unused, and GM
 * broadcasts use 1000, well clear of that range.
 */
namespace game.modules.chat
{
    public enum ChatModelType
    {
        //===========================系统相关Model类型定义开始============================
        ChouKa4star_TextMode=1,
        HeroDebrisSynthesis_TextMode=2,
        HeroUpStar_TextMode = 3,
        ArenaTop3_TextMode=4,
        BadgeAwake_TextMode=5,
        BookAwake_TextMode=6,
        EquipUpStar_TextMode=7,
        OpenChest10Times_TextMode=8,
        ClimbPass30_TextMode=9,
        /// <summary>
        /// The numbering skips 10 and resumes here at 11.
        /// </summary>
        FriendFightWinPrivateInform_TextMode=11,
        FriendFightWorldShare_TextMode=12,
        AlmostFamousPrivateInvitation_TextMode=13,
        AlmostFamousWorldInvitation_TextMode=14,
        ConsortiaRecruit_TextMode = 15,
        /// <summary>
        /// This custom-text variant goes with ConsortiaRecruit_TextMode, 15, just as 17 goes with
        /// 14.
        /// </summary>
        ConsortiaRecruit_TextMode_UserDefined = 16,
        AlmostFamousWorldInvitation_TextMode_UserDefined=17,
        NormalChapter_TextMode = 18,
        EliteChapter_TextMode = 19,
        /// <summary>
        /// Ladder notices take the consecutive ids 20 to 23.
        /// </summary>
        Ladder_Sign_Will_Over_TextModel = 20,
        Ladder_Is_Beg_TextModel = 21,
        Ladder_Top8_Occur_TextModel = 22,
        Ladder_Is_End_TextModel = 23,
        Consortia_Alter_Notice = 24,
        ConsortiaLevelUp_Consortia = 25,
        ConsortiaLevelUp_World = 26,
        VIP_AWAED_REBATE = 27,
        /// <summary>
        /// World boss notices take the consecutive ids 28 to 33.
        /// </summary>
        WorldBoss_WillBegin = 28,
        WorldBoss_InProcess = 29,
        WorldBoss_Rage = 30,
        WorldBoss_NotKill=31,
        WorldBoss_KillTime=32,
        WorldBoss_LastAttack=33,
        STARSTON_CK=34,
        DailyWelfare_Common=35,//每日福利通用
        DailyWelfare_Rare=36,//每日福利非通用

        //===========================系统相关Model类型定义结束============================
        GM_SYSTEM_BROADCAST=1000,//GM命令触发的广播信息


    }
}
