/*
 * Draws one row of the season achievement list: task text, clamped progress, the claim, greyed or
 * claimed state, and reward icons parsed from the task's award strings. Clicking claim sends the
 * task ID to the server. On success it lowers GuildManager's claimable count, dispatches the
 * season award event that makes the list view reload, and opens the acquired goods panel with the
 * rewards recorded by the last SetData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using game.modules.task;
using jalvonia.game.common.network;
using MsgPb;
using game.modules.guild.guildbosslevel;
using game.common.info.data;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using Assets.Scripts.lib.eventBus;
using game.common;

namespace game.modules.guild.guildbattle
{
    /// <summary>
    /// 军团战（赛季战绩）单次成就Widget
    /// </summary>
    public partial class WidgetSingleSeasonAward : SuperListCell
    {
        /// <summary>
        /// 任务名称
        /// </summary>
        [UIChildAttribute("Text_name")]
        private Text m_textTaskName = null;

        /// <summary>
        /// 任务进度条
        /// </summary>
        [UIChildAttribute("Slider")]
        private Slider m_slider = null;

        /// <summary>
        /// 任务进度条文字
        /// </summary>
        [UIChildAttribute("Text_slider_num")]
        private Text m_textSlider = null;

        /// <summary>
        /// 灰色领取按钮
        /// </summary>
        [UIChildAttribute("btn_lq_grey")]
        private GameObject m_btnGetGray = null;

        /// <summary>
        /// 领取按钮
        /// </summary>
        [UIChildAttribute("btn_lq")]
        private GameObject m_btnGet = null;

        /// <summary>
        /// 已领取标志
        /// </summary>
        [UIChildAttribute("Image_ylq")]
        private GameObject m_imgGot = null;

        /// <summary>
        /// 奖励列表
        /// </summary>
        [UIListAttribute("icon_award", 1, 4, false)]
        private List<BossRuleItem> m_listAwards = null;

        /// <summary>
        /// UI数据
        /// </summary>
        private UISeasonAwardData m_data;

        /// <summary>
        /// 领取后弹出窗口显示奖励数据
        /// </summary>
        private List<ItemData> m_listItemdDatas = new List<ItemData>();
        #region 重载方法

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <returns><c>true</c>, if data was set, <c>false</c> otherwise.</returns>
        /// <param name="_data">Data.</param>
        public override bool SetData(object _data)
        {
            m_data = _data as UISeasonAwardData;
            // task_num is passed as the format argument of the localized task description.
            m_textTaskName.text = TextCsv.Load(m_data.ConfigData.task_desc, m_data.ConfigData.task_num);
            // Example: FinishValue 7 with task_num 5 shows "5/5", while the slider gets 1.4, which
            // Unity's Slider clamps to its maximum.
            int showNum = m_data.FinishValue <= m_data.ConfigData.task_num ? m_data.FinishValue : m_data.ConfigData.task_num;
            m_textSlider.text = showNum + "/" + m_data.ConfigData.task_num;
            m_slider.value = 1f * m_data.FinishValue / m_data.ConfigData.task_num;
            // One object per state; a state outside these three leaves all of them hidden.
            m_btnGet.SetActive(m_data.TaskState == ETaskState.EState_CanAward);
            m_btnGetGray.SetActive(m_data.TaskState == ETaskState.EState_Go);
            m_imgGot.SetActive(m_data.TaskState == ETaskState.EState_Finished);
            // Cleared on every SetData so that the claim popup lists only this task's rewards.
            m_listItemdDatas.Clear();
            // --------------奖励赋值--------------
            for (int i = 0; i < m_listAwards.Count; i++)
            {
                // Slots beyond the number of award strings are hidden, and award strings beyond
                // the slot count are ignored.
                if (i < m_data.ConfigData.task_award.Length)
                {
                    m_listAwards[i].gameObject.SetActive(true);
                    // Each award string is split on '%' and its first two parts are parsed as
                    // integers for ItemData; for example "1001%5" gives ItemData(1001, 5).
                    // int.Parse throws on a non-numeric part.
                    string[] itemAward = m_data.ConfigData.task_award[i].Split('%');
                    var adata = new ItemData(int.Parse(itemAward[0]), int.Parse(itemAward[1]));
                    m_listAwards[i].SetData(adata);
                    m_listItemdDatas.Add(adata);
                }
                else
                {
                    m_listAwards[i].gameObject.SetActive(false);
                }
            }
            return base.SetData(_data);
        }

        #endregion
        #region 按钮相应
        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnGet).onClick = OnBtnGetClicked;
        }

        /// <summary>
        /// 按钮[领取奖励]响应
        /// </summary>
        /// <param name="obj">Object.</param>
        private void OnBtnGetClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // 领取奖励
            var msg = new MsgPb.ReqDailyTaskAward();
            // Only the config ID is sent, so SetData must have run before the button can be
            // clicked.
            msg.task_id = m_data.ConfigData.ID;
            DOAService.Instance.CallRemote(Command.REQ_DAILY_TASK_AWARD, msg, Command.RET_DAILY_TASK_AWARD, bytes =>
                {
                    var retMsg = ProtobufHelper.DeSerialize<RetDailyTaskAward>(bytes);
                    // retcode is cast to WidgetSingleTask's enum; codes other than the four listed
                    // do nothing.
                    switch ((WidgetSingleTask.EDailyTaskAwardRetType)retMsg.retcode)
                    {
                        case WidgetSingleTask.EDailyTaskAwardRetType.Succcess:  // 领取成功
                            // The count is lowered locally, but the event dispatched next makes
                            // the list view call RefreshUI, which recomputes it from the server.
                            GuildManager.Instance.CanGetFeatsAwardNum -= 1;
                            GuildManager.Instance.HasFeatsAward = GuildManager.Instance.CanGetFeatsAwardNum > 0;
                            EventBus.Instance.Dispatch("GUILD_BATTLE_SEASON_AWARD_REQ_GET");
                            var goodsModel = new UIAcquireGoodsModel();
                            List<ItemData> items = new List<ItemData>();
                            // Walks the rewards recorded by SetData; index i also addresses
                            // m_listAwards, and null slots are skipped.
                            for (int i = 0; i < m_listItemdDatas.Count; i++)
                            {
                                if (m_listAwards[i] == null)
                                {
                                    continue;
                                }
                                items.Add(m_listItemdDatas[i]);
                            }
                            goodsModel.itemList = items;
                            goodsModel.dataType = DataType.ITEM;
                            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, goodsModel);
                            break;
                        case WidgetSingleTask.EDailyTaskAwardRetType.NoConfig:  // 未找到配置表
                            AlertPup.Instance().Alert(TaskTextConst.DailyAwardBoxText1);
                            break;
                        case WidgetSingleTask.EDailyTaskAwardRetType.NoComplete:   // 未完成
                            AlertPup.Instance().Alert(TaskTextConst.SingleTaskText1);
                            break;
                        case WidgetSingleTask.EDailyTaskAwardRetType.HasGot:   // 已领取
                            AlertPup.Instance().Alert(TaskTextConst.SingleTaskText2);
                            break;
                    }
                });
        }
        #endregion
    }
}
