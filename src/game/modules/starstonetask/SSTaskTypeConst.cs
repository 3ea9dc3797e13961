/*
 * Holds the EventBus event names for the star stone task screens; each value equals its field
 * name. The defence view dispatches the hero-card refresh that cards listen for, and the assist
 * panel listens for the list refresh.
 */
using System.Xml.Serialization;
using MsgPb;
using AssemblyCSharp;
using Assets.Scripts.lib.eventBus;
using game.modules.guild;

namespace game.modules.starstonetask
{
    public static class SSTaskTypeConst
    {
        //英雄卡牌需刷新
        public static string SS_TASK_HERO_CARD_NEED_REFRESH = "SS_TASK_HERO_CARD_NEED_REFRESH";

        //作战需刷新(界面)
        public static string SS_TASK_LIST_NEED_REFRESH = "SS_TASK_LIST_NEED_REFRESH";

        //外戍完成，通知日志
        public static string SS_TASK_NOTIFY_STAR_STONE_LOGGER = "SS_TASK_NOTIFY_STAR_STONE_LOGGER";

        //刷新作战攻击列表
        public static string SS_TASK_ATTACK_LIST_NEED_REFRESH = "SS_TASK_ATTACK_LIST_NEED_REFRESH";
    }
}
