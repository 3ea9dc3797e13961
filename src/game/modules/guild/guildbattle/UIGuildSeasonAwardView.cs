/*
 * Shows the guild season achievement list. Awake turns the type-4 task config into
 * UISeasonAwardData entries once. Each RefreshUI then asks the server for the class-4 task list,
 * copies progress, message and state onto the matching entries, stores the claimable count in
 * GuildManager, sorts the entries and hands them to the SuperList. The same objects sit in
 * m_listTaskDatas (display order) and m_dictTaskDatas (lookup by task ID), so an update made
 * through the dictionary appears in the sorted list. A claim in a row dispatches
 * GUILD_BATTLE_SEASON_AWARD_REQ_GET, which this view handles by reloading; Back runs the model's
 * CloseCallback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using jalvonia.game.common.ui;
using game.common.ui.events;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.network;
using MsgPb;
using game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;

namespace game.modules.guild.guildbattle
{
    /// <summary>
    /// 军团活动（赛季战绩）界面
    /// </summary>
    public partial class UIGuildSeasonAwardView : ViewBase
    {
        /// <summary>
        /// 关闭按钮
        /// </summary>
        [UIChildAttribute("Btn_close")]
        private GameObject m_btnClose = null;

        /// <summary>
        /// 赛季战绩（成就列表）列表
        /// </summary>
        [UIChildAttribute("Image_list_fanwei")]
        private SuperList m_superList = null;

        /// <summary>
        /// 赛季战绩（成就列表）Model
        /// </summary>
        [UIChildAttribute("single_model")]
        private GameObject m_singleModel = null;

        /// <summary>
        /// Model Data
        /// </summary>
        private GuildSeasonAwardModel m_model;

        /// <summary>
        /// 任务数据
        /// </summary>
        private List<UISeasonAwardData> m_listTaskDatas = new List<UISeasonAwardData>();

        /// <summary>
        /// Maps config task ID to the same instances held in m_listTaskDatas. Dictionary.Add throws
        /// if the config list holds a duplicate ID.
        /// </summary>
        private Dictionary<int, UISeasonAwardData> m_dictTaskDatas = new Dictionary<int, UISeasonAwardData>();


        #region MonoBehaviour Functions

        /// <summary>
        /// MonoBehaviour Awake Function
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
            // Registered here so that a claim made in any row cell triggers a full reload of task
            // states from the server.
            EventBus.Instance.Add("GUILD_BATTLE_SEASON_AWARD_REQ_GET", OnAwardReqBeGetCallback);
            // 构建赛季战绩任务数据
            var dailytaskData = StaticConfig.DictTaskByType[4];
            for (int i = 0; i < dailytaskData.Count; i++)
            {
                var data = new UISeasonAwardData();
                data.ConfigData = dailytaskData[i];
                data.FinishValue = 0;
                data.TaskState = game.modules.task.ETaskState.EState_Go;
                m_listTaskDatas.Add(data);
                m_dictTaskDatas.Add(dailytaskData[i].ID, data);
            }
        }

        /// <summary>
        /// MonoBehaviour Start Function
        /// </summary>
        private void Start()
        {
            m_singleModel.SetActive(false);
        }

        #endregion
        #region Override Functions
        /// <summary>
        /// Each opening reloads at once, so the list shows server state rather than what the
        /// previous visit left.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as GuildSeasonAwardModel;
            this.RefreshUI();
        }

        /// <summary>
        /// CloseCallback runs after base.Back; a missing model or a missing callback is simply
        /// skipped.
        /// </summary>
        public override void Back()
        {
            base.Back();
            if (m_model != null && m_model.CloseCallback != null)
            {
                m_model.CloseCallback();
            }
        }
        #endregion
        #region Public Functions

        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshUI()
        {
            var msg = new MsgPb.ReqDailyTaskList();
            // class_type 4 matches the config type used in Awake to build the entries, so reply
            // items can be found in m_dictTaskDatas.
            msg.class_type = 4;
            DOAService.Instance.CallRemote(Command.REQ_DAILY_TASK_LIST, msg,
                                           Command.RET_DAILY_TASK_LIST, bytes =>
                                           {
                                               var retMsg = ProtobufHelper.DeSerialize<RetDailyTaskList>(bytes);
                                               // A reply that fails to decode is logged and
                                               // dropped, leaving the previous states and the
                                               // GuildManager counters untouched.
                                               if (retMsg == null)
                                               {
                                                   GuildDebug.LogError(retMsg + "== null");
                                                   return;
                                               }
                                               int seasonCount = 0;
                                               // Each dailytask group carries one progress value
                                               // shared by all of its items, so every item in a
                                               // group receives the group's progress as
                                               // FinishValue. Items whose task_id is not among the
                                               // type-4 config tasks are skipped.
                                               for (int i = 0; i < retMsg.dailytask.Count; i++)
                                               {
                                                   for (int j = 0; j < retMsg.dailytask[i].items.Count; j++)
                                                   {
                                                       var item = retMsg.dailytask[i].items[j];
                                                       if (!m_dictTaskDatas.ContainsKey(item.task_id))
                                                       {
                                                           continue;
                                                       }
                                                       m_dictTaskDatas[item.task_id].FinishValue = retMsg.dailytask[i].progress;
                                                       m_dictTaskDatas[item.task_id].MsgData = item;
                                                       // The raw state integer is cast straight to
                                                       // ETaskState, so server state codes must line up
                                                       // with the enum values; state 1 is also the value
                                                       // counted as claimable below.
                                                       m_dictTaskDatas[item.task_id].TaskState = (game.modules.task.ETaskState)item.state;
                                                       // 可领取状态的任务的计数
                                                       if (item.state == 1)
                                                       {
                                                           ++seasonCount;
                                                       }
                                                   }
                                               }
                                               // Example: three items in state 1 give
                                               // CanGetFeatsAwardNum 3 and HasFeatsAward true; none
                                               // give 0 and false. Entries absent from the reply
                                               // keep their old state but are not counted.
                                               GuildManager.Instance.CanGetFeatsAwardNum = seasonCount;
                                               GuildManager.Instance.HasFeatsAward = seasonCount > 0;
                                               // List.Sort orders the entries through
                                               // UISeasonAwardData.CompareTo.
                                               m_listTaskDatas.Sort();   // 根据状态对数据进行排序，同时有ID的大小排序
                                               m_superList.SetData(m_listTaskDatas);
                                           });
        }
        #endregion

        #region Event Handle

        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        /// <param name="obj">Gameobject.</param>
        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            this.Back();
        }

        /// <summary>
        /// 领取按钮事件
        /// </summary>
        /// <param name="obj">event object.</param>
        private void OnAwardReqBeGetCallback(SimpleEvent obj)
        {
            RefreshUI();
        }
        #endregion
    }

    /// <summary>
    /// Model赛季战绩
    /// </summary>
    public class GuildSeasonAwardModel : PanelModelBase
    {
        /// <summary>
        /// Invoked by UIGuildSeasonAwardView.Back after the panel goes back; may be left null.
        /// </summary>
        public Action CloseCallback;
    }

    /// <summary>
    /// UI赛季战绩任务数据
    /// </summary>
    public class UISeasonAwardData : IComparable
    {
        /// <summary>
        /// 任务状态
        /// </summary>
        public game.modules.task.ETaskState TaskState { get; set; }

        /// <summary>
        /// 任务配置
        /// </summary>
        public DailyTaskObj ConfigData { get; set; }

        /// <summary>
        /// 完成值（>ConfigData.task_num则完成）
        /// </summary>
        public int FinishValue { get; set; }

        /// <summary>
        /// 任务数据
        /// </summary>
        public DailyTaskItemData MsgData { get; set; }

        /// <summary>
        /// 比较大小
        /// </summary>
        /// <returns>The to.</returns>
        /// <param name="obj">Object.</param>
        public int CompareTo(object obj)
        {
            // Sort order used by the list view. Among EState_CanAward, EState_Go and
            // EState_Finished, differing states sort CanAward first, Go next and Finished last.
            // Equal states sort by the task_order of each task type's DailyTaskUnlockObj, then by
            // config ID, both ascending. The argument must be a UISeasonAwardData.
            var other = obj as UISeasonAwardData;
            if (other.TaskState == TaskState)
            {
                // Example: same state, this task_order 2 and other 5 gives -1, so this entry sorts
                // first; with equal orders and IDs 10 and 12, the entry with ID 10 sorts first.
                DailyTaskUnlockObj dailyClass = StaticData.GetData<DailyTaskUnlockObj>(ConfigData.task_type);
                DailyTaskUnlockObj dailyClassNext = StaticData.GetData<DailyTaskUnlockObj>(other.ConfigData.task_type);
                if (dailyClassNext.task_order < dailyClass.task_order)
                {
                    return 1;
                }
                else if (dailyClassNext.task_order > dailyClass.task_order)
                {
                    return -1;
                }
                else
                {
                    if (other.ConfigData.ID < this.ConfigData.ID)
                    {
                        return 1;
                    }
                    else if (other.ConfigData.ID > this.ConfigData.ID)
                    {
                        return -1;
                    }
                    // 这种情况应该是不存在的，出现则策划配表有问题
                    else
                    {
                        return 0;
                    }
                }
            }
            if (other.TaskState == game.modules.task.ETaskState.EState_CanAward)
            {
                if (this.TaskState == game.modules.task.ETaskState.EState_Finished
                    || this.TaskState == game.modules.task.ETaskState.EState_Go)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            if (other.TaskState == game.modules.task.ETaskState.EState_Finished)
            {
                if (this.TaskState == game.modules.task.ETaskState.EState_CanAward
                    || this.TaskState == game.modules.task.ETaskState.EState_Go)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            // 除上状态外，该任务为可领取状态
            if (this.TaskState == game.modules.task.ETaskState.EState_CanAward)
            {
                return -1;
            }
            // 除上状态外，其它任务状态均比该任务小
            return 1;
        }
    }
}
