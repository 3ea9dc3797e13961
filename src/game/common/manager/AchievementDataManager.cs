/*
 * Manages achievements through a lazily created shared instance. It groups static achievement
 * config by type and subtype and keeps a red-dot flag per type/subtype pair. Server pushes mark
 * pairs as lit or forward progress. Tab-button and main-view events go out through EventBus.
 * Requests go through _Send, which hands DOAService a _Callback adapter that deserializes the
 * reply bytes before user callbacks run. Award claims that succeed open a reward popup built from
 * the config's item strings.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.modules.achievement;
using game.modules.bag;
using game.modules.gamemain;
using MsgPb;
using UnityEngine;

namespace game.common.manager
{
    public class AchievementDataManager
    {
        /// <summary>
        /// Filled on first read of Instance.
        /// </summary>
        private static AchievementDataManager _instance;

        /// <summary>
        /// 红点状态体系
        /// 大类
        /// 小类
        /// 状态
        /// </summary>
        private Dictionary<int, Dictionary<int, bool>> m_redState;

        /// <summary>
        /// 成就静态配置表数据分类集合
        /// 大类
        /// 小类
        /// 具体数据
        /// </summary>
        private Dictionary<int, Dictionary<int, List<AchievementObj>>> m_classifiedObj;

        /// <summary>
        /// Exposes the live dictionary rather than a copy. Reset clears and refills this same
        /// object, so held references see the rebuilt contents.
        /// </summary>
        public Dictionary<int, Dictionary<int, List<AchievementObj>>> ClassifiedObj
        {
            get { return m_classifiedObj; }
        }

        /// <summary>
        /// Both dictionaries must exist before Init, because Init starts by clearing them.
        /// </summary>
        public AchievementDataManager()
        {
            //初始化对象
            m_redState = new Dictionary<int, Dictionary<int, bool>>();
            m_classifiedObj = new Dictionary<int, Dictionary<int, List<AchievementObj>>>();

            Init();
        }

        /// <summary>
        /// 单例
        /// </summary>
        public static AchievementDataManager Instance
        {
            get { return _instance ?? (_instance = new AchievementDataManager()); }
        }

        /// <summary>
        /// 重置（公开方法）
        /// </summary>
        public void Reset()
        {
            // Rebuilds the config grouping and also discards every red-dot flag.
            Init();
        }

        /// <summary>
        /// 初始化（私有方法）
        /// </summary>
        void Init()
        {
            // With m_redState emptied, CheckRedDot falls back to the init-state manager until a
            // new flag is set.
            m_redState.Clear();
            m_classifiedObj.Clear();
            var achievementList = StaticData.GetList<AchievementObj>();
            // Items are appended in static list order, so each subtype list keeps the table's
            // ordering.
            for (var i = 0; i < achievementList.Count; i++)
            {
                ClassifiedStorage(achievementList[i]);
            }
        }

        /// <summary>
        /// 成就静态表数据分类存储
        /// </summary>
        /// <param name="obj">成就静态表单数据</param>
        private void ClassifiedStorage(AchievementObj obj)
        {
            // Example: entries A(type 1, sub 2), B(1,2) and C(1,3) produce {1: {2: [A, B], 3:
            // [C]}}.
            if (m_classifiedObj.ContainsKey(obj.achievement_type))
            {
                if (m_classifiedObj[obj.achievement_type].ContainsKey(obj.achievement_subType))
                {
                    m_classifiedObj[obj.achievement_type][obj.achievement_subType].Add(obj);
                }
                else
                {
                    var listObj = new List<AchievementObj>();
                    listObj.Add(obj);
                    m_classifiedObj[obj.achievement_type].Add(obj.achievement_subType, listObj);
                }
            }
            else
            {
                var listObj = new List<AchievementObj>();
                listObj.Add(obj);
                var subObj = new Dictionary<int, List<AchievementObj>>();
                subObj.Add(obj.achievement_subType, listObj);
                m_classifiedObj.Add(obj.achievement_type, subObj);
            }
        }

        /// <summary>
        /// 打开成就界面
        /// </summary>
        /// <param name="achievementId">成就界面需要打开的ID，默认为0不需要打开</param>
        public void OpenAchievement(int achievementId = 0)
        {
            // An id of 0 opens the view without a specific achievement to show.
            var model = new AchievementModel();
            model.showAchievementId = achievementId;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.AchievementView, model);
        }

        /// <summary>
        /// 服务器推送回调注册
        /// </summary>
        public void RegisterServerPush()
        {
            // Both handlers are wrapped by _Callback, so they receive decoded messages, and
            // messages that fail to parse are logged and dropped.
            NetService.Instance().RegisterFeedback(Command.NOTIFY_ACHIEVEMENT_FINISHED, _Callback<NtfAchievementFinished>(NtfAchievementFinish));
            NetService.Instance().RegisterFeedback(Command.NTF_ACHIVEMENT_PROGRESS, _Callback<NtfAchievementList>(NtfAchievementProgress));
        }

        /// <summary>
        /// 成就完成推送回调
        /// </summary>
        /// <param name="ntf"></param>
        private void NtfAchievementFinish(NtfAchievementFinished ntf)
        {
            // The finished id is cast to int to find its config. That achievement's type/subtype
            // pair is then lit.
            var achievementObj = StaticData.GetData<AchievementObj>((int)ntf.id);
            //找到当前任务隶属于哪个界面
            SetTabRedData(achievementObj.achievement_type, achievementObj.achievement_subType, true);

            // The raw notification is the event's only payload element.
            var simpleEvent = new SimpleEvent("ACHIEVEMENT_FINISH")
            {
                data = new object[] { ntf }
            };
            EventBus.Instance.Dispatch(simpleEvent);
        }

        /// <summary>
        /// 成就进度更新推送回调
        /// </summary>
        /// <param name="ntf"></param>
        private void NtfAchievementProgress(NtfAchievementList ntf)
        {
            // While the view is closed, progress is not forwarded. A ReqNotUpdate is sent with a
            // null callback instead, so its reply is decoded but nothing here acts on it.
            if (ModuleVoAssemble.AchievementView.State == DOAInjectModuleState.CLOSED)
            {

                ReqAchievementNotUpdateMethod(new ReqNotUpdate(), null);
                return;
            }

            // Any view state other than CLOSED gets the notification forwarded.
            var simpleEvent = new SimpleEvent("ACHIEVEMENT_PROGRESS_SYNC") {data = new object[] {ntf}};
            EventBus.Instance.Dispatch(simpleEvent);
        }

        /// <summary>
        /// 请求成就列表
        /// </summary>
        /// <param name="req"></param>
        /// <param name="succeedCallback"></param>
        public void ReqAchievementListMethod(RequestAchievementList req, Action<RetAchievementList> succeedCallback)
        {
            // Wraps the caller's callback so a null one is tolerated. No result code is checked
            // here.
            Action<RetAchievementList> requestCallback = ret =>
            {
                if (succeedCallback != null)
                {
                    succeedCallback(ret);
                }
            };
            _Send(Command.REQUEST_ACHIEVEMENT_LIST, req, Command.RESPONSE_ACHIEVEMENT_LIST, _Callback(requestCallback));
        }

        /// <summary>
        /// 成就领取奖励
        /// </summary>
        /// <param name="req"></param>
        /// <param name="succeedCallback"></param>
        public void ReqAchievementGetAwardMethod(RequestAchievementGetAward req, Action<RetAchievementGetAward> succeedCallback)
        {
            // Only result 0 counts as success: it shows the reward popup, broadcasts the id, then
            // calls back. Any other code is logged and the callback never runs.
            Action<RetAchievementGetAward> requestCallback = ret =>
            {
                if (ret.result == 0)
                {
                    ShowAchievementAward((int)ret.id);
                    var simpleEvent = new SimpleEvent("ACHIEVEMENT_GET_AWARD_SUCCEED") { data = new object[] { (int)ret.id } };
                    EventBus.Instance.Dispatch(simpleEvent);
                    if (succeedCallback != null)
                    {
                        succeedCallback(ret);
                    }
                }
                else
                {
                    SuperDebug.LogErrorFormat("领取成就{0}奖励失败，返回码{1}", ret.id, ret.result);
                }
            };
            _Send(Command.REQUEST_ACHIEVEMENT_GET_AWARD, req, Command.RET_ACHIEVEMENT_GET_AWARD, _Callback(requestCallback));
        }

        /// <summary>
        /// 主动请求红点数据，用于本地数据异常时
        /// </summary>
        /// <param name="req"></param>
        /// <param name="succeedCallback"></param>
        public void ReqAchievementNotUpdateMethod(ReqNotUpdate req, Action<RetNotUpdate> succeedCallback)
        {
            Action<RetNotUpdate> requestCallback = ret =>
            {
                if (succeedCallback != null)
                {
                    succeedCallback(ret);
                }
            };
            _Send(Command.REQ_NOTUPDATE, req, Command.RET_NOTUPDATE, _Callback(requestCallback));
        }

        /// <summary>
        /// 成就广播回调方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cb"></param>
        /// <returns></returns>
        private Action<byte[]> _Callback<T>(Action<T> cb)
        {
            // Adapter shared by pushes and replies. A null deserialization result logs the
            // expected type and skips cb.
            return data =>
            {
                var ret = ProtobufHelper.DeSerialize<T>(data);
                if (ret != null)
                {
                    if (cb != null)
                    {
                        cb(ret);
                    }
                }
                else
                {
                    SuperDebug.LogError("message parse error! message type : " + typeof(T).ToString());
                }
            };
        }

        /// <summary>
        /// 发送请求(register response callback handler)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="c2sId"></param>
        /// <param name="data"></param>
        /// <param name="s2cId"></param>
        /// <param name="delega"></param>
        private void _Send<T>(Command c2sId, T data, Command s2cId, Action<byte[]> delega)
        {
            // With no service instance the request is only logged, and its reply callback never
            // runs.
            var networkManager = DOAService.Instance;
            if (networkManager != null)
            {
                networkManager.CallRemote(c2sId, data, s2cId, delega);
            }
            else
            {
                SuperDebug.LogError("OA Manager network connection failed!");
            }
        }

        /// <summary>
        /// 修改对应的小类的红点状态
        /// </summary>
        /// <param name="bigType">成就大类类型</param>
        /// <param name="subType">成就小类类型</param>
        /// <param name="state">小类的红点状态</param>
        public void SetTabRedData(int bigType, int subType, bool state)
        {
            // Missing levels are created on demand, so any type/subtype pair is tracked, even one
            // absent from the config.
            if (!m_redState.ContainsKey(bigType))
                m_redState.Add(bigType, new Dictionary<int, bool>());

            if (!m_redState[bigType].ContainsKey(subType))
                m_redState[bigType].Add(subType, false);

            m_redState[bigType][subType] = state;

            //只有当界面打开时才触发界面标签页变化事件
            if (ModuleVoAssemble.AchievementView.State == DOAInjectModuleState.OPENED)
            {
                SetTabRedState(AchievementTabType.SubType, subType, state);

                // Lighting a subtype can light its big tab directly. Clearing one needs a full
                // recompute because sibling subtypes may still be lit. Example: type 1 with
                // subtypes 2 and 3 lit; clearing 2 leaves 3 lit, so tab 1 stays lit.
                if (state)
                {
                    SetTabRedState(AchievementTabType.BigType, bigType, true);
                }
                else
                {
                    RefreshBigTabRed();
                }
            }

            // The main view is notified whenever it is open, whether or not the achievement view
            // is.
            if (ModuleVoAssemble.GameMain.State == DOAInjectModuleState.OPENED)
            {
                SetMainRedDotState();
            }
        }

        /// <summary>
        /// 检查红点是否存在
        /// </summary>
        /// <returns></returns>
        public bool CheckRedDot()
        {
            // Once any flag is tracked, the answer depends only on the flags, so an all-false map
            // returns false without consulting the init-state manager.
            if (m_redState.Count > 0)
            {
                using (var bigType = m_redState.GetEnumerator())
                {
                    while (bigType.MoveNext())
                    {
                        using (var subType = bigType.Current.Value.GetEnumerator())
                        {
                            while (subType.MoveNext())
                            {
                                if (subType.Current.Value)
                                    return true;
                            }
                        }
                    }
                }
                return false;
            }
            else if (RedDotInitStateManager.Instance.GetFuncRedInitState(RedDotFuncType.Achievement))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 刷新大类标签红点
        /// </summary>
        private void RefreshBigTabRed()
        {
            // Sends one event per big type, lit or not, each lit if any of its subtypes is true.
            using (var bigType = m_redState.GetEnumerator())
            {
                while (bigType.MoveNext())
                {
                    var state = false;
                    using (var subType = bigType.Current.Value.GetEnumerator())
                    {
                        while (subType.MoveNext())
                        {
                            if (subType.Current.Value)
                            {
                                state = true;
                                break;
                            }
                        }
                    }
                    SetTabRedState(AchievementTabType.BigType, bigType.Current.Key, state);
                }
            }
        }

        /// <summary>
        /// 刷新小类标签红点
        /// </summary>
        /// <param name="bigType"></param>
        public void RefreshSubTabRed(int bigType)
        {
            // Scans for the matching big type and re-sends every stored subtype flag. An untracked
            // big type sends nothing.
            using (var type = m_redState.GetEnumerator())
            {
                while (type.MoveNext())
                {
                    if (bigType == type.Current.Key)
                    {
                        using (var subType = type.Current.Value.GetEnumerator())
                        {
                            while (subType.MoveNext())
                            {
                                SetTabRedState(AchievementTabType.SubType, subType.Current.Key, subType.Current.Value);
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 设置主界面菜单红点状态
        /// </summary>
        public void SetMainRedDotState()
        {
            var simpleEvent = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
            // The payload's single element is BattleTeamRedDot, as listeners of this event receive
            // it.
            simpleEvent.data = new object[] { MainViewRedDotType.BattleTeamRedDot };
            EventBus.Instance.Dispatch(simpleEvent);
        }

        /// <summary>
        /// 设置数据变化点击状态
        /// </summary>
        /// <param name="tabType">标签页类型</param>
        /// <param name="type">具体id</param>
        /// <param name="state">点亮状态</param>
        private void SetTabRedState(AchievementTabType tabType, int type, bool state)
        {
            var simpleEvent = new SimpleEvent("ACHIEVEMENT_TABBUTTON_REDDOT_STATE_CHANGE");
            // Listeners read the payload by position: tab type, id, then state.
            simpleEvent.data = new object[] { tabType, type, state };
            EventBus.Instance.Dispatch(simpleEvent);
        }

        /// <summary>
        /// 获取成就奖励弹窗
        /// </summary>
        /// <param name="achievementId">奖励ID</param>
        public void ShowAchievementAward(int achievementId)
        {
            var achievementObj = StaticData.GetData<AchievementObj>(achievementId);
            var itemList = new List<ItemData>();
            var titleList = new List<int>();

            // Each award entry is "itemId%count". For example, "1001%5" splits to id 1001 and
            // count 5.
            for (var i = 0; i <  achievementObj.achievement_item_award.Length; i++)
            {
                var itemDataArr = achievementObj.achievement_item_award[i].Split('%');
                var item_id = int.Parse(itemDataArr[0]);
                var itemObj = StaticData.GetData<ItemObj>(item_id);
                if (itemObj.type_big == (int) LabelMenuType.Title)
                {
                    // Title items contribute only their use_result, and their count is ignored.
                    titleList.Add(itemObj.use_result);
                }
                else
                {
                    // Non-title entries need the count part. An entry without '%' throws when
                    // index 1 is read.
                    var item = new ItemData(item_id, int.Parse(itemDataArr[1]));
                    itemList.Add(item);
                }
            }

            // Titles are shown only from the popup's close handler, so a reward made only of
            // titles opens neither view here.
            if (itemList.Count>0)
            {
                var uiMode = new UIAcquireGoodsModel();
                uiMode.itemList = itemList;
                uiMode.dataType = DataType.ITEM;

                uiMode.OnAcquireGoodsPanelClose += (m) =>
                {
                    if (titleList.Count > 0)
                    {
                        // Only the first title is shown, and extras just produce a warning.
                        if (titleList.Count > 1)
                        {
                            SuperDebug.LogWarning("称号不同时获得多个且称号表现不支持获得多个，只取第一个");
                        }
                        TitleDataManager.Instance.ShowAcquireTitleView(titleList[0]);
                    }
                };
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uiMode);
            }
        }
    }
}
