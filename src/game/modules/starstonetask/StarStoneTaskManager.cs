/*
 * Keeps the client-side copy of the player's star stone task state and sends every related server
 * request. GetInfo fills the lists and counters for the signed-in player, derives TaskListStatus
 * and rebuilds HeroTaskDict, which maps a hero id to the task that hero is on. Most later requests
 * update a counter or that map when their reply has retcode zero, while the list-fetch requests
 * only pass the reply on to the caller. A pushed log notification appends to ActLoggerList and
 * raises an EventBus event, but only after GetInfo has succeeded once; Dispose clears the state
 * and closes that gate again.
 */
using Assets.Scripts.lib.eventBus;
using game.modules.guild;
using MsgPb;
using System;
using System.Collections.Generic;
using System.Linq;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common;
using game.common.timer;
using game.modules.starstone;
using game.modules.starstonetask;

namespace game.modules.starstonetask
{
    /// <summary>
    /// 观星台任务管理器
    /// </summary>
    public class StarStoneTaskManager
    {
        /// <summary>
        /// 静态实例
        /// </summary>
        private static StarStoneTaskManager m_instance;
        /// <summary>
        /// 静态实例
        /// </summary>
        public static StarStoneTaskManager Instance
        {
            // The instance is created on first access, and nothing locks around its creation.
            get
            {
                if (m_instance == null)
                {
                    m_instance = new StarStoneTaskManager();
                }
                return m_instance;
            }
        }
        /// <summary>
        /// 观星台任务当前状态
        /// </summary>
        public ESSTaskListStatus TaskListStatus { get; private set; }
        /// <summary>
        ///  已经协助玩家id
        /// </summary>
        public List<ulong> AssitList = new List<ulong>();
        /// <summary>
        /// 有任务的格斗家id
        /// </summary>
        public Dictionary<int, int> HeroTaskDict = new Dictionary<int, int>();
        public SSTaskBattleData BattleData; 
        #region 自己所有的观星台任务数据
        /// <summary>
        /// 观星台任务列表
        /// </summary>
        public List<StarStoneTask> AllTaskList = new List<StarStoneTask>();
        /// <summary>
        /// 被协助列表
        /// </summary>
        public List<StarStoneBeHelpInfo> BeAssitList = new List<StarStoneBeHelpInfo>();
        /// <summary>
        /// 攻击列表
        /// </summary>
        public List<StarStoneAttackList> AttackList = new List<StarStoneAttackList>();
        /// <summary>
        /// 复仇列表
        /// </summary>
        public List<StarStoneAvengeList> RevengeList = new List<StarStoneAvengeList>();
        /// <summary>
        /// 观星台日志列表
        /// </summary>
        public List<StarStoneActLogger> ActLoggerList = new List<StarStoneActLogger>();
        /// <summary>
        /// 协助次数
        /// </summary>
        public int MaxAssitTimes
        {
            get
            {
                // Config row 1 of StarstaskCommonObj is read again on every access, and the two
                // limits below are read the same way; nothing is cached here.
                return StaticData.GetData<StarstaskCommonObj>(1).help_times;
            }
        }
        /// <summary>
        /// 攻击次数
        /// * 当前账号攻击次数
        /// </summary>
        public int AttackTimes { get; private set; }
        /// <summary>
        /// 最大攻击次数
        /// </summary>
        public int MaxAttackTimes
        {
            get
            {
                return StaticData.GetData<StarstaskCommonObj>(1).plunder_times;
            }
        }
        /// <summary>
        /// 复仇次数
        /// </summary>
        public int RevengeTimes { get; private set; }
        /// <summary>
        /// 最大复仇次数
        /// </summary>
        public int MaxRevengeTimes
        {
            get
            {
                return StaticData.GetData<StarstaskCommonObj>(1).avenge_times;
            }
        }
        /// <summary>
        /// 刷新任务次数
        /// * 当前账号刷新任务次数
        /// </summary>
        public int RefreshTaskTimes { get; private set; }
        /// <summary>
        /// 购买加速道具次数
        /// </summary>
        public int BuyScroll { get; private set; }
        #endregion
        /// <summary>
        /// 匹配度对应的文本id 字典
        /// </summary>
        private static Dictionary<int, List<int>> m_matchTextDict;
        /// <summary>
        /// 匹配度对应的文本id 字典
        /// </summary>
        private static Dictionary<int, List<int>> MatchTextDict
        {
            // The cache is built once from StarstaskMatchAwardObj and groups row IDs by task_star.
            // For example, rows ID 1 (star 3), ID 2 (star 3) and ID 3 (star 4) give {3: [1, 2], 4:
            // [3]}. Because the field is static, Dispose does not reset it.
            get
            {
                if (m_matchTextDict == null)
                {
                    m_matchTextDict = new Dictionary<int, List<int>>();
                    List<StarstaskMatchAwardObj> listData = StaticData.GetList<StarstaskMatchAwardObj>();
                    for (int i = 0; i < listData.Count; i++)
                    {
                        // An empty list is created the first time a star value appears, so the Add
                        // below always has a list to append to.
                        if (!m_matchTextDict.ContainsKey(listData[i].task_star))
                        {
                            List<int> list = new List<int>();
                            m_matchTextDict.Add(listData[i].task_star, list);
                        }
                        m_matchTextDict[listData[i].task_star].Add(listData[i].ID);
                    }
                }
                return m_matchTextDict;
            }
        }
        /// <summary>
        /// 判断格斗家是否已经派遣任务,true已经派遣
        /// </summary>
        /// <param name="heroId"></param>
        /// <returns></returns>
        public bool CheckHeroHaveTask(int heroId)
        {
            // The values in HeroTaskDict are task ids, taken from InitHeroTaskDict or from a
            // start-task request.
            return HeroTaskDict.ContainsKey(heroId);
        }

