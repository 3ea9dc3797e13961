/*
 * Shared vocabulary for the guild module: enums for application state, special ranks, badge unlock
 * routes and red packet level, status and currency, plus the limits, rich-text format strings and
 * notification keys in GuildTypeConst. The notification strings are plain keys, so a sender and a
 * listener meet on an event only when both pass the same text; refer to the constants rather than
 * retyping the text. None of these types hold state or need calls in any order.
 */
using UnityEngine;

namespace game.modules.guild
{
    /// <summary>
    /// Members take implicit values 0 to 3 in declaration order, so inserting or reordering members
    /// changes the number behind every stored or compared value.
    /// </summary>
    public enum EGuildState
    {
        Requesting,     //申请中
        ConditionDissatisfy,//条件不满足
        CanRequest,     //可以申请
        FullMember,     //仅仅可邀请
    }

    public enum ESpecialRankType
    {
        First,
        Second,
        Third
    }

    public enum EUnlockBadgeType
    {
        Default,
        UseGoldUnlock,
        UserDiamondUnlock,
        GuildLevelUnlock,
        GuildAchievement,
    }
    public static class GuildTypeConst{
        public const int MaxEliteCount = 3;
        public const int MaxCommanderCount = 1;

        /// <summary>
        /// A format string whose argument replaces {0}; the color tag is Unity rich text, so it
        /// shows as color only in a text component with rich text enabled.
        /// </summary>
        public const string Model_LeaderName = "<color=#FFB24FFF>{0}</color>";
        /// <summary>
        /// Same pattern with a different color; the argument goes into {0}.
        /// </summary>
        public const string Model_SpecialTips = "<color=#51CAF8FF>{0}</color>";

