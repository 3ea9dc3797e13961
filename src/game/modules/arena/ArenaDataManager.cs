/*
 * Keeps the client-side arena state. At construction it loads the reward tables from static data.
 * It then requests the arena list, battle logs, rank-award data and integral-award data from the
 * server, and turns each response into flags and lists that drive red dots and panels. Server
 * pushes registered in RegisterServerPush (attack reports, auto-granted rank awards and the arena
 * list) write into the same fields as those requests. InitEvent must run before the red-dot init
 * event fires; otherwise the head-icon list stays empty and InitHeroIcon returns nothing. A
 * challenge runs FightClick, then FightReq, then either StartFight or ShowResultTip, and its
 * arguments are held in private fields between those calls.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.ui;
using jalvonia.game.common.network;
using jalvonia.game.common.manager;
using MsgPb;
using game.common;
using game.common.manager;
using jalvonia.game.common.ui.model;
using UnityEngine;
using game.data;
using game.common.info.data;
using Assets.Scripts.lib.eventBus;
using game.modules.gamemain;
using jalvonia.game.modules.battle.pvp;
using game.modules.gamemain.settingsinfo.userinfo;
using game.modules.fashion;
using Assets.Scripts.lib.localData;
using game.common.timer;
using game.modules.phpcount;
using game.modules.ranking;
using game.modules.vip;

namespace game.modules.arena
{
    /// <summary>
    /// Lazily created singleton, but the constructor is public, so any extra instance parses the
    /// static tables again.
    /// </summary>
    public class ArenaDataManager
    {
        static ArenaDataManager _instance;

        /// <summary>
        /// 战报数据
        /// </summary>
        public int CurLogId;

        /// <summary>
        /// 积分奖励
        /// </summary>
        public bool hasIntegralAward;

        /// <summary>
        /// 免费战斗
        /// </summary>
        public bool canFreeBattle;

        /// <summary>
        /// 战报
        /// </summary>
        public bool hasBattleLog;

        /// <summary>
        /// 设置中是否跳过战斗
        /// </summary>
        bool _isSkipBattle;

        /// <summary>
        /// 当此跳过战斗
        /// </summary>
        bool _thisBattleIsSkip;

        /// <summary>
        /// 竞技场静态数据obj
        /// </summary>
        private CommonObj _commonObj;

        public static ArenaDataManager Instance
        {
            // The first access also runs the constructor, so the reward lists are built at that
            // moment.
            get { return _instance ?? (_instance = new ArenaDataManager()); }
        }

        /// <summary>
        /// 每日排名奖励数据
        /// </summary>
        public ret_querytopward AwardGetInfo;

        /// <summary>
        /// 积分奖励
        /// </summary>
        public ret_queryward integralAwardData;

        /// <summary>
        /// One entry per PvpRewardIntegralObj row, in table order. The id and item list are filled
        /// only for rows whose first reward string holds '%'.
        /// </summary>
        public List<IntegralItemData> IntergDataList = new List<IntegralItemData>();
        /// <summary>
        /// Built in reverse of the PvpRewardListObj table order. The isGet flags set on these
        /// entries are never cleared in this class.
        /// </summary>
        public List<ArenaAwardData> AwardDataList = new List<ArenaAwardData>();

        /// <summary>
        /// 每日排名奖励显示项
        /// </summary>
        private int _showIndex;

        /// <summary>
        /// 竞技场首页数据
        /// </summary>
        public RetAreaList ArenaData;

        /// <summary>
        /// 竞技场排行榜数据
        /// </summary>
        public areaQyRet RankData;

        /// <summary>
        /// 战报
        /// </summary>
        public ret_btreport LogData;

        /// <summary>
        /// 次日刷新标志（竞技场日奖励）
        /// </summary>
        public bool isSecondDayIntegral;

        /// <summary>
        /// 次日刷新标志（竞技场战报）
        /// </summary>
        public bool isSecondDayLog;

        /// <summary>
        /// 自动领取的排名奖励
        /// </summary>
        private ret_topawardauto _autoAwardIdList;

        /// <summary>
        /// 本地记录
        /// </summary>
        public int PreServerTime;

        // 一键挑战数据
        private ulong _targetId;
        /// <summary>
        /// These hold the arguments of the last FightClick, because FightReq takes no parameters so
        /// that it can be handed to the skip dialog as an Action.
        /// </summary>
        private int _selfRank;
        private int _enemyRank;
        private RetBt _retData;
        /// <summary>
        /// _checkFightNumAction runs when the challenge reply has retcode 3, and _rankChangeAction
        /// when it has retcode 4.
        /// </summary>
        private Action _checkFightNumAction;
        private Action<RetBt> _rankChangeAction;

        /// <summary>
        /// 是否刷新首页
        /// </summary>
        private bool _isSavePreView = true;

        /// <summary>
        /// Filled by InitRedDotState from the UserHeadObj table, and empty until that event has
        /// fired.
        /// </summary>
        private List<UIHeadIconData> m_allUserHeadDatas = new List<UIHeadIconData>();
        /// <summary>
        /// Every InitHeroIcon call reuses this list, so a list returned earlier is cleared and
        /// refilled by the next call.
        /// </summary>
        private List<UIHeadIconData> unlockHeadIcons = new List<UIHeadIconData>();

        /// <summary>
        /// Both static tables are parsed here, so IntergDataList and AwardDataList are complete
        /// before any server data arrives. _commonObj is row 1 of CommonObj and supplies the level
        /// gates and scores used in later methods.
        /// </summary>
        public ArenaDataManager()
        {
            _isSkipBattle = false;
            _thisBattleIsSkip = false;
            InitIntergralStaticData();
            InitRankAwardStaticData();
            _commonObj = StaticData.GetData<CommonObj>(1);
        }

        public void InitEvent()
        {
            // InitRedDotState fills the head-icon data, and InitSecondDayStatus reloads the arena
            // after the daily reset.
            EventBus.Instance.Add("RED_DOT_STATE_DATA_INIT_FINISH", InitRedDotState);
            EventBus.Instance.Add("EVERYDAY_DATA_RESET", InitSecondDayStatus);
        }

        public void RegisterServerPush()
        {
            // These handlers run for server pushes; RetArenaData is the only code here that stores
            // ArenaData.
            NetService.Instance().RegisterFeedback(Command.RET_AREA_BEATTACKED, BattleLog);
            NetService.Instance().RegisterFeedback(Command.RET_AREA_TOPAWARD_IDS, AutoGetAward);
            NetService.Instance().RegisterFeedback(Command.RET_AREA_LIST, RetArenaData);
        }

        private void InitRedDotState(SimpleEvent se)
        {
            // Initial red-dot states from the server. canFreeBattle is read only by
            // ShowMainViewRedDot, and only until ArenaData has loaded.
            hasIntegralAward = RedDotInitStateManager.Instance.GetFuncRedInitState(RedDotFuncType.ArenaIntegral);
            canFreeBattle = RedDotInitStateManager.Instance.GetFuncRedInitState(RedDotFuncType.ArenaBattle);

            // Head-icon config is parsed here rather than in the constructor, so InitHeroIcon
            // returns an empty list before this event.
            m_allUserHeadDatas = ParseHeadIconConfig();
        }

        public bool IsSkipBattle
        {
            set { _isSkipBattle = value; }
        }

        public bool ThisBattleIsSkip
        {
            set { _thisBattleIsSkip = value; }
        }

        public bool ShowMainViewRedDot
        {
            get
            {
                // Once ArenaData is loaded, a free challenge needs attempts left and a cooldown at
                // or below zero; for example, chg_num_left 2 with chg_cd 0 lights the dot. Before
                // that, the initial canFreeBattle flag is used instead.
                return ArenaData != null ? (ArenaData.chg_num_left > 0 && ArenaData.chg_cd <= 0) || hasIntegralAward || hasBattleLog : hasIntegralAward || hasBattleLog || canFreeBattle;
            }
        }

        /// <summary>
        /// 读取头像配置
        /// </summary>
        /// <returns></returns>
        private List<UIHeadIconData> ParseHeadIconConfig()
        {
            List<UIHeadIconData> res = new List<UIHeadIconData>();
            // One UIHeadIconData per UserHeadObj row, kept in table order.
            var dataList = StaticData.GetList<UserHeadObj>();
            for (int i = 0; i < dataList.Count; i++)
            {
                UIHeadIconData headData = new UIHeadIconData();
                List<UnlockIconWay> unlockWay = new List<UnlockIconWay>();
                foreach (var TempStr in dataList[i].beblock_conditon)
                {
                    // Each condition string has the form 'type%value', so "1%100" gives UnlockType
                    // 1 and UnlockValue 100. int.Parse throws on an entry without '%' or with a
                    // non-numeric part.
                    var tempWay = TempStr.Split('%');

                    UnlockIconWay way = new UnlockIconWay();
                    way.UnlockType = (HeadIconUnlockType)int.Parse(tempWay[0]);
                    way.UnlockValue = int.Parse(tempWay[1]);

                    unlockWay.Add(way);
                }

                headData.UnlockWayContainer = unlockWay;
                headData.ID = dataList[i].ID;
                headData.IconName = dataList[i].user_head_icon;

                res.Add(headData);
            }

            return res;
        }

        /// <summary>
        /// 初始化英雄头像选择数据
        /// </summary>
        public List<UIHeadIconData> InitHeroIcon()
        {
            // Unlocked icons take HeroFightPower from the owned hero inside CheckHeadIconUnlock.
            // Locked icons get it below from a HeroData built from the id alone, but only unlocked
            // icons are returned.
            unlockHeadIcons.Clear();
            for (int i = 0; i < m_allUserHeadDatas.Count; i++)
            {
                if (CheckHeadIconUnlock(m_allUserHeadDatas[i]))
                {
                    unlockHeadIcons.Add(m_allUserHeadDatas[i]);
                }
                else
                {
                    if (m_allUserHeadDatas[i].UnlockWayContainer.Count > 0)
                    {
                        HeroData data = null;
                        // Only the first unlock condition is used, here and in
                        // CheckHeadIconUnlock.
                        if (m_allUserHeadDatas[i].UnlockWayContainer[0].UnlockType == HeadIconUnlockType.GetHero)
                        {
                            data = new HeroData(m_allUserHeadDatas[i].UnlockWayContainer[0].UnlockValue);
                        }
                        else if (m_allUserHeadDatas[i].UnlockWayContainer[0].UnlockType == HeadIconUnlockType.GetHeroFashion)
                        {
                            FashionData tempfashion = new FashionData(m_allUserHeadDatas[i].UnlockWayContainer[0].UnlockValue);
                            data = new HeroData(tempfashion.HeroId);
                        }

                        if (data != null)
                        {
                            m_allUserHeadDatas[i].HeroFightPower = data.FightPower;
                        }
                    }
                }
            }

            // The ordering comes from UIHeadIconData's own comparison.
            unlockHeadIcons.Sort();
            return unlockHeadIcons;
        }

        /// <summary>
        /// 检查头像是否解锁
        /// </summary>
        /// <param name="headData">头像数据</param>
        /// <returns>是否解锁</returns>
        private bool CheckHeadIconUnlock(UIHeadIconData headData)
        {
            var herodic = HeroDataManager.Instance.HeroDataDic;
            // An icon with no unlock condition counts as locked.
            if (headData.UnlockWayContainer.Count == 0)
            {
                return false;
            }
            else
            {
                switch (headData.UnlockWayContainer[0].UnlockType)
                {
                    case HeadIconUnlockType.GetHero:
                        // An owned hero unlocks the icon and copies that hero's current FightPower
                        // onto the icon data as a side effect.
                        if (herodic.ContainsKey(headData.UnlockWayContainer[0].UnlockValue))
                        {
                            headData.HeroFightPower = herodic[headData.UnlockWayContainer[0].UnlockValue].FightPower;
                            return true;
                        }
                        return false;
                    case HeadIconUnlockType.GetHeroFashion:
                        // A fashion icon needs the hero to be owned and the fashion to be present
                        // in DictAllFashion with IsPermanent set; a non-permanent fashion leaves
                        // the icon locked.
                        FashionData tempfashion = new FashionData(headData.UnlockWayContainer[0].UnlockValue);
                        if (!herodic.ContainsKey(tempfashion.HeroId))
                            return false;
                        if (FashionManager.Instance.DictAllFashion.ContainsKey(tempfashion.FashionID))
                        {
                            tempfashion = FashionManager.Instance.DictAllFashion[tempfashion.FashionID];

                            if (tempfashion.IsPermanent)
                                return true;
                        }
                        return false;
                    default:
                        return false;
                }
            }
        }

        #region 竞技场主界面交互

        /// <summary>
        /// 打开竞技场
        /// </summary>
        public void OpenArenaMainView(bool savePreView = true)
        {
            // This value takes effect only when RetArenaData later opens the arena panel.
            _isSavePreView = savePreView;

            ReqAreaList req = new ReqAreaList();
            DOAService.Instance.CallRemote(Command.REQ_AREA_LIST, req, Command.RET_AREA_LISTCODE,
                RetArenaDataResult);
        }

        private void RetArenaDataResult(byte[] msg)
        {
        }

        /// <summary>
        /// 挑战后更新本地数据
        /// </summary>
        public void ChangeLocalData()
        {
            // Clamps at zero, so a count of 0 stays 0 instead of becoming -1.
            ArenaData.chg_num_left = ArenaData.chg_num_left - 1 >= 0
                ? ArenaData.chg_num_left - 1
                : 0;

            // No new cooldown is set once the last attempt is spent, so chg_cd keeps its previous
            // value.
            if (ArenaData.chg_num_left > 0)
            {
                // The cooldown row is pvp_free_challenge minus the remaining attempts plus the
                // bought attempts, e.g. 5 - 3 + 1 = 3. The row therefore moves forward with each
                // challenge used and each purchase.
                int id = StaticData.GetData<CommonObj>(1).pvp_free_challenge;
                SuperDebug.LogWarning("当前挑战次数id:" + (id - ArenaData.chg_num_left + ArenaData.buy_num));

                int cd = 0;
                // At or above pvp_none_cd_level, a single configured cooldown replaces the
                // per-attempt table.
                if (UserManager.Instance.UserInfo.level >= _commonObj.pvp_none_cd_level)
                {
                    cd = StaticData.GetData<CommonObj>(1).challenge_new_cd;
                }
                else
                {
                    cd = StaticData.GetData<PvpChallengeTimesObj>(id - ArenaData.chg_num_left + ArenaData.buy_num).challenge_cdtime;
                }
                SuperDebug.LogWarning("当前挑战cd:" + cd);

                // The VIP ArenaCooldownTime value for the player's VIP level is added to the base
                // cooldown.
                ArenaData.chg_cd = cd + VipDataManager.Instance.GetVipFuncWithCount((int)UserManager.Instance.UserInfo.vip_level, VipFuncType.VipFuncType_ArenaCooldownTime);
                SuperDebug.LogWarning("当前vip挑战cd:" + ArenaData.chg_cd);

                // 记录挑战时本地时间
                PreServerTime = ServerTime.Instance.GetTime();
            }
        }

        private void InitSecondDayStatus(SimpleEvent se)
        {
            // Runs only when the arena view state is 1. The two flags make the next log response
            // and the next integral response each dispatch their view-refresh event once.
            if (ModuleVoAssemble.arenaView.State == 1)
            {
                isSecondDayIntegral = true;
                isSecondDayLog = true;

                OpenArenaMainView();
            }
        }

        /// <summary>
        /// 返回竞技场数据
        /// </summary>
        /// <param name="msg"></param>
        private void RetArenaData(byte[] msg)
        {
            // Replaces the whole arena record, including the chg_num_left and chg_cd values read
            // by ShowMainViewRedDot and ChangeLocalData.
            ArenaData = ProtobufHelper.DeSerialize<RetAreaList>(msg);

            // Records the time this chg_cd was received; ChangeLocalData resets it after each
            // challenge.
            PreServerTime = ServerTime.Instance.GetTime();

            // 如果竞技场界面
            if (DOAUIPanelManager.Instance.CurMainOpenPanelVo != ModuleVoAssemble.arenaView)
            {
                // Opens the arena panel with the savePreView choice from the last
                // OpenArenaMainView. If the panel is already the current main panel, only a
                // refresh event is sent.
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenaView, null, _isSavePreView);
            }
            else
            {
                EventBus.Instance.Dispatch(ArenaEvent.RefreshView);
            }
        }

        /// <summary>
        /// 积分弹框界面
        /// </summary>
        public void OpenIntegralView()
        {
            // Does nothing until InitIntegralData has stored a response.
            if (integralAwardData != null)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.battleIntegral, null);
            }
        }

        /// <summary>
        /// 排名奖励界面
        /// </summary>
        public void OpenRankAwakrView()
        {
            // _showIndex points the panel at the first unclaimed tier found by
            // ProcessRankAwardData.
            if (AwardGetInfo != null)
            {
                ArenaAwardModel model = new ArenaAwardModel();
                model.showIndex = _showIndex;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenaAward, model);
            }
        }

        /// <summary>
        /// 排行榜界面
        /// </summary>
        public void OpenRankView()
        {
            RankingListViewModel model = new RankingListViewModel();
            model.PageLabelType = RANKING_PAGE_LABEL_TYPE.ENUM_RANKING_PAGE_LABEL_TYPE_JJ;
            model.SubPageLabelType = RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_JJC;

            WrapViewManager.Instance.WrapView(EFuncUnlockType.JTotalRank, model);
        }

        /// <summary>
        /// 战报界面
        /// </summary>
        public void OpenLogView()
        {
            if (LogData != null)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.battleLog, null);
            }
        }

        /// <summary>
        /// 竞技场战报数据
        /// </summary>
        public void InitArenaBattleLog()
        {
            var req = new req_btreport();
            DOAService.Instance.CallRemote(Command.REQ_AREA_REPORT, req, Command.RET_AREA_REPORT, (byte[] msg) =>
            {
                LogData = ProtobufHelper.DeSerialize<ret_btreport>(msg);

                // The newest attack-report id, which UpdateBattleLogRedData compares with the id
                // stored locally.
                CurLogId = LogData.max_beattack_id;
                UpdateBattleLogRedData();
                EventBus.Instance.Dispatch(ArenaEvent.UpdateArenaRedDot);

                if (isSecondDayLog)
                {
                    isSecondDayLog = false;
                    EventBus.Instance.Dispatch(ArenaEvent.RefreshLogView);
                }
            });
        }

        /// <summary>
        /// 更新战报录像红点数据
        /// </summary>
        private void UpdateBattleLogRedData()
        {
            // The local key holds a stored report id. A CurLogId of 0 gives no dot, and a stored
            // id equal to CurLogId gives no dot. A different stored id (stored 12, current 15) or
            // a missing key gives a dot.
            bool hasLog = LocalAccountData.HasKey("arena_new_fight");
            if (hasLog && CurLogId != 0)
            {
                int logId = LocalAccountData.GetInt("arena_new_fight");
                if (logId == CurLogId)
                {
                    //老数据
                    hasBattleLog = false;
                }
                else
                {
                    //新数据
                    hasBattleLog = true;
                }
                return;
            }
            else if (!hasLog && CurLogId != 0)
            {
                hasBattleLog = true;
                return;
            }
            hasBattleLog = false;
        }

        /// <summary>
        /// 排名奖励数据
        /// </summary>
        public void InitRankAwakeData()
        {
            // Fetched only once: while AwardGetInfo is non-null, later calls return at once.
            if (AwardGetInfo != null)
            {
                return;
            }

            req_querytopward req = new req_querytopward();
            DOAService.Instance.CallRemote(Command.REQ_AREA_QUERYTOPAWARD, req, Command.RET_AREA_QUERYTOPAWARD,
                (byte[] msg) =>
                {
                    AwardGetInfo = ProtobufHelper.DeSerialize<ret_querytopward>(msg);

                    // false means the claimed tiers are read from AwardGetInfo.indexs rather than
                    // from the pushed auto-award list.
                    ProcessRankAwardData(false);
                    EventBus.Instance.Dispatch(ArenaEvent.UpdateArenaRedDot);
                });
        }

        /// <summary>
        /// 竞技场积分数据
        /// </summary>
        public void InitIntegralData()
        {
            req_queryward req = new req_queryward();
            DOAService.Instance.CallRemote(Command.REQ_AREA_DAYAWARD, req, Command.RET_AREA_DAYAWARD,
                (byte[] msg) =>
                {
                    integralAwardData = ProtobufHelper.DeSerialize<ret_queryward>(msg);

                    // Order matters: PorcessIntegralData sets totalIntragel and isGet, which
                    // UpdateIntegralRedDotData then reads.
                    PorcessIntegralData();
                    UpdateIntegralRedDotData();
                    EventBus.Instance.Dispatch(ArenaEvent.UpdateArenaRedDot);

                    if (isSecondDayIntegral)
                    {
                        isSecondDayIntegral = false;
                        EventBus.Instance.Dispatch(ArenaEvent.RefreshIntegralView);
                    }
                });
        }

        /// <summary>
        /// 初始化竞技场积分奖励静态数据
        /// </summary>
        private void InitIntergralStaticData()
        {
            var tempArray = StaticData.GetList<PvpRewardIntegralObj>();
            for (int i = 0; i < tempArray.Count; i++)
            {
                string[] temp = tempArray[i].highest_list_reward;
                IntegralItemData itemdata = null;
                itemdata = new IntegralItemData();
                itemdata.intragelGrade = tempArray[i].integral_everyday;
                // Rows whose first reward lacks '%' keep an empty item list and the default id. A
                // reward such as "1001%5" becomes ItemData(1001, 5).
                if (temp[0].Contains("%"))
                {
                    for (int j = 0; j < temp.Length; j++)
                    {
                        string[] rewardStr = temp[j].Split('%');
                        ItemData data = new ItemData(Convert.ToInt32(rewardStr[0]), Convert.ToInt32(rewardStr[1]));
                        itemdata.itemdataList.Add(data);
                    }
                    itemdata.id = tempArray[i].ID;
                }
                IntergDataList.Add(itemdata);
            }
        }

        /// <summary>
        /// 初始化竞技场奖励静态数据
        /// </summary>
        private void InitRankAwardStaticData()
        {
            var tempArray = StaticData.GetList<PvpRewardListObj>();
            // The loop runs in reverse, so AwardDataList goes from the table's last row to its
            // first, and _showIndex indexes this reversed order.
            for (int i = tempArray.Count - 1; i >= 0; i--)
            {
                ArenaAwardData data = new ArenaAwardData();
                data.awardRank = tempArray[i].highest_list; //排名
                data.bgName = tempArray[i].list_colour; //背景颜色
                data.id = tempArray[i].ID;
                //物品奖励
                for (int j = 0; j < tempArray[i].highest_list_reward.Length; j++)
                {
                    string[] rewardStr = tempArray[i].highest_list_reward[j].Split('%');
                    ItemData itemdata = new ItemData(Convert.ToInt32(rewardStr[0]), Convert.ToInt32(rewardStr[1]));
                    data.awardDataList.Add(itemdata);
                }

                AwardDataList.Add(data);
            }
        }

        #region pravite

        /// <summary>
        /// 处理积分奖励数据
        /// </summary>
        private void PorcessIntegralData()
        {
            for (int i = 0; i < IntergDataList.Count; i++)
            {
                // Every tier gets the same point total. nextIsOpen compares the next tier's
                // threshold with that total: thresholds 0, 100 and 200 with 150 points give true,
                // then false, then isLast on the third tier.
                IntergDataList[i].totalIntragel = integralAwardData.point; //获取自己的分数
                IntergDataList[i].isGet = GetAwardStatusById(IntergDataList[i].id); //是否领取？
                if (i + 1 < IntergDataList.Count)
                {
                    IntergDataList[i].nextIsOpen = false;
                    if (IntergDataList[i + 1].intragelGrade <= integralAwardData.point)
                    {
                        IntergDataList[i].nextIsOpen = true; //是否开启下一个数据？
                    }
                }
                else
                {
                    IntergDataList[i].isLast = true;
                }
            }
        }

        /// <summary>
        /// 处理排名奖励数据
        /// </summary>
        /// <param name="isAutoAward"></param>
        private void ProcessRankAwardData(bool isAutoAward)
        {
            // true takes ids from the pushed auto-award list and false from the queried list. Both
            // branches only set isGet and never clear it.
            if (isAutoAward)
            {
                for (int i = 0; i < AwardDataList.Count; i++)
                {
                    for (int j = 0; j < _autoAwardIdList.ids.Count; j++)
                    {
                        if (AwardDataList[i].id == _autoAwardIdList.ids[j])
                        {
                            AwardDataList[i].isGet = true;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < AwardDataList.Count; i++)
                {
                    for (int j = 0; j < AwardGetInfo.indexs.Count; j++)
                    {
                        if (AwardDataList[i].id == AwardGetInfo.indexs[j])
                        {
                            AwardDataList[i].isGet = true;
                        }
                    }
                }
            }

            // The first unclaimed index wins. If every tier is claimed, _showIndex keeps its
            // previous value.
            for (int i = 0; i < AwardDataList.Count; i++)
            {
                if (!AwardDataList[i].isGet)
                {
                    _showIndex = i;
                    break;
                }
            }
        }


        /// <summary>
        /// 根据id取是否领取
        /// </summary>
        public bool GetAwardStatusById(int id)
        {
            // Needs integralAwardData to be loaded; a linear scan over the claimed ids.
            for (int i = 0; i < integralAwardData.indexs.Count; i++)
            {
                if (integralAwardData.indexs[i] == id)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 根据id取是否领取
        /// </summary>
        private bool RankAwakeIsGet(int id)
        {
            for (int i = 0; i < AwardGetInfo.indexs.Count; i++)
            {
                if (AwardGetInfo.indexs[i] == id)
                {
                    return true;
                }
            }

            return false;
        }

        public void UpdateIntegralRedDotData()
        {
            for (int i = 0; i < IntergDataList.Count; i++)
            {
                // Index 0 is skipped, so the first tier never lights the dot. Any later tier whose
                // threshold is at or below the total and which is unclaimed does, e.g. threshold
                // 100, total 120, not yet claimed.
                if (i == 0)
                {
                    continue;
                }

                if (IntergDataList[i].intragelGrade <= IntergDataList[i].totalIntragel
                    && !IntergDataList[i].isGet)
                {
                    hasIntegralAward = true;
                    return;
                }
            }

            hasIntegralAward = false;
        }

        #endregion

        /// <summary>
        /// 服务器推送被攻击更新记录
        /// </summary>
        /// <param name="data"></param>
        private void BattleLog(byte[] data)
        {
            // Pushed when the player has been attacked. Only reportid is taken; the full log is
            // not fetched here.
            retBeattackedmsg log = ProtobufHelper.DeSerialize<retBeattackedmsg>(data);

            CurLogId = log.reportid;
            UpdateBattleLogRedData();
            EventBus.Instance.Dispatch(ArenaEvent.UpdateArenaRedDot);

            // 主界面竞技场红点
            SimpleEvent se = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
            se.data = new object[] { MainViewRedDotType.JingJiRedDot };
            EventBus.Instance.Dispatch(se);

            // 竞技场主界面竞技场红点
            EventBus.Instance.Dispatch(ArenaEvent.UpdateCompetitiveArenaRedDot);
        }

        /// <summary>
        /// 服务器推送排名奖励
        /// </summary>
        /// <param name="data"></param>
        private void AutoGetAward(byte[] data)
        {
            // Kept until ClearAutoAward runs, so CanGetRankAward can show it later.
            _autoAwardIdList = ProtobufHelper.DeSerialize<ret_topawardauto>(data);
            ProcessRankAwardData(true);
        }

        /// <summary>
        /// 自动领取排名奖励
        /// </summary>
        public void CanGetRankAward(Action callBack = null)
        {
            // Opens the panel only when a push has left at least one id.
            if (_autoAwardIdList != null && _autoAwardIdList.ids.Count > 0)
            {
                // Sorts descending in place. The panel model holds this same object, so the view
                // pages from the highest id down.
                _autoAwardIdList.ids.Sort((int x, int y) => { return -(x.CompareTo(y)); });

                ArenaAutoAwardModel model = new ArenaAutoAwardModel();
                model.topAward = _autoAwardIdList;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.autoAward, model);
            }

            // The callback runs immediately, whether or not the panel opened, and not after the
            // panel closes.
            if (callBack != null)
            {
                callBack();
            }
        }

        /// <summary>
        /// 清空自动领取的排名奖励数据
        /// </summary>
        public void ClearAutoAward()
        {
            _autoAwardIdList = null;
        }

        #endregion

        #region 一键挑战

        /// <summary>
        /// 挑战点击
        /// </summary>
        /// <param name="targetId"></param>
        /// <param name="selfRank"></param>
        /// <param name="enemyRank"></param>
        /// <param name="checkFightNumAction"></param>
        /// <param name="rankChangeAction"></param>
        public void FightClick(ulong targetId, int selfRank, int enemyRank, Action checkFightNumAction,
            Action<RetBt> rankChangeAction)
        {
            _targetId = targetId;
            _enemyRank = enemyRank;
            _selfRank = selfRank;
            _checkFightNumAction = checkFightNumAction;
            _rankChangeAction = rankChangeAction;

            // Below pvp_skip_level the fight request goes out at once, with _thisBattleIsSkip left
            // unchanged.
            if (UserManager.Instance.UserInfo.level >= _commonObj.pvp_skip_level)
            {
                if (_isSkipBattle)
                {
                    // With skipping on in settings, this battle is marked as skipped without
                    // asking.
                    _thisBattleIsSkip = true;
                    FightReq();
                }
                else
                {
                    ArenaSkipBattleModel model = new ArenaSkipBattleModel();
                    // Both dialog buttons send the same request. Whether the result shows as a
                    // replay or as a tip depends on _thisBattleIsSkip when the reply arrives,
                    // which the ThisBattleIsSkip setter can change.
                    model.CancelAction = FightReq;
                    model.SkipAction = FightReq;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenaSkipView, model);
                }
            }
            else
            {
                FightReq();
            }
        }

        /// <summary>
        /// 请求挑战
        /// </summary>
        private void FightReq()
        {
            ReqBt req = new ReqBt();
            req.targetid = _targetId;
            DOAService.Instance.CallRemote(Command.REQ_BT_AREA, req, Command.RET_BT_AREA_CODE, (byte[] msg) =>
            {
                _retData = ProtobufHelper.DeSerialize<RetBt>(msg);
                if (_retData.retcode == 0)
                {
                    // Local attempts and cooldown are updated first, before either branch runs.
                    ChangeLocalData();
                    if (_thisBattleIsSkip)
                    {
                        // A skipped battle shows a score tip in place of the replay, then requests
                        // the arena list again.
                        ShowResultTip(_retData);
                        RefeshMainView();
                    }
                    else
                    {
                        StartFight();
                    }
                }
                else if (_retData.retcode == 3) //次数不足
                {
                    if (_checkFightNumAction != null)
                    {
                        _checkFightNumAction();
                    }
                }
                else if (_retData.retcode == 4)
                {
                    // retcode 4 shows a tip and hands the whole result to the caller. Other
                    // non-zero codes get no handling here.
                    AlertPup.Instance().AlertOfTextID("Tips_pvp_challengeuser");
                    if (_rankChangeAction != null)
                    {
                        _rankChangeAction(_retData);
                    }
                }
            });
        }

        /// <summary>
        /// 开始战斗
        /// </summary>
        private void StartFight()
        {
            AutoBattleRankData rankData = new AutoBattleRankData();
            rankData.enemyRank = _enemyRank;
            rankData.selfRank = _selfRank;
            // RankData must be set on PvpManager before the battle starts, and it is read back
            // below for the statistics.
            PvpManager.Instance.RankData = rankData;

            // The battle sequence is analysed for the player's charid before StartPvp runs it.
            PvpManager.Instance.AnalyzePvpData(_retData.seq, UserManager.Instance.UserInfo.charid);
            PvpManager.Instance.StartPvp(EBattleType.PVP,
                UIRandomLoadingTools.LoadingSituation.Arena,
                4000001,
                true);
            EventBus.Instance.Dispatch(ArenaEvent.FightSign);

            // 统计数据
            //摘要,玩家被攻击成功信息摘要=成功标识,成功玩家排名,
            int c = -1;
            int r = -1;
            // c is 1 when the player is the winning user and 2 otherwise. r is the self rank
            // passed to FightClick, read back from RankData.
            if (_retData.seq.sucess_userid == UserManager.Instance.UserInfo.charid)
            {
                c = 1;
            }
            else
            {
                c = 2;
            }
            r = PvpManager.Instance.RankData.selfRank;
            SuperDebug.LogWarning(c + "  " + r);
            PhpCountManager.Instance.PvpFight(c, r);
        }

        /// <summary>
        /// 刷新首界面
        /// </summary>
        private void RefeshMainView()
        {
            // Re-requests the arena list with savePreView left at its default of true.
            OpenArenaMainView();
        }

        private void ShowResultTip(RetBt data)
        {
            string name = string.Empty;
            // The opponent's name is taken from whichever side of the result is not the player.
            if (data.seq.mt1.userid == UserManager.Instance.UserInfo.charid)
            {
                name = data.seq.mt2.name;
            }
            else
            {
                name = data.seq.mt1.name;
            }

            int vipLevel = (int)UserManager.Instance.UserInfo.vip_level;

            int winIntegral = _commonObj.pvp_win_integral;
            int loseIntegral = _commonObj.pvp_lose_integral;
            // At or above pvp_level_score the loss score is fixed at 2. Otherwise an unlocked VIP
            // bonus adds to the configured value, e.g. 1 + 1 = 2.
            if (UserManager.Instance.UserInfo.level >= _commonObj.pvp_level_score)
            {
                loseIntegral = 2;
            }
            else if (VipDataManager.Instance.CheckVipFuncIsUnlock(vipLevel, VipFuncType.VipFuncType_ArenaFailureAddTwoScore))
            {
                loseIntegral += VipDataManager.Instance.GetVipFuncWithCount(vipLevel, VipFuncType.VipFuncType_ArenaFailureAddTwoScore);
            }

            if (data.seq.sucess_userid == UserManager.Instance.UserInfo.charid)
            {
                AlertPup.Instance().AlertOfTextID("UI_pvp_tips5", name, winIntegral);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("UI_pvp_tips6", name, loseIntegral);
            }
        }

        #endregion
    }
}