        /// <summary>
        /// 获取任务匹配度及对应文字
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="match"></param>
        /// <param name="matchText"></param>
        /// <param name="evaluateText"></param>
        public void GetMatchText(int taskId, double match, out string matchText, out string evaluateText)
        {
            // Both outputs start empty, so a caller gets empty strings when the star has no rows
            // or no range matches.
            matchText = string.Empty;
            evaluateText = string.Empty;

            StarstaskTaskObj taskObj = StaticData.GetData<StarstaskTaskObj>(taskId);
            // If the task's star has no match rows in config, the method returns with both outputs
            // still empty.
            if (!MatchTextDict.ContainsKey(taskObj.task_star))
            {
                return;
            }
            List<int> idList = MatchTextDict[taskObj.task_star];
            // The loop does not stop at the first hit. If ranges for one star overlap, the last
            // matching row in idList order sets the texts.
            for (int i = 0; i < idList.Count; i++)
            {
                StarstaskMatchAwardObj obj = StaticData.GetData<StarstaskMatchAwardObj>(idList[i]);
                // Each range is half-open, [match_min, match_max). For example, with min 0.4 and
                // max 0.6, a match of 0.5 is selected and a match of exactly 0.6 is not.
                if (match < obj.match_max && match >= obj.match_min)
                {
                    // The format argument is GetMatchDoubleRound(match) divided by 100, with the
                    // result cast to int.
                    matchText = TextCsv.Load(obj.match_txt1, (int)(SSTaskTools.GetMatchDoubleRound(match) / 100));
                    evaluateText = TextCsv.Load(obj.match_txt2);
                }
            }
        }