        //信号量通知消息
        public const string GUILD_CONTRIBUTE_CHANGE = "GUILD_CONTRIBUTE_CHANGE";            //军团贡献-通知消息
        public const string GUILD_EVERYDAY_RESET = "GUILD_EVERYDAY_RESET";                  //军团每日重置-通知消息
        public const string GUILD_ENTER_NOTIFY = "GUILD_ENTER_NOTIFY";                      //军团加入信号
        public const string GUILD_EXIT_NOTIFY = "GUILD_EXIT_NOTIFY";                        //军团退出信号
        public const string GUILD_TRAIN_ACCELERATE_NOTIFY = "GUILD_TRAIN_ACCELERATE_NOTIFY";//成长加速
        public const string GUILD_CHANGE_APPLY_LEVEL_SUCCESS = "GUILD_CHANGE_APPLY_LEVEL_SUCCESS";//修改下限成功通知消息
        public const string GUILD_CONTRIBUTE_TIMES_CHANGE = "GUILD_CONTRIBUTE_TIMES_CHANGE";//军团贡献次数改变
        public const string GUILD_CONTRIBUTE_BOX_STATE_CHANGE = "GUILD_CONTRIBUTE_BOX_STATE_CHANGE";//军团贡献箱子状态改变
        public const string GUILD_TRAINNING_HERO_CHANGE = "GUILD_TRAINNING_HERO_CHANGE";//军团培训英雄武将发生改变
        public const string GUILD_TRAIN_ACCELERATE_SUCCESS = "GUILD_TRAIN_ACCELERATE_SUCCESS";//加速消息返回成功
        public const string GUILD_NOTICE_CHANGE_NOTIFY = "GUILD_NOTICE_CHANGE_NOTIFY";      //公告更改推送
        public const string IS_GUILD_LOTTERY_ERNIE = "IS_GUILD_LOTTERY_ERNIE";              //是否军团抽奖
        public const string IS_GUILD_LOTTERY_COMPLETE = "IS_GUILD_LOTTERY_COMPLETE";        //军团抽奖是否完成
        public const string GUILD_BATTLE_SEASON_AWARD_REQ_GET = "GUILD_BATTLE_SEASON_AWARD_REQ_GET";//请求获取赛季奖励
        public const string GUILD_BATTLE_LINE_UP_CHOOSE_MEMBER = "GUILD_BATTLE_LINE_UP_CHOOSE_MEMBER";//军团派遣选择小队
        public const string GUILD_BATTLE_LINE_UP_CANCEL_CHOOSE = "GUILD_BATTLE_LINE_UP_CANCEL_CHOOSE";//军团派遣取消选择小队
        public const string GUILD_BATTLE_LINE_UP_FINISH_CHOOSE = "GUILD_BATTLE_LINE_UP_FINISH_CHOOSE";//军团派遣选择小队完毕
        public const string GUILD_EXCHANGE_BE_GIVE = "GUILD_EXCHANGE_BE_GIVE";              //军团兑换别人赠送通知
        public const string GUILD_TREASURE_BOSS_KILL = "GUILD_TREASURE_BOSS_KILL";          //军团宝物boss死亡
        public const string GUILD_EXCHANGE_ASK_FOR_SUCCEED = "GUILD_EXCHANGE_ASK_FOR_SUCCEED";//军团兑换求取成功
        public const string GUILD_EXCHANGE_SEND_SUCCEED = "GUILD_EXCHANGE_SEND_SUCCEED";//军团兑换赠送成功
        /// <summary>
        /// The value text differs from the constant's name, so a sender and a listener match only
        /// when both use this constant or this exact text.
        /// </summary>
        public const string GUILD_EXCHANGE_GET_VIEW_OPEN = "GUILD_EXCHANGE_LOOK_OPEN";//军团兑换查看求取界面
        public const string GUILD_BATTLE_LINE_UP_REFRESH = "GUILD_BATTLE_LINE_UP_REFRESH";  //军团派遣选择刷新
        /// <summary>
        /// Here too the value text differs from the constant's name; compare through the constant.
        /// </summary>
        public const string GUILD_BOSS_LEVEL_CHOOSE_HERO = "GUILD_BOSS_LEVEL_CHOOSE_HEROR";  //军团boss关卡选择武将
        public const string GUILD_BOSS_KILLED = "GUILD_BOSS_KILLED";                         //军团Boss死亡
        public const string GUILD_CREATE_OPEN_REFRESH = "GUILD_CREATE_OPEN_REFRESH";         //军团打开通知军团创建界面
        public const string GUILD_BOSS_MAIN_ITEM_CLICKED = "GUILD_BOSS_MAIN_ITEM_CLICKED";         //军团Boss主界面点击军团Boss关卡
        public const string GUILD_BOSS_MOP_UP_SHOW_ITEM = "GUILD_BOSS_MOP_UP_SHOW_ITEM";         //军团Boss扫荡显示物品
        public const string GUILD_POSITION_AWARD_GET_SUCCEED = "GUILD_POSITION_AWARD_GET_SUCCEED";         //军团职位领取成功
        public const string GUILD_RED_PACKET_SEND_PAGE_NEED_REFRESH = "GUILD_RED_PACKET_SEND_PAGE_NEED_REFRESH";//军团发红包界面刷新
        public const string GUILD_RED_PACKET_GRAB_PAGE_NEED_REFRESH = "GUILD_RED_PACKET_GRAB_PAGE_NEED_REFRESH";//军团抢红包界面刷新
        public const string GUILD_RED_PACKET_HAVE_NEW = "GUILD_RED_PACKET_HAVE_NEW";        //军团红包
    }

    public enum RedPacketLevelType
    {
        Advanced = 0,
        Super = 1,
        Common = 2, // the sources give no value
    }

    /// <summary>
    /// Values are explicit (0 to 2), so an int cast to this enum matches by number, not by position
    /// or name.
    /// </summary>
    public enum RedPacketStatus
    {
        CanGet = 0,
        Got = 1,
        HasFinish = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so default(RedPacketType), which is 0, matches no named member.
    /// </summary>
    public enum RedPacketType
    {
        Gold = 1,
        Diamond = 2,
        SRPoint = 3,//晓石点数
    }
}
