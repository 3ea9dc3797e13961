/*
 * Keeps the player's title state in a lazily created singleton. SetData stores the owned titles
 * and the equipped id, groups every configured title id by type and subscribes to the award event;
 * ClearData resets all of this and unsubscribes. Server pushes add or delete owned titles and
 * raise a list-update event and FightPowerChange. New type-1 titles are batched until the award
 * event's expected count is reached, and only then does the acquire popup open. It also sums title
 * attributes from config strings, collects five rank replies into one refresh event and buys
 * titles through the shop.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.eventBus;
using MsgPb;
using System.Collections.Generic;
using game.modules.battle.tournament.view;
using jalvonia.game.common.ui.model;
using game.common.timer;
using game.modules.guild;
using game.modules.Shop;
using game.modules.phpcount;

namespace game.common.manager
{
    public class TitleDataManager
    {
        private static TitleDataManager m_Instance;
        /// <summary>
        /// Created on first access and kept for the session, so the state below survives panel
        /// openings until ClearData.
        /// </summary>
        public static TitleDataManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new TitleDataManager();
                }
                return m_Instance;
            }
        }
        public TitleDataManager()
        {
            TabIndex = 0;
            SuperListCellIndex = 0;
            EquipmentTitleId = 0;
            TitleStartupTime = 0;
        }

        //选项卡
        public int TabIndex { get; set; }
        //当前选中的SuperList的索引（共有6个SuperList）
        public int SuperListCellIndex { get; set; }
        //当前装备的称号
        public int EquipmentTitleId { get; set; }
        //称号开始时间
        public int TitleStartupTime { get; private set; }

        /// <summary>
        /// Number of owned titles in the server-provided list.
        /// </summary>
        public int ObtainTitlesNum
        {
            get { return m_TitleInfoSelfList.Count; }
        }


        /// <summary>
        /// Each permanentattribute entry is three '%'-separated numbers: attribute id, percent and
        /// flat value. Every owned title counts, whatever its nature. Matching entries add
        /// percent/100 to slot 0 and the flat value to slot 1, so "3%10%50" and "3%5%0" for
        /// attribute 3 give [0.15, 50].
        /// </summary>
        public double[] GetForeverTitleAddAttribute(AttributeType attributeType)
        {
            double[] addData = new double[2];

            int count = m_TitleInfoSelfList.Count;
            for (int i = 0; i < count; i++)
            {
                TitleObj titleObj = StaticData.GetData<TitleObj>((int)m_TitleInfoSelfList[i].id);
                int amount = titleObj.permanentattribute.Length;
                for (int j = 0; j< amount; j++)
                {
                    string[] temp_str = titleObj.permanentattribute[j].Split('%');
                    int attributeInt = int.Parse(temp_str[0]);
                    double scaleNum = double.Parse(temp_str[1]);
                    double baseNum = double.Parse(temp_str[2]); 
                    if (attributeInt == (int)attributeType)
                    {
                        addData[0] += scaleNum / 100; //%比例加成
                        addData[1] += baseNum;  //基础数值
                    }
                }
            }
            return addData;
        }

        public double[] GetWearTitleAddAttribute(AttributeType attributeType)
        {
            double[] addData = new double[2];
            return addData;
        }

        /// <summary>
        /// An id of zero or below means no title is equipped; that case and a missing config row
        /// both give an empty string.
        /// </summary>
        public string GetEquipmentTilteIconName()
        {
            if (EquipmentTitleId > 0)
            {
                var titleObj = StaticData.GetData<TitleObj>(EquipmentTitleId);
                return titleObj != null ? titleObj.icon : string.Empty;
            }
            return string.Empty;
        }

        public string GetTilteIconNameById(int titleId)
        {
            if (titleId > 0)
            {
                var titleObj = StaticData.GetData<TitleObj>(titleId);
                return titleObj != null ? titleObj.icon : string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Opens the acquire popup in single-id mode, which closes after one confirm.
        /// </summary>
        public void ShowAcquireTitleView(int titleId)
        {
            AcquireTitleModel titmodel = new AcquireTitleModel(titleId);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TitleAcquire, titmodel);
        }

        //称号数据列表
        List<TitleData> m_TitleInfoSelfList = new List<TitleData>();
        //缓存称号使用时间
        Dictionary<int, int> m_LimitTitleStartupTimeDic = new Dictionary<int, int>();

        /// <summary>
        /// ClearData runs first, so calling this again rebuilds the type groups from scratch and
        /// leaves exactly one award-event subscription. The passed list object itself becomes the
        /// owned list, so later pushes modify it.
        /// </summary>
        public void SetData(int equipId, List<TitleData> list)
        {
            ClearData();

            EquipmentTitleId = equipId;
            m_TitleInfoSelfList = list;
            // Records the server time at which title data was loaded.
            TitleStartupTime = ServerTime.Instance.GetTime();
            var titleDic = StaticData.GetDic<TitleObj>();
            var titleIt = titleDic.GetEnumerator();
            // Groups every configured title id, owned or not, under its type, which is the key
            // GetTilteList takes.
            while (titleIt.MoveNext())
            {
                KeyValuePair<int, TitleObj> title = titleIt.Current;
                int conId = title.Value.type;
                if (!m_TilteInfoDic.ContainsKey(conId))
                {
                    m_TilteInfoDic[conId] = new List<int>();
                }
                m_TilteInfoDic[conId].Add(title.Key);
            }
            EventBus.Instance.Add(TitleEventManager.TitleEventShowAward, showAwardTitle);
        }

        /// <summary>
        /// Resets rank results, request flags, tournament hero counts, tab selection, title groups,
        /// owned titles, timed-title start times and the pending award batch, then unsubscribes the
        /// award handler. EquipmentTitleId and TitleStartupTime are left for SetData to overwrite.
        /// </summary>
        public void ClearData()
        {
            JJCRank = 0;
            ZBSRank = 0;
            GHZRank = 0;
            TTRank = 0;
            TTAllBattleCount = 0;

            m_reqjjc = m_reqzbs = m_reqghz = m_reqttr = m_reqtti = false;
            TTheroIds.Clear();
            TTheroTimes.Clear();

            TabIndex = 0;
            SuperListCellIndex = 0;
            if (m_TilteInfoDic.Count > 0)
            {
                Dictionary<int, List<int>>.Enumerator it = m_TilteInfoDic.GetEnumerator();
                while (it.MoveNext())
                {
                    it.Current.Value.Clear();
                }
            }
            m_TilteInfoDic.Clear();
            m_TitleInfoSelfList.Clear();
            m_LimitTitleStartupTimeDic.Clear();
            if (m_JustGetTitleList != null)
                m_JustGetTitleList.Clear();
            needTitleCount = 0;
            receiveTitleCount = 0;

            EventBus.Instance.Remove(TitleEventManager.TitleEventShowAward, showAwardTitle);
        }

        /// <summary>
        /// Binds the server's add and delete title pushes to the handlers below, which keep the
        /// owned list current after SetData.
        /// </summary>
        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(Command.ADD_NEW_TITLE, ResponseAddNewTitle);
            NetService.Instance().RegisterFeedback(Command.DELETE_TITLE, ResponseDeleteTitle);
        }

        /// <summary>
        /// Batching state for the award popup. needTitleCount is the count announced by an award
        /// event that arrived early. receiveTitleCount counts type-1 title pushes, and
        /// m_JustGetTitleList collects those titles until the popup opens.
        /// </summary>
        private int needTitleCount = 0;
        private int receiveTitleCount = 0;
        List<TitleData> m_JustGetTitleList;

        /// <summary>
        /// e.data[0] carries the expected number of new titles. If enough type-1 pushes have
        /// already arrived, the popup opens at once; otherwise the count is stored and
        /// ResponseAddNewTitle opens it later. For example, an event saying 3 after one push sets
        /// need to 3, and the popup waits for two more pushes.
        /// </summary>
        private void showAwardTitle(SimpleEvent e)
        {
            int needTitleCountTmp = (int)e.data[0];
            if (receiveTitleCount < needTitleCountTmp)//发过去但是没收到，等100%意味着，所有的都收到了
            {
                SuperDebug.LogWarning("wait for addNewTitle... need :" + needTitleCountTmp + "  now:" + receiveTitleCount);
                needTitleCount = needTitleCountTmp;
                return;
            }
            // The model copies the list into its own, so the Clear below does not empty the
            // popup's queue.
            AcquireTitleModel titmodel = new AcquireTitleModel(m_JustGetTitleList);
            receiveTitleCount = 0;
            m_JustGetTitleList.Clear();
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TitleAcquire, titmodel);
        }

        private void ResponseAddNewTitle(byte[] obj)
        {
            AddNewTitle retTitle = ProtobufHelper.DeSerialize<AddNewTitle>(obj);
            //同一称号，有效期更新
            bool isNew = true;
            for (int i = 0; i < m_TitleInfoSelfList.Count; i++)
            {
                if (m_TitleInfoSelfList[i].id == retTitle.data.id)
                {
                    isNew = false;
                    if (m_TitleInfoSelfList[i].indate < retTitle.data.indate)
                    {
                        m_TitleInfoSelfList[i].indate = retTitle.data.indate;
                        break;
                    }
                }
            }

            if (isNew)
            {
                m_TitleInfoSelfList.Add(retTitle.data);
            }

            int titleId = (int)retTitle.data.id;
            TitleObj titleObj = StaticData.GetData<TitleObj>(titleId);
            if (m_JustGetTitleList == null)
            {
                m_JustGetTitleList = new List<TitleData>();
            }

            // Only type-1 titles are counted and queued for the popup; a repeated id in one batch
            // keeps a single entry with the latest indate.
            bool isNeedAdd = true;
            if (titleObj.type == 1)
            {
                receiveTitleCount++;
                SuperDebug.LogWarning("receive title count :" + receiveTitleCount);
                for (int i = 0; i < m_JustGetTitleList.Count; i++)
                {

                    if (m_JustGetTitleList[i].id == titleId)
                    {
                        isNeedAdd = false;
                        if (m_JustGetTitleList[i].indate < retTitle.data.indate)
                        {
                            m_JustGetTitleList[i].indate = retTitle.data.indate;
                        }
                        break;
                    }
                }

                if (isNeedAdd)
                {
                    m_JustGetTitleList.Add(retTitle.data);
                }
            }

            // Finishes a batch that an award event is waiting on: once the count reaches the
            // announced number, both counters reset and the popup opens. A needTitleCount of zero
            // means no event is waiting, so pushes only accumulate.
            if (needTitleCount != 0 && receiveTitleCount >= needTitleCount)
            {
                SuperDebug.LogWarning("wait end...");
                AcquireTitleModel titmodel = new AcquireTitleModel(m_JustGetTitleList);
                needTitleCount = 0;
                receiveTitleCount = 0;
                m_JustGetTitleList.Clear();
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TitleAcquire, titmodel);
            }

            // Nature 2 titles record the server time of receipt under their id;
            // ResponseDeleteTitle removes that entry again.
            if (titleObj.nature == 2)
            {
                m_LimitTitleStartupTimeDic[titleId] = ServerTime.Instance.GetTime();
            }
            // Listeners get the title's type, and FightPowerChange follows because the owned list
            // that attribute sums read has changed.
            SendTitleEventUpdateList(titleId);
            EventBus.Instance.Dispatch("FightPowerChange");
        }

        private void ResponseDeleteTitle(byte[] obj)
        {
            // Removes the first owned entry with the pushed id together with its stored start
            // time. While scanning a non-empty list, the equipped id drops to 0 when it equals the
            // deleted id. The update event is sent even when no entry matched.
            DeleteTitle retTitle = ProtobufHelper.DeSerialize<DeleteTitle>(obj);

            for (int i = 0; i < m_TitleInfoSelfList.Count; i++)
            {
                TitleData titleData = m_TitleInfoSelfList[i];

                if (EquipmentTitleId == retTitle.id)
                {
                    EquipmentTitleId = 0;
                }

                if (titleData.id == retTitle.id)
                {
                    // The break right after Remove means no shifted index is visited.
                    m_TitleInfoSelfList.Remove(titleData);
                    //缓存称号时间
                    if (m_LimitTitleStartupTimeDic.ContainsKey((int)titleData.id))
                    {
                        m_LimitTitleStartupTimeDic.Remove((int)titleData.id);
                    }
                    break;
                }
            }
            //发送消息给UI去删除一条
            SendTitleEventUpdateList((int)retTitle.id);
            
            EventBus.Instance.Dispatch("FightPowerChange");
        }

        /// <summary>
        /// data[0] is the changed title's TitleObj.type, so a list view can refresh just that type;
        /// the id must exist in config.
        /// </summary>
        private void SendTitleEventUpdateList(int titleId)
        {
            SimpleEvent e = new SimpleEvent(TitleEventManager.TitleEventUpdateList);
            e.data = new object[] { StaticData.GetData<TitleObj>(titleId).type };
            EventBus.Instance.Dispatch(e);
        }

        /// <summary>
        /// Maps each title type to all configured title ids of that type, built in SetData.
        /// GetTilteList returns the stored list itself, or null for an unknown type.
        /// </summary>
        Dictionary<int, List<int>> m_TilteInfoDic = new Dictionary<int, List<int>>();

        //给界面使用的数据接口
        public List<int> GetTilteList(int conId)
        {
            if (m_TilteInfoDic.ContainsKey(conId))
            {
                return m_TilteInfoDic[conId];
            }
            return null;
        }

        /// <summary>
        /// Linear scan of the owned list; GetObtainTitleData below returns the first matching
        /// entry, or null.
        /// </summary>
        public bool IsHaveTitle(int titleId)
        {
            for (int i = 0; i < m_TitleInfoSelfList.Count; i++)
            {
                if (m_TitleInfoSelfList[i].id == titleId)
                {
                    return true;
                }
            }
            return false;
        }

        public TitleData GetObtainTitleData(int titleId)
        {
            for (int i = 0; i < m_TitleInfoSelfList.Count; i++)
            {
                if (m_TitleInfoSelfList[i].id == titleId)
                {
                    return m_TitleInfoSelfList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one TitleAttrData per attribute id from the owned titles: nature 1 titles fill
        /// PermanentArr and all others fill LimitArr. Slot 0 sums the raw percent, not divided by
        /// 100 here. Slot 1 sums the flat value, but only from entries whose percent is zero. So
        /// "5%0%100" and "5%20%30" on permanent titles give PermanentArr [20, 100].
        /// </summary>
        public Dictionary<int, TitleAttrData> GetTotalAttrbuteAttr()
        {
            Dictionary<int, TitleAttrData> tmpDictionary = new Dictionary<int, TitleAttrData>();

            int countTemp = m_TitleInfoSelfList.Count;
            for (int i = 0; i < countTemp; i++)
            {
                //获取称号数据
                TitleObj titleObj = StaticData.GetData<TitleObj>((int)m_TitleInfoSelfList[i].id);

                int amount = titleObj.permanentattribute.Length;
                for (int j = 0; j < amount; j++)
                {
                    string[] temp_str = titleObj.permanentattribute[j].Split('%');
                    int attributeInt = int.Parse(temp_str[0]);
                    // A fresh object is built for every entry but stored only when the attribute
                    // id has no entry yet.
                    TitleAttrData data = new TitleAttrData();
                    //永久属性称号
                    if (titleObj.nature == 1)
                    {
                        double scaleNum = double.Parse(temp_str[1]);
                        if (scaleNum == 0)
                        {
                            if (!tmpDictionary.ContainsKey(attributeInt))
                            {
                                tmpDictionary.Add(attributeInt, data);
                                tmpDictionary[attributeInt].PermanentArr[1] = 0;
                            }
                            tmpDictionary[attributeInt].PermanentArr[1] += double.Parse(temp_str[2]);

                        }
                        else
                        {
                            if (!tmpDictionary.ContainsKey(attributeInt))
                            {
                                tmpDictionary.Add(attributeInt, data);
                                tmpDictionary[attributeInt].PermanentArr[0] = 0;
                            }
                            tmpDictionary[attributeInt].PermanentArr[0] += scaleNum;
                        }

                    }
                    //限时属性称号
                    else
                    {
                        double percent = double.Parse(temp_str[1]);
                        if (percent == 0)
                        {
                            if (!tmpDictionary.ContainsKey(attributeInt))
                            {
                                tmpDictionary.Add(attributeInt, data);
                                tmpDictionary[attributeInt].LimitArr[1] = 0;
                            }
                            tmpDictionary[attributeInt].LimitArr[1] += double.Parse(temp_str[2]);

                        }
                        else
                        {
                            if (!tmpDictionary.ContainsKey(attributeInt))
                            {
                                tmpDictionary.Add(attributeInt, data);
                                tmpDictionary[attributeInt].LimitArr[0] = 0;
                            }
                            tmpDictionary[attributeInt].LimitArr[0] += percent;
                        }
                    }
                }
            }
            return tmpDictionary;
        }

        /****************************TournamentTitle Infomation********************************/
        public int JJCRank = 0;
        /// <summary>
        /// Filled by the ReqRankInfo callbacks and zeroed by ClearData. JJCRank comes from the area
        /// rank reply, ZBSRank from the ladder reply, GHZRank from the guild battle score list and
        /// TTRank from the room score rank.
        /// </summary>
        public int ZBSRank = 0;
        public int GHZRank = 0;
        public int TTRank = 0;

        /// <summary>
        /// Total tournament battle count, taken from the season info reply.
        /// </summary>
        public int TTAllBattleCount = 0;
        /// <summary>
        /// TTheroIds and TTheroTimes are parallel lists from the season info reply: the count at
        /// index i belongs to the hero at index i. A hero not in the list gives 0.
        /// </summary>
        public int TournamentHeroUseTimes(int heroId)
        {
            for (int i = 0; i < TTheroIds.Count; i++)
            {
                if (heroId == TTheroIds[i])
                {
                    return TTheroTimes[i];
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the localized name of the RoomSettlementObj row that matches both level and
        /// small level; such a row must exist.
        /// </summary>
        public string CurDan(int level, int smallLevel)
        {
            RoomSettlementObj cd = null;
            List<RoomSettlementObj> lst = StaticData.GetList<RoomSettlementObj>();
            foreach (RoomSettlementObj ele in lst)
            {
                if (ele.level == level && ele.small_level == smallLevel)
                {
                    cd = ele;
                    break;
                }
            }
            return TextCsv.Load(cd.name);
        }

        #region Request For Rank Information

        /// <summary>
        /// One flag per rank request. Each callback sets its own flag, and reqEndCallBack refreshes
        /// only once all five are set.
        /// </summary>
        bool m_reqjjc = false;
        bool m_reqzbs = false;
        bool m_reqghz = false;
        bool m_reqttr = false;
        bool m_reqtti = false;

        List<int> TTheroIds = new List<int>();
        List<int> TTheroTimes = new List<int>();

        /// <summary>
        /// Sends four or five requests whose replies may come back in any order. Each flag is set
        /// even when a reply has an error code, in which case the old rank stays and the refresh
        /// still fires. The guild battle request goes out only with a guild and the function
        /// unlocked; otherwise its flag is set at once.
        /// </summary>
        public void ReqRankInfo()
        {
            //请求竞技场
            areaQyReq areaQyApp = new areaQyReq();
            DOAService.Instance.CallRemote(Command.REQ_AREA_RANK, areaQyApp, Command.RET_AREA_RANK, (msg) =>
            {
                areaQyRet returnInfo = ProtobufHelper.DeSerialize<areaQyRet>(msg);
                JJCRank = returnInfo.rank_self;
                m_reqjjc = true;
                reqEndCallBack();
            });
            //请求争霸赛
            ReqRankList reqRankList = new ReqRankList();
            DOAService.Instance.CallRemote(Command.REQ_LADDER_RANK, reqRankList, Command.RET_LADDER_RANK, (msg) =>
            {
                RetLadderRank app = ProtobufHelper.DeSerialize<RetLadderRank>(msg);
                if (app.ret_code == 0)
                {
                    ZBSRank = app.self.rank;
                }
                m_reqzbs = true;
                reqEndCallBack();
            });
            //请求公会战
            if (GuildManager.Instance.HasGuild && UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGuildBattle))
            {
                ReqRankList consortiaReq = new ReqRankList();
                consortiaReq.rank_type = (int)MsgPb.RankType.CONSORTIA_BATTLE_SCORE;
                DOAService.Instance.CallRemote(Command.REQ_RANK_LIST, consortiaReq, Command.RET_RANK_LIST_CONSORTIA_SCORE, (msg) =>
                {
                    RetRankListConsortiaBattleScoreList app = ProtobufHelper.DeSerialize<RetRankListConsortiaBattleScoreList>(msg);
                    if (app.retcode == 0)
                    {
                        GHZRank = app.self.rank;
                    }
                    m_reqghz = true;
                    reqEndCallBack();
                });
            }
            else
            {
                m_reqghz = true;
                reqEndCallBack();
            }

            //请求玩家排名
            RqRoomScoreRank reqRank = new RqRoomScoreRank();
            DOAService.Instance.CallRemote<MsgPb.RqRoomScoreRank>(Command.REQ_ROOMSCORERANK, reqRank, Command.RET_ROOMSCORERANK, (msg) =>
            {
                RetRoomScoreRank retRank = ProtobufHelper.DeSerialize<RetRoomScoreRank>(msg);
                if (retRank.retcode == 0)
                {
                    int rankTemp = -1;
                    RoomCommonObj roomCmCfg = StaticData.GetData<RoomCommonObj>(1);
                    // TTRank counts only when the player's level is above
                    // personal_ranking_condition[0], or equal to it with small level at least
                    // personal_ranking_condition[1]; otherwise it is 0. With [3, 2], level 3 small
                    // level 1 gives 0, while small level 2 searches the list.
                    if ((TournamentManager.Instance.TournamentInfo.level > roomCmCfg.personal_ranking_condition[0])
                        || ((TournamentManager.Instance.TournamentInfo.level == roomCmCfg.personal_ranking_condition[0])
                        && (TournamentManager.Instance.TournamentInfo.smallLevel >= roomCmCfg.personal_ranking_condition[1])))
                    {
                        for (int i = 0; i < retRank.userInfo.Count; i++)
                        {
                            MsgPb.UserInfo tmpinfo = retRank.userInfo[i];
                            if (tmpinfo.userid == UserManager.Instance.UserInfo.charid)
                            {
                                rankTemp = i + 1;
                                break;
                            }
                        }
                        // -1 when the player is not in the returned list, otherwise a one-based
                        // rank.
                        TTRank = rankTemp;//从0开始排名，需要加1
                    }
                    else
                    {
                        TTRank = 0;
                    }
                }
                m_reqttr = true;
                reqEndCallBack();
            });

            //请求设计师数据
            RqRoomPlayerSeasonInfo reqPlayerInfo = new RqRoomPlayerSeasonInfo();
            DOAService.Instance.CallRemote<MsgPb.RqRoomPlayerSeasonInfo>(Command.REQ_ROOMPLAYERSEASONINFO, reqPlayerInfo, Command.RET_ROOMPLAYERSEASONINFO, (msg) =>
            {
                RetRoomPlayerSeasonInfo reqRoomPlayerInfo = ProtobufHelper.DeSerialize<RetRoomPlayerSeasonInfo>(msg);
                if (reqRoomPlayerInfo.retcode == 0)
                {
                    roomBaseInfo roomInfo = reqRoomPlayerInfo.roominfo;
                    TTAllBattleCount = roomInfo.allBattleCnt;
                    TTheroIds.Clear();
                    TTheroTimes.Clear();
                    // Both lists are replaced by the reply's own lists, so the cleared ones are
                    // dropped.
                    TTheroIds = roomInfo.countPlayerHeroIDs;
                    TTheroTimes = roomInfo.countPlayerHeroTimes;
                }
                m_reqtti = true;
                reqEndCallBack();
            });
        }

        /// <summary>
        /// All five flags reset before dispatching, so the next ReqRankInfo starts a fresh round.
        /// </summary>
        private void reqEndCallBack()
        {
            if (m_reqjjc && m_reqzbs && m_reqghz && m_reqttr && m_reqtti)
            {
                m_reqjjc = m_reqzbs = m_reqghz = m_reqttr = m_reqtti = false;
                SimpleEvent evt = new SimpleEvent(TitleEventManager.TitleEventRefreshRight);
                EventBus.Instance.Dispatch(evt);
            }
        }
        #endregion
        /// <summary>
        /// The price is the localized text under dec3, parsed as an integer. Currency type 0 is
        /// checked against gold and type 1 against ticket, and a shortfall opens the matching
        /// top-up view instead of buying. Otherwise the grid whose groupId equals itemposition is
        /// bought, using its one-based position as the slot. If no grid matches, nothing is sent.
        /// </summary>
        public void ReqBuyTitle(int titleId)
        {
            TitleObj tit = StaticData.GetData<TitleObj>(titleId);
            if (tit.currencytype == 0 
                && UserManager.Instance.UserInfo.gold < int.Parse(TextCsv.Load(tit.dec3)))
            {
                ShopTool.DoubleConfirmOpenAddGold();
                return;
            }
            if (tit.currencytype == 1
                && UserManager.Instance.UserInfo.ticket < int.Parse(TextCsv.Load(tit.dec3)))
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, new object[] { true });
                return;
            }
            
            List<ShopConfigGrid> lstShopCfgGrid = ShopDataManager.Instance.GetShopConfigGrid(ShopType.ShopType_Title);

            for (int i = 0; i < lstShopCfgGrid.Count; i++)
            {
                //此处groupid就是 别的id 【200+index】
                if (tit.itemposition == lstShopCfgGrid[i].groupId)
                {
                    int m_buyItemId = GetShopGroupObj(lstShopCfgGrid[i].groupId).group_type_id;
                    ShopDataManager.Instance.ReqBuyItem(ShopType.ShopType_Title, (uint)(i + 1), 1, (data) =>
                    {
                        // On success the purchase is reported to PhpCountManager, with an extra
                        // diamond-cost record for currency type 1, and then the single-id popup is
                        // shown.
                        int consum = int.Parse(TextCsv.Load(tit.dec3));
                        PhpCountManager.Instance.Buy(ShopType.ShopType_Title, m_buyItemId, 1, consum, (CurrencyType)tit.currencytype);
                        if (tit.currencytype == 1)
                        {
                            PhpCountManager.Instance.DiamondCost(PhpDiamondCost.Title, consum);
                        }
                        ShowAcquireTitleView(tit.ID);
                    });
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the first ShopGroupObj whose group_shop_id equals the id, or null if none does.
        /// </summary>
        private ShopGroupObj GetShopGroupObj(int groupid)
        {
            Dictionary<int, ShopGroupObj> ddic = StaticData.GetDic<ShopGroupObj>();
            foreach (ShopGroupObj obj in ddic.Values)
            {
                if (obj.group_shop_id == groupid)
                {
                    return obj;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Event names shared with the title UI. UpdateList carries a title type in data[0], and
    /// ShowAward carries an expected title count.
    /// </summary>
    public class TitleEventManager
    {
        public static string TitleEventRefreshRight = "TITLE_EVENT_REFRESH_RIGHT";
        public static string TitleEventUpdateList = "TITLE_EVENT_UPDATE_LIST";    
        public static string TitleEventChangeInfo = "TITLE_EVENT_CHANGE_INFO";
        public static string TitleEventShowAward = "TITLE_EVENT_SHOW_AWARD";
    }

    /// <summary>
    /// Localized strings for the title panels; the two negative messages are wrapped in full-width
    /// parentheses.
    /// </summary>
    public class TitleTextConst
    {
        public static string CurRanking()
        {
            return loadText("title_common_1");
        }

        public static string CurProgress()
        {
            return loadText("title_common_2");
        }

        public static string CurDan()
        {
            return loadText("title_common_3");
        }

        public static string HaveDone()
        {
            return loadText("title_common_4");
        }

        public static string NoRanking()
        {
            return "（" + loadText("Auto_UIRankingPrefab_20") + "）";
        }

        public static string NotHaveGuild()
        {
            return "（" + loadText("Text_prompt_1") + "）";
        }

        static string loadText(string txtId)
        {
            return TextCsv.Load(txtId);
        }
    }

    /// <summary>
    /// UIAcquireTitleView reads two modes: the id constructor leaves TitleList null, and the list
    /// constructor copies the given titles into a new list.
    /// </summary>
    public class AcquireTitleModel : PanelModelBase
    {
        public int TitleId;
        public List<TitleData> TitleList;

        public AcquireTitleModel(int id)
        {
            this.TitleId = id;
        }

        public AcquireTitleModel(List<TitleData> titleList)
        {
            this.TitleList = new List<TitleData>();
            this.TitleList.AddRange(titleList);
        }
    }

    /// <summary>
    /// In each array, slot 0 holds a percent sum and slot 1 a flat-value sum, as filled by
    /// GetTotalAttrbuteAttr.
    /// </summary>
    public class TitleAttrData
    {
        public double[] PermanentArr = new double[2];
        public double[] LimitArr = new double[2];
    }
}