        #region 推送
        /// <summary>
        /// 注册推送
        /// </summary>
        public void RegisterServerPush()
        {
            // The push command is routed to NotifyStarStoneActLoggerCallback, which ignores pushes
            // until GetInfo has loaded the player's own data.
            NetService.Instance().RegisterFeedback(Command.NOTIFY_STAR_STONE_ACT_LOGGER, NotifyStarStoneActLoggerCallback);
        }
        #endregion 推送
        #region dispose init
        private bool m_haveInit;
        /// <summary>
        /// dispose
        /// </summary>
        public void Dispose()
        {
            // With m_haveInit false, log pushes are dropped until GetInfo succeeds again for the
            // signed-in player.
            m_haveInit = false;
            AssitList.Clear();
            // The attack and revenge counters are set to the config limits as they are read at
            // this moment, and the refresh counter is set to a fixed value.
            AttackTimes = MaxAttackTimes;
            RevengeTimes = MaxRevengeTimes;
            RefreshTaskTimes = 10000;
            AllTaskList.Clear();
            BeAssitList.Clear();
            AttackList.Clear();
            RevengeList.Clear();
            ActLoggerList.Clear();
            HeroTaskDict.Clear();
        }
        #endregion
        /// <summary>
        /// 设置当前任务状态
        /// </summary>
        private void SetTaskListStatus()
        {
            // Status rule: any finished task gives HaveAwards; otherwise any task with no heroes
            // gives HaveNewTask; otherwise the status is AllWorking. For example, one task with
            // finishtime 0 and an empty heroid list gives HaveNewTask.
            bool haveTaskCanHandle = false;
            for (int i = 0; i < AllTaskList.Count; i++)
            {
                // 已完成
                if (AllTaskList[i].finishtime > 0 && AllTaskList[i].finishtime < ServerTime.Instance.GetTime())
                {
                    this.TaskListStatus = ESSTaskListStatus.HaveAwards;
                    return;
                }
                // 有空闲
                if (AllTaskList[i].heroid.Count <= 0)
                {
                    haveTaskCanHandle = true;
                }
            }
            // An empty task list leaves haveTaskCanHandle false, so the status becomes AllWorking.
            this.TaskListStatus = haveTaskCanHandle ? ESSTaskListStatus.HaveNewTask : ESSTaskListStatus.AllWorking;
        }
        private void NotifyStarStoneActLoggerCallback(byte[] obj)
        {
            // Pushes that arrive before GetInfo has stored the player's own data are dropped, so
            // they cannot be added to lists that are about to be replaced.
            if (!m_haveInit)
            {
                return;
            }
            GuildManager.CheckResultAndCallback<NotifyStarStoneActLogger>(obj, null, retCallback =>
            {
                // A push without an item changes nothing and raises no event.
                if (retCallback.items == null)
                {
                    return;
                }
                // The entry is appended before the event is sent, so listeners already see it in
                // ActLoggerList; the event data holds that single entry at index 0.
                ActLoggerList.Add(retCallback.items);
                SimpleEvent evt = new SimpleEvent(SSTaskTypeConst.SS_TASK_NOTIFY_STAR_STONE_LOGGER);
                evt.data = new object[] { retCallback.items };
                EventBus.Instance.Dispatch(evt);
            });
        }
        #region 拉取观星台信息
        /// <summary>
        /// 拉取观星台信息
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="inf"></param>
        public void GetInfo(ulong userID, Action<RetStarStoneInfo> inf)
        {
            ReqStarStoneInfo req = new ReqStarStoneInfo();
            req.role_id = userID;
            // The request goes out for any role id, but only the signed-in player's reply is
            // stored below.
            DOAService.Instance.CallRemote<ReqStarStoneInfo>(Command.REQ_STAR_STONE_INFO, req, Command.RET_STAR_STONE_INFO,
                (bytes) =>
                {
                    GuildManager.CheckResultAndCallback<RetStarStoneInfo>(bytes, retResult =>
                    {
                        // A reply for another role leaves this manager unchanged.
                        if(userID != UserManager.Instance.UserInfo.charid)
                        {
                            return;
                        }
                        // Setting this flag opens the gate in NotifyStarStoneActLoggerCallback.
                        m_haveInit = true;
                        // The manager now holds the list objects from the reply message itself, in
                        // place of its earlier lists.
                        this.AssitList = retResult.data.help_role_id;
                        this.AttackTimes = retResult.data.attacktimes;
                        this.RevengeTimes = retResult.data.avengetimes;
                        this.RefreshTaskTimes = retResult.data.refreshtimes;
                        this.AllTaskList = retResult.data.tasks;
                        this.BeAssitList = retResult.data.behelpinfo;
                        this.AttackList = retResult.data.attacklist;
                        this.RevengeList = retResult.data.avengelist;
                        this.ActLoggerList = retResult.data.actlogs;
                        this.BuyScroll = retResult.buyscroll;
                        // Both the status and the hero map are derived from the AllTaskList that
                        // was just assigned.
                        SetTaskListStatus();
                        InitHeroTaskDict();
                    }, inf);
                }
            );
        }
        /// <summary>
        /// 初始化任务信息
        /// </summary>
        private void InitHeroTaskDict()
        {
            // The map is rebuilt from scratch, so mappings left by earlier start, finish or stop
            // requests are replaced by the server's view.
            this.HeroTaskDict.Clear();
            for (int i = 0; i < AllTaskList.Count; i++)
            {
                for (int j = 0; j < AllTaskList[i].heroid.Count; j++)
                {
                    // If a hero appears on two tasks, an error is logged and the hero stays mapped
                    // to the first task found.
                    if (HeroTaskDict.ContainsKey(AllTaskList[i].heroid[j]))
                    {
                        SuperDebug.LogError("发现后端错误，同一个格斗家执行多个任务！ taskID = " + AllTaskList[i].taskid);
                    }
                    else
                    {
                        // The hero is mapped to the task's taskid, not to its taskseq.
                        HeroTaskDict.Add(AllTaskList[i].heroid[j], AllTaskList[i].taskid);
                    }
                }
            }
        }
        #endregion
        #region 攻击
        /// <summary>
        /// 攻击
        /// </summary>
        /// <param name="rivalId"></param>
        /// <param name="taskId"></param>
        /// <param name="callback"></param>
        public void ReqSSAttack(ulong rivalId, int taskId, Action<RetStarStoneAttack> callback)
        {
            ReqStarStoneAttack req = new ReqStarStoneAttack();
            req.rival_role_id = rivalId;
            req.taskid = taskId;
            DOAService.Instance.CallRemote<ReqStarStoneAttack>(Command.REQ_STAR_STONE_ATTACK, req, Command.RET_STAR_STONE_ATTACK,
                (bytes) =>
                {
                    GuildManager.CheckResultAndCallback<RetStarStoneAttack>(bytes, retCallback =>
                    {
                        // Attack, assist, refresh, buy and revenge only change local counters when
                        // retcode is zero.
                        if (retCallback.retcode != 0)
                        {
                            return;
                        }
                        // Each successful attack adds one, for example 2 becomes 3.
                        AttackTimes += 1;
                    }, callback);
                }
            );
        }
        /// <summary>
        /// 攻击列表刷新
        /// </summary>
        /// <param name="callback"></param>
        public void ReqSSAttackRefresh(Action<RetStarStoneAttackListRefresh> callback)
        {
            ReqStarStoneAttackListRefresh req = new ReqStarStoneAttackListRefresh();
            DOAService.Instance.CallRemote<ReqStarStoneAttackListRefresh>(Command.REQ_STAR_STONE_ATTACK_LIST_REFRESH, req, Command.RET_STAR_STONE_ATTACK_LIST_REFRESH,
                (bytes) =>
                {
                    // No local state changes; the reply only goes to the caller's callback.
                    GuildManager.CheckResultAndCallback<RetStarStoneAttackListRefresh>(bytes, null, callback);
                }
            );
        }
        /// <summary>
        /// 获取掠夺数据列表
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="isForce"></param>
        public void GetSSAttackDataList(Action<RetStarStoneAttackList> callback, bool isForce = false)
        {
            ReqStarStoneAttackList req = new ReqStarStoneAttackList();
            // isForce is sent as is_force and defaults to false.
            req.is_force = isForce;
            DOAService.Instance.CallRemote<ReqStarStoneAttackList>(Command.REQ_STAR_STONE_ATTACK_LIST, req, Command.RET_STAR_STONE_ATTACK_LIST,
                (bytes) =>
                {
                    GuildManager.CheckResultAndCallback<RetStarStoneAttackList>(bytes, null, callback);
                }
            );
        }
        #endregion 攻击
        #region 复仇
        /// <summary>
        /// 复仇
        /// </summary>
        /// <param name="rivalId"></param>
        /// <param name="seq"></param>
        /// <param name="callback"></param>
        public void ReqSSRevenge(ulong rivalId, ulong seq, Action<RetStarStoneAvenge> callback)
        {
            ReqStarStoneAvenge req = new ReqStarStoneAvenge();
            req.rival_role_id = rivalId;
            req.seq = seq;
            DOAService.Instance.CallRemote<ReqStarStoneAvenge>(Command.REQ_STAR_STONE_AVENGE, req, Command.RET_STAR_STONE_AVENGE,
                (bytes) =>
                {
                    GuildManager.CheckResultAndCallback<RetStarStoneAvenge>(bytes, retCallback =>
                    {
                        if (retCallback.retcode != 0)
                        {
                            return;
                        }
                        // Each successful revenge adds one to RevengeTimes.
                        RevengeTimes += 1;
                    }, callback);
                }
            );
        }
        /// <summary>
        /// 获取复仇数据列表
        /// </summary>
        /// <param name="callback"></param>
        public void GetSSRevengeList(Action<RetStarStoneAvengeList> callback)
        {
            ReqStarStoneAvengeList req = new ReqStarStoneAvengeList();
            DOAService.Instance.CallRemote<ReqStarStoneAvengeList>(Command.REQ_STAR_STONE_AVENGE_LIST, req, Command.RET_STAR_STONE_AVENGE_LIST,
                (bytes) =>
                {
                    GuildManager.CheckResultAndCallback<RetStarStoneAvengeList>(bytes, null, callback);
                }
            );
        }
        #endregion
        #region 战斗报告
        /// <summary>
        /// 获取战斗报告
        /// </summary>
        /// <param name="callback"></param>
        public void GetSSReportList(Action<RetStarStoneBattleReportList> callback)
        {
            ReqStarStoneBattleReportList req = new ReqStarStoneBattleReportList();
            DOAService.Instance.CallRemote<ReqStarStoneBattleReportList>(Command.REQ_STAR_STONE_BATTLE_REPORT_LIST, req, Command.RET_STAR_STONE_BATTLE_REPORT_LIST, (bytes) =>
            {
                GuildManager.CheckResultAndCallback<RetStarStoneBattleReportList>(bytes, null, callback);
            }
            );
        }
        #endregion
        #region 协助
        /// <summary>
        /// 协助列表拉取
        /// </summary>
        /// <param name="req"></param>
        /// <param name="callback"></param>
        public void GetSSAssitList(ReqStarStoneAccelerateList req, Action<RetStarStoneAccelerateList> callback)
        {
            // The caller builds the request, and the manager only forwards it and passes the reply
            // on.
            DOAService.Instance.CallRemote<ReqStarStoneAccelerateList>(Command.REQ_STAR_STONE_ACCELERATE_LIST, req, Command.RET_STAR_STONE_ACCELERATE_LIST,
                (bytes) =>
                {
                    GuildManager.CheckResultAndCallback<RetStarStoneAccelerateList>(bytes, null, callback);
                }
            );
        }
        /// <summary>
        /// 协助
        /// </summary>
        /// <param name="playerId"></param>
        /// <param name="taskSeq"></param>
        /// <param name="callback"></param>
        public void ReqSSAssit(ulong playerId, int taskSeq, Action<RetStarStoneAccelerate> callback)
        {
            ReqStarStoneAccelerate req = new ReqStarStoneAccelerate();
            req.role_id = playerId;
            req.taskseq = taskSeq;
            DOAService.Instance.CallRemote<ReqStarStoneAccelerate>(Command.REQ_STAR_STONE_ACCELERATE_TASK, req, Command.RET_STAR_STONE_ACCELERATE_TASK,
                (bytes) =>
                {
                    GuildManager.CheckResultAndCallback<RetStarStoneAccelerate>(bytes,retCallback =>
                    {
                        if (retCallback.retcode != 0)
                        {
                            return;
                        }
                        // On success, the helped player's id is appended to AssitList.
                        AssitList.Add(playerId);
                    }, callback);
                }
            );
        }
        /// <summary>
        /// 协助日志拉取
        /// </summary>
        /// <param name="callback"></param>
        public void ReqSSAssitLogger(Action<RetStarStoneAccelerateLogger> callback)
        {
            // The request carries no fields.
            ReqStarStoneAccelerateLogger req = new ReqStarStoneAccelerateLogger();
            
            DOAService.Instance.CallRemote<ReqStarStoneAccelerateLogger>(Command.REQ_STAR_STONE_ACCELERATE_LOGGER, req, Command.RET_STAR_STONE_ACCELERATE_LOGGER,
                (bytes) =>
                {
                    GuildManager.CheckResultAndCallback<RetStarStoneAccelerateLogger>(bytes, null, callback);
                }
            );
        }
        #endregion // 协助
        #region 刷新任务
        /// <summary>
        /// 刷星石任务
        /// </summary>
        /// <param name="taskSeq"></param>
        /// <param name="callback"></param>
        public void ReqSSTaskRefresh(int taskSeq, Action<RetStarStoneRefreshTask> callback)
        {
            ReqStarStoneRefreshTask req = new ReqStarStoneRefreshTask();
            req.taskseq = taskSeq;
            DOAService.Instance.CallRemote<ReqStarStoneRefreshTask>(Command.REQ_STAR_STONE_REFRESH_TASK, req, Command.RET_STAR_STONE_REFRESH_TASK,
                (bytes) =>
                {
                    GuildManager.CheckResultAndCallback<RetStarStoneRefreshTask>(bytes, retCallback =>
                    {
                        if (retCallback.retcode != 0)
                        {
                            return;
                        }
                        // Each successful refresh adds one to RefreshTaskTimes.
                        RefreshTaskTimes += 1;
                    }, callback);
                }
            );
        }
        #endregion
        #region 任务管理
        /// <summary>
        /// 派遣任务
        /// </summary>
        /// <param name="reqStarStoneStartTask"></param>
        /// <param name="retCallback"></param>
        public void ReqSSTask(ReqStarStoneStartTask reqStarStoneStartTask, Action<RetStarStoneStartTask> retCallback)
        {
            DOAService.Instance.CallRemote<ReqStarStoneStartTask>(Command.REQ_STAR_STONE_START_TASK, reqStarStoneStartTask, Command.RET_STAR_STONE_START_TASK,
                (bytes) =>
                {
                    GuildManager.CheckResultAndCallback<RetStarStoneStartTask>(bytes, retResult =>
                    {
                        // Each hero in the request that is not mapped yet is mapped to the
                        // request's taskid. Skipping heroes that are already mapped keeps
                        // Dictionary.Add from throwing on a duplicate key.
                        for (int i = 0; i < reqStarStoneStartTask.heroid.Count; i++) // 临时方案
                        {
                            if (CheckHeroHaveTask(reqStarStoneStartTask.heroid[i]))
                            {
                                continue;
                            }
                            HeroTaskDict.Add(reqStarStoneStartTask.heroid[i], reqStarStoneStartTask.taskid);
                        }
                    }, retCallback);
                }
            );
        }
        /// <summary>
        /// 结束任务
        /// </summary>
        /// <param name="msgTask"></param>
        /// <param name="callback"></param>
        public void ReqSSFinishTask(StarStoneTask msgTask, Action<RetStarStoneFinishTask> callback)
        {
            ReqStarStoneFinishTask req = new ReqStarStoneFinishTask();
            // Only the task's taskseq is sent; its hero list is used below, once the reply
            // arrives.
            req.taskseq = msgTask.taskseq;
            DOAService.Instance.CallRemote<ReqStarStoneFinishTask>(Command.REQ_STAR_STONE_FINISH_TASK, req, Command.RET_STAR_STONE_FINISH_TASK,
                (bytes) =>
                {
                    GuildManager.CheckResultAndCallback<RetStarStoneFinishTask>(bytes, retCallback =>
                    {
                        if (retCallback.retcode != 0)
                        {
                            return;
                        }
                        // Only the passed task's heroes are removed from HeroTaskDict. AllTaskList
                        // and TaskListStatus are not touched here and change only on the next
                        // GetInfo.
                        for (int i = 0; i < msgTask.heroid.Count; i++)
                        {
                            if (!CheckHeroHaveTask(msgTask.heroid[i]))
                            {
                                continue;
                            }
                            HeroTaskDict.Remove(msgTask.heroid[i]);
                        }
                    }, callback);
                }
            );
        }
        /// <summary>
        /// 中止任务
        /// </summary>
        /// <param name="taskSeq"></param>
        /// <param name="callback"></param>
        public void ReqSSStopTask(int taskSeq, Action<RetStarStoneStopTask> callback)
        {
            ReqStarStoneStopTask req = new ReqStarStoneStopTask();
            req.taskseq = taskSeq;
            DOAService.Instance.CallRemote<ReqStarStoneStopTask>(Command.REQ_STAR_STONE_STOP_TASK, req, Command.RET_STAR_STONE_STOP_TASK,
                (bytes) =>
                {
                    GuildManager.CheckResultAndCallback<RetStarStoneStopTask>(bytes, retResult =>
                    {
                        if (retResult.retcode != 0)
                        {
                            return;
                        }
                        // Heroes to free come from two places: map entries whose value equals
                        // taskSeq, and the heroid list of the AllTaskList entry with that taskseq.
                        // For example, map {5: 7, 6: 9} with taskSeq 7, and a task holding heroes
                        // [6, 8], give [5, 6, 8].
                        List<int> tempList = new List<int>();
                        foreach (var task in HeroTaskDict)
                        {
                            if (task.Value == taskSeq)
                            {
                                tempList.Add(task.Key);
                            }
                        }
                        StarStoneTask stoppedTask = AllTaskList.Find(t => t.taskseq == taskSeq);
                        if (stoppedTask != null)
                        {
                            tempList.AddRange(stoppedTask.heroid);
                        }
                        for (int i = 0; i < tempList.Count; i++)
                        {
                            // A hero can come from both sources, and some may not be in the map,
                            // so each key is checked before it is removed.
                            if (HeroTaskDict.ContainsKey(tempList[i]))
                            {
                                HeroTaskDict.Remove(tempList[i]);
                            }
                        }
                    }, callback);
                }
            );
        }
        #endregion
        #region 加速道具
        /// <summary>
        /// 购买加速道具
        /// </summary>
        /// <param name="buyCount"></param>
        /// <param name="callback"></param>
        public void ReqBuyScroll(int buyCount, Action<RetStarStoneBuyAccelerateItem> callback)
        {
            ReqStarStoneBuyAccelerateItem req = new ReqStarStoneBuyAccelerateItem();
            req.num = buyCount;
            DOAService.Instance.CallRemote<ReqStarStoneBuyAccelerateItem>(Command.REQ_STAR_STONE_BUY_ACCELERATE_ITEM, req, Command.RET_STAR_STONE_BUY_ACCELERATE_ITEM, (bytes) =>
            {
                GuildManager.CheckResultAndCallback<RetStarStoneBuyAccelerateItem>(bytes, retCallback =>
                {
                    if(retCallback.retcode != 0)
                    {
                        return;
                    }
                    // BuyScroll adds up the amount bought, so buying 3 and then 2 raises it by 5.
                    BuyScroll += buyCount;
                }, callback);
            }
            );
        }
        #endregion
    }
}
