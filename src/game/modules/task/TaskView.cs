/*
 * Runs the task window with a daily tab and a main tab. Opening it subscribes to task,
 * guild-reset, award and level events, reloads both widgets and the tab unlock states, and picks
 * the starting tab. Closing it unsubscribes and remembers the tab. A tab click first passes the
 * pre-click lock check, then shows that tab's widget and requests its task list from the server.
 * The reply feeds the matching widget and the red-dot helpers, and the reply's VIP day count goes
 * into a static field that UIDailyTaskData reads.
 */
using UnityEngine;
using jalvonia.game.common.ui;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.utils;
using MsgPb;
using game.common;

using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using jalvonia.game.common.network;
using jalvonia.game.common.manager;
using game.common.timer;

using game.modules.guild;

namespace game.modules.task
{
    public class TaskView : ViewBase
    {
        [UIChild("single_model")]
        private GameObject m_taskModel;
        /// <summary>
        /// 主线任务
        /// </summary>
        [UIChild("Panel_main")]
        private MainTask m_widgetMainTask;
        /// <summary>
        /// 每日任务
        /// </summary>
        [UIChild("Panel_daily")]
        private DailyTask m_widgetDailyTask;
        /// <summary>
        /// 页签控件
        /// </summary>
        [UIChild("Panel_yeqian")]
        private TabController m_tabController;
        /// <summary>
        /// The tab controller's indexes are cast straight to TaskType, so each tab button's index
        /// must equal its TaskType value.
        /// </summary>
        [UIChild("Panel_yeqian_daily")]
        private TaskTabButtom m_tabBtnDaily;
        [UIChild("Panel_yeqian_main")]
        private TaskTabButtom m_tabBtnMain;
        /// <summary>
        /// 当前选项
        /// </summary>
        private TaskType m_currentTaskType = TaskType.Daily;
        /// <summary>
        /// 之前选择的选项
        /// </summary>
        private int m_tabIndex = -1;
        /// <summary>
        /// vip 天数的编号
        /// </summary>
        public static int vip_day_index = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TaskView():base()
        {
            
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Awake()
        {
            // This binds the UIChild fields, so it must run before the tab controller events below
            // are hooked.
            this.InitAllChildren();
            // Tab events are hooked once per object here, while the EventBus handlers are added in
            // Open and removed in Close, so those only fire while the window is open.
            m_tabController.OnButtonClicked += OnTabButtonClickedCallback;
            m_tabController.PreButtonClicked += PreButtonClickedCallback;
        }

        private void Start()
        {
            m_taskModel.SetActive(false);
        }

        /// <summary>
        /// 打开界面
        /// </summary>
        /// <param name="model"></param>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            ShowRedDot();
            // Every Add here is paired with a Remove in Close, so each refresh handler is
            // subscribed only for the time the window is open.
            EventBus.Instance.Add<SimpleEvent>("DAILY_TASK_FINISH_NOTIFY", onDataChangeNeedRefresh);
            EventBus.Instance.Add<SimpleEvent>("GUILD_EVERYDAY_RESET", onDataChangeNeedRefresh);
            EventBus.Instance.Add<SimpleEvent>("ON_GET_ACTIVE_AWARDS_SUCCESS_CALLBACK", onDataChangeNeedRefresh);
            EventBus.Instance.Add<SimpleEvent>("ON_GET_TASK_AWARDS_SUCCESS_CALLBACK", onDataChangeNeedRefresh);
            EventBus.Instance.Add<SimpleEvent>("USER_LV_CHANGE", onUserLevelChange);
            // Both widgets are closed first so that neither stays visible from an earlier opening
            // before a tab is chosen.
            m_widgetDailyTask.Close();
            m_widgetMainTask.Close();
            // This reloads both widgets and reapplies the unlock state of both tab buttons, which
            // the default-tab choice below reads.
            this.InitData();
            // m_tabIndex stays -1 until the window has been closed once; after that, the tab that
            // was open at closing is restored.
            if (m_tabIndex != -1)
            {
                m_tabController.DefaultIndex = m_tabIndex;
            }
            else
            {
                // Daily is checked last, so it wins when both tabs are unlocked. If neither tab is
                // unlocked, the controller keeps its earlier default.
                if (m_tabBtnMain.IsUnlock)
                {
                    m_tabController.DefaultIndex = (int)TaskType.Main;
                }
                if (m_tabBtnDaily.IsUnlock)
                {
                    m_tabController.DefaultIndex = (int)TaskType.Daily;
                }
            }
            m_tabController.Reset();
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        public override void Close()
        {
            base.Close();
            // The tab is saved here so that the next Open reselects it.
            m_tabIndex = m_tabController.CurrentIndex;
            EventBus.Instance.Remove<SimpleEvent>("DAILY_TASK_FINISH_NOTIFY", onDataChangeNeedRefresh);
            EventBus.Instance.Remove<SimpleEvent>("GUILD_EVERYDAY_RESET", onDataChangeNeedRefresh);
            EventBus.Instance.Remove<SimpleEvent>("ON_GET_ACTIVE_AWARDS_SUCCESS_CALLBACK", onDataChangeNeedRefresh);
            EventBus.Instance.Remove<SimpleEvent>("ON_GET_TASK_AWARDS_SUCCESS_CALLBACK", onDataChangeNeedRefresh);
            EventBus.Instance.Remove<SimpleEvent>("USER_LV_CHANGE", onUserLevelChange);
        }

        public override void Back()
        {
            base.Back();
        }

        private void InitData()
        {
            m_widgetMainTask.InitData();
            m_widgetDailyTask.InitData();
            // Null is passed because the level handler ignores its argument; this call only
            // re-checks both tabs' unlock state.
            onUserLevelChange(null);
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        private void RefreshData()
        {
            // Local widget data is reset first, and then the server list for the current tab is
            // requested.
            this.InitData();
            ReqMsgData();
        }

        /// <summary>
        /// 请求每日任务数据
        /// </summary>
        private void ReqMsgData()
        {
            ReqDailyTaskList msg = new ReqDailyTaskList();
            // The server reply carries no tab, so CompleteDailyTaskList routes the data by
            // m_currentTaskType; a reply for a tab that is no longer selected is ignored.
            TaskType reqType = m_currentTaskType;
            msg.class_type = (int)m_currentTaskType;
            DOAService.Instance.CallRemote<ReqDailyTaskList>(Command.REQ_DAILY_TASK_LIST, msg, Command.RET_DAILY_TASK_LIST, bytes =>
            {
                if (reqType == m_currentTaskType)
                {
                    CompleteDailyTaskList(bytes);
                }
            });
        }


        /// <summary>
        /// 页签控件点击回调
        /// </summary>
        /// <param name="index"></param>
        private void OnTabButtonClickedCallback(int index)
        {
            // This is stored before RefreshData so that the request and the routing of its reply
            // both use the newly chosen tab.
            m_currentTaskType = (TaskType)index;
            // The chosen widget is activated and the other one closed. An index that matches
            // neither type changes neither widget but still refreshes.
            switch ((TaskType)index)
            {
                case TaskType.Daily:
                    m_widgetMainTask.Close();
                    m_widgetDailyTask.gameObject.SetActive(true);
                    m_tabBtnDaily.PlayAction();
                    break;
                case TaskType.Main:
                    m_widgetDailyTask.Close();
                    m_widgetMainTask.gameObject.SetActive(true);
                    m_tabBtnMain.PlayAction();
                    break;
            }
            RefreshData();
        }

        /// <summary>
        /// 页签控件点击前探测
        /// </summary>
        /// <param name="index"></param>
        private bool PreButtonClickedCallback(int index)
        {
            // Returns whether the controller may switch to this tab. A locked tab shows its unlock
            // condition text and is refused, and an index matching neither type is refused without
            // a message.
            TaskType taskType = (TaskType)index;
            switch (taskType)
            {
                case TaskType.Daily:
                    if (!m_tabBtnDaily.IsUnlock)
                    {
                        AlertPup.Instance().Alert(m_tabBtnDaily.UnlockCondition);
                    }
                    return m_tabBtnDaily.IsUnlock;
                case TaskType.Main:
                    if (!m_tabBtnMain.IsUnlock)
                    {
                        AlertPup.Instance().Alert(m_tabBtnMain.UnlockCondition);
                    }
                    return m_tabBtnMain.IsUnlock;
            }
            return false;
        }

        /// <summary>
        /// 每日任务数据回调
        /// </summary>
        /// <param name="bytes"></param>
        private void CompleteDailyTaskList(byte[] bytes)
        {
            // A failed decode is logged and dropped, which leaves the widgets, red dots and VIP
            // day count unchanged.
            RetDailyTaskList msg = ProtobufHelper.DeSerialize<RetDailyTaskList>(bytes);
            if (msg == null)
            {
                GuildDebug.LogError(msg + "== null");
                return;
            }

            // This is kept static so that UIDailyTaskData.GetVipTask and IsOver can pick the VIP
            // reward for this day count.
            vip_day_index = msg.vip_get_times;

            switch (m_currentTaskType)
            {
                case TaskType.Daily:
                    m_widgetDailyTask.FinishRefreshData(msg);
                    TaskRedDot.Instance.SetDailyData(msg);
                    break;
                case TaskType.Main:
                    m_widgetMainTask.FinishRefreshData(msg);
                    TaskRedDot.Instance.SetMainData(msg);
                    break;
                default:

                    break;
            }
            // Both tab red dots are re-evaluated after each reply, although only the current tab's
            // data was just updated.
            RedDotCreater.Instance.SetRedDotState(TaskRedDot.Instance.CheckDailyTaskRedDot, m_tabBtnDaily.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
            RedDotCreater.Instance.SetRedDotState(TaskRedDot.Instance.CheckMainTaskRedDot, m_tabBtnMain.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
        }

        private void onDataChangeNeedRefresh(SimpleEvent obj)
        {
            RefreshData();
        }

        /// <summary>
        /// Runs on level changes and from InitData. Each tab button gets its unlock flag together
        /// with the message that CheckFuncUnlock returns for it.
        /// </summary>
        private void onUserLevelChange(SimpleEvent obj)
        {
            bool b = false;
            string message = null;
            b = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncDailyTask, out message);
            m_tabBtnDaily.Unlock(b, message);
            b = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncMainTask, out message);
            m_tabBtnMain.Unlock(b, message);
        }
    }
}
