/// <summary>
/// Description:每日挑战所有Struct 数据结构;
/// </summary>

using System.Collections.Generic;
using MsgPb;
using UnityEngine;
using jalvonia.game.common.manager;
using game.data;
using game.common.info.data;

namespace Assets.Scripts.game.modules.DailyActivity
{
    /// <summary>
    /// 每日活动和玩法主界面DailyMainView显示的自定义数据结构
    /// </summary>
    public class MainActivityItemData
    {
        /// <summary>
        /// 服务器数据类型
        /// </summary>
        public MsgPb.ActivityInfoItem activityInfoItem;

        /// <summary>
        /// Which top tab of the daily and play main screen this entry belongs to.
        /// </summary>
        public DailyMainType mainType;
        /// <summary>
        /// //可在CSHStarPVPChapterPPT.DailyActivityType，CSHStarPVPChapterPPT.PlayActivityType,找到此id
        /// </summary>
        public int dailyId;
        /// <summary>
        /// 活动名字
        /// </summary>
        public string activityName;
        /// <summary>
        /// 活动介绍
        /// </summary>
        public string infoText;
        /// <summary>
        /// 活动logo动态资源
        /// </summary>
        public string bannerName;
        /// <summary>
        /// 系统开启等级
        /// </summary>
        public int sysUnlockId;
        /// <summary>
        /// 是否开启
        /// </summary>
        public bool isOpen;
    }

    /// <summary>
    /// DailyActivityCardView 滚动列表中数据结构;
    /// </summary>
    public class CardItemData
    {
        //Tip:Card展示的卡牌的数据结构;
        public global::game.data.HeroData HerdData;
        /// <summary>
        /// Callback taking one int, carried with the card. It is null unless whoever builds the
        /// item assigns it.
        /// </summary>
        public System.Action<int> GetHeroAction;
        public StarstaskTaskObj TaskObj;
        /// <summary>
        /// The field is spelled EmbattleEnterTpye. DailyEmbattleModel holds the same enum as
        /// EmbattleEnterType.
        /// </summary>
        public EmbattleType EmbattleEnterTpye;
    }



    //泳池大乱斗和许愿池活动最终赛季奖励（呈现格式：第1名次，第2名，第3-4名，第5-8名，其余参与排名奖励均为灰烬水晶×100

    public class SwimmingRankAwardData
    {
        /// <summary>
        /// Ready-made label for one rank band, shown as text rather than computed from numbers.
        /// </summary>
        public string rankText;
        /// <summary>
        /// Created empty with each instance, so items can be added without a null check. It is not
        /// readonly, so the list can still be replaced.
        /// </summary>
        public List<global::game.common.info.data.ItemData> _itemdataList = new List<global::game.common.info.data.ItemData>();
        /// <summary>
        /// Marks this entry as the last of its list when true. Defaults to false.
        /// </summary>
        public bool isLast;
    }

    /// <summary>
    /// Ids describing one role: a hero id plus a pool equipment id and a pool model id. All are 0
    /// until set.
    /// </summary>
    public class SwimmingRoleData
    {
        public int heroID;
        public int poolEquipId;
        public int poolModelId;
    }
}
