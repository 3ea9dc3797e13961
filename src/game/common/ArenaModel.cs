/*
 * Declares the data carried by arena panels and lists, plus the string names of arena UI events.
 * The panel models derive from PanelModelBase and cover player detail, integral, awards, buy and
 * fight counts, info changes, auto awards and the skip-battle prompt. Plain records hold awards,
 * heroes and head changes. No type here has methods. Lists start empty so they can be filled
 * without null checks. ArenaBuyNumData and ArenaSkipBattleModel carry Action callbacks.
 */
using System;
using System.Collections.Generic;
using game.common;
using UnityEngine;
using System.Collections.Generic;
using System;
using jalvonia.game.common.ui.model;
using game.common.info.data;

namespace game.common
{
    public class ArenaDetial : PanelModelBase
    {
        public bool isShowChatBtnAndAddFriendBtn = false;  //是否显示聊天和好友按钮显示
        public ulong userID;
        public string iconName;
        /// <summary>
        /// Stored as text, unlike RankData.Rank, which is an int.
        /// </summary>
        public string rank;
        public string name;
        public int lv;
        public int xianshou;
        public int power;
        public string guild;
        public string sign;
        public int vip;
        public int titleID;
        /// <summary>
        /// Created empty so heroes can be appended without a null check.
        /// </summary>
        public List<ArenaHeroData> heroDataList = new List<ArenaHeroData>();
    }

    public class ArenaIntegral :PanelModelBase
    {
        public int integralValue;
    }

    /// <summary>
    /// 情报奖励数据
    /// </summary>
    public class ArenaAwardData
    {
        public int awardRank;     //奖励排名
        public int playerRank;     //玩家排名
        public bool isGet;        //是否领取过奖励
        public string bgName;
        public int id;
        /// <summary>
        /// Created empty, like the hero list in ArenaDetial.
        /// </summary>
        public List<ItemData> awardDataList = new List<ItemData>();
    }

    public class ArenaHeroData
    {
        public int heroID;
        public int star;
        public int lv;
        public int quality;
        public string iconName;
        public int fashion;
    }

    public class ArenaChangeHeadData
    {
        public int selectIconId;
        public string IconName;
        public int curIconIcon;
    }

    public class ArenaAwardModel : PanelModelBase
    {
        /// <summary>
        /// Index of the entry the award panel shows, alongside the player's current rank.
        /// </summary>
        public int showIndex;
        public int playerRank;
    }

    public class ArenaBuyNumData : PanelModelBase
    {
        public int BuyNum;
        /// <summary>
        /// Left null unless assigned; invoking it while unset would throw.
        /// </summary>
        public Action action;
    }

    public class ArenaFightNum : PanelModelBase
    {
        public int fightNum;
    }

    public class ArenaChangeInfoModel : PanelModelBase
    {
        public int curIconId;

        public string curPvpSign;
    }

    public class ArenaAutoAwardModel : PanelModelBase
    {
        public MsgPb.ret_topawardauto topAward;
    }

    public class ArenaSkipBattleModel : PanelModelBase
    {
        /// <summary>
        /// Both callbacks default to null and must be set before they are invoked.
        /// </summary>
        public Action SkipAction;

        public Action CancelAction;
    }

    /// <summary>
    /// These are static string fields rather than constants, so they can be reassigned at runtime.
    /// Each value equals its own field name.
    /// </summary>
    public static class ArenaEvent
    {
        public static string ShowFightBtn = "ShowFightBtn";  //显示/隐藏战斗按钮
        public static string SetShOrMb = "SetShOrMb";       //设置显示或者隐藏
        public static string GetIntegralAward = "GetIntegralAward"; //领取积分奖励
        public static string UpdateFristGuild = "UpdateFristGuild"; //更新第一个公会排行
        public static string UpdateSecondGuild = "UpdateSecondGuild"; //更新第二个公会排行
        public static string AddFightNum = "AddFightNum"; //添加战斗次数
        public static string ChangeHero = "ChangeHero"; //更换英雄
        public static string StartTip = "StartTip"; //开启购买挑战次数倒计时
        public static string StopTip = "StopTip"; //关闭购买挑战次数倒计时
        public static string ChangePvpSign = "ChangePvpSign"; //更新签名
        public static string UpdateGradeObj = "UpdateGradeObj"; //更新挑战胜场次场
        public static string FightSign = "FightSign"; //发送战斗消息
        public static string RefreshView = "RefreshView"; //刷新竞技场页面
        public static string RefreshIntegralView = "RefreshIntegralView"; //刷新积分页面
        public static string RefreshLogView = "RefreshLogView"; //刷新战报页面
        public static string UpdateCompetitiveArenaRedDot = "UpdateCompetitiveArenaRedDot";  //更新竞技场派系红点
        public static string UpdateArenaRedDot = "UpdateArenaRedDot";  //更新竞技场派系红点
    }
}
