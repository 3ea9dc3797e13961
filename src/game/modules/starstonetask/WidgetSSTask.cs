/*
 * Draws one star stone task in a list and keeps it current. SetData resets the remembered status
 * and calls RefreshStatus. RefreshStatus shows the task name, gets the status and its text from
 * SSTaskTools, and fills in the refresh cost or the speed item count. Update repeats this about
 * once a second while the list panel is shown and the task is not finished. The buttons open the
 * detail, refresh, speed-up and buy panels. A confirmed refresh either replaces this cell's task
 * from the reply or asks the whole list to reload.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.common.info.data;
using game.common.ui;
using game.common.ui.events;
using game.modules.guild;
using game.modules.phpcount;
using game.modules.share;
using game.modules.Shop;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.starstonetask
{
    public class WidgetSSTask : SuperListCell
    {
        /// <summary>
        /// Task shown by this cell; it is replaced after a successful refresh.
        /// </summary>
        MsgPb.StarStoneTask m_data = null;
        /// <summary>
        /// Status from the previous RefreshStatus, compared with the new one to skip panel toggling
        /// when nothing changed. SetData resets it to Default, so the toggling runs for new data
        /// unless GetTaskStatus itself returns Default.
        /// </summary>
        ESSTaskStatusType TaskStatus = ESSTaskStatusType.Default;

        /* 星石任务刷新特效 */
        [UIChild("eff_UIStarStoneTaskEnterItemHelp_shuaxing")]
        private GameObject m_refreshEffect = null;

        /* 完成时特效 */
        [UIChild("eff_UIStarStoneTaskEnterItemHelp_wancneng")]
        GameObject m_objEffect = null;

        /* 星级列表 */
        [UIList("Image_xj", 1, 6, false)]
        List<GameObject> m_listStar = null;

        /* 星石任务名称 */
        [UIChild("Text_name")]
        Text m_textASTaskName = null;

        /* 剩余时间面板 */
        [UIChild("comp_working")]
        GameObject m_objRemainTimes = null;

        /* 刷新时间面板 */
        [UIChild("comp_cando")]
        GameObject m_objRefreshTime = null;

        /* 剩余时间 */
        [UIChild("Text_nr_wwc")]
        Text m_textRemainTimes = null;

        /* 刷新时间 */
        [UIChild("Text_nr_sx")]
        Text m_textRefreshTime = null;

        /* 完成面板 */
        [UIChild("Text_nr_dc")]
        GameObject m_textFinished = null;

        /* 任务详情 */
        [UIChild("Image_bg")]
        GameObject m_btnTaskDetail = null;

        /* 刷新按钮 */
        [UIChild("Panel_sx")]
        UIItem m_btnRefresh = null;

        /* 加速按钮 */
        [UIChild("Panel_js")]
        UIItem m_btnSpeedUp = null;

        /* 钻石购买加速道具按钮 */
        [UIChild("Panel_js_jzbz")]
        GameObject m_btnSpeedUpNeedBuy = null;

        /* 领取按钮 */
        [UIChild("Panel_lq")]
        GameObject m_objAward = null;

        /// <summary>
        /// Return codes of a refresh request, matched against retcode in the refresh callback.
        /// </summary>
        private enum ERefreshRetType
        {
            Success = 0,            // 刷新成功
            Nonentity = 1,          // 任务实体不存在
            NotEnoughMoney = 2      // 不足货币
        }

        public WidgetSSTask()
        {

        }

        public override bool SetData(object _data)
        {
            m_data = _data as MsgPb.StarStoneTask;

            TaskStatus = ESSTaskStatusType.Default;
            RefreshStatus();
            return base.SetData(_data);
        }

        /// <summary>
        /// 刷新状态
        /// </summary>
        private void RefreshStatus()
        {
            m_refreshEffect.SetActive(false);

            // Static config row for the task id; it gives the name and the star count.
            StarstaskTaskObj m_dataPrototype = StaticData.GetData<StarstaskTaskObj>(m_data.taskid);

            m_textASTaskName.text = TextCsv.Load(m_dataPrototype.task_name);

            string m_sShowMsg = string.Empty;
            ESSTaskStatusType m_taskStatus = TaskStatus;
            // The previous status is saved first so the check below can tell whether it changed.
            // m_sShowMsg receives the text for the new status.
            TaskStatus = SSTaskTools.GetTaskStatus(m_data, out m_sShowMsg);

            // Both speed-up buttons are hidden on every pass, and only the Working case turns the
            // plain one back on. The buy variant stays hidden here and is reached through
            // OnBtnSpeedUpClicked when no item is held.
            m_btnSpeedUp.gameObject.SetActive(false);
            m_btnSpeedUpNeedBuy.gameObject.SetActive(false);

            switch (TaskStatus)
            {
                case ESSTaskStatusType.CanDo:
                    m_textRefreshTime.text = m_sShowMsg;
                    StarstaskRefreshConsumeObj m_config = SSTaskTools.GetRefreshConfig();
                    // type_consume[0] is split on '%' into currency type and amount; for example,
                    // "2%50" gives currency type 2 and amount 50. OnBtnRefreshClicked parses it
                    // the same way.
                    string[] strs = m_config.type_consume[0].Split('%');
                    m_btnRefresh.SetIcon(UICommonString.GetCurrencyIconName((CurrencyType)int.Parse(strs[0])), GameUIPath.Common.m_modulePath);
                    m_btnRefresh.GoodNum1Text = SSTaskTools.ShowItemGoldNum(int.Parse(strs[1]), 10000);
                    break;
                case ESSTaskStatusType.Working:
                    m_textRemainTimes.text = m_sShowMsg;

                    StarstaskCommonObj m_commonConfig = StaticData.GetData<StarstaskCommonObj>(1);

                    ItemData itemData = BagManager.Instance.GetItemDataByTid(m_commonConfig.task_speed_item);
                    m_btnSpeedUp.gameObject.SetActive(true);
                    m_btnSpeedUpNeedBuy.gameObject.SetActive(false);
                    m_btnSpeedUp.SetItemInfo(itemData);
                    m_btnSpeedUp.GoodNum1Text = SSTaskTools.ShowItemGoldNum(itemData.num, 10000);
                    break;
                default:
                    break;
            }

            // Text and cost update on every pass, but the status panels, effects, buttons and
            // stars are toggled only when the status changes.
            if (TaskStatus == m_taskStatus)
            {
                return;
            }

            m_objEffect.SetActive(TaskStatus == ESSTaskStatusType.Finish);
            m_textFinished.gameObject.SetActive(TaskStatus == ESSTaskStatusType.Finish);
            m_objRefreshTime.SetActive(TaskStatus == ESSTaskStatusType.CanDo);
            m_objRemainTimes.SetActive(TaskStatus == ESSTaskStatusType.Working);

            m_btnRefresh.gameObject.SetActive(TaskStatus == ESSTaskStatusType.CanDo);
            m_objAward.SetActive(TaskStatus == ESSTaskStatusType.Finish);

            for (int i = 0; i < m_listStar.Count; i++)
            {
                // Stars with an index below task_star are shown; for example, task_star 3 shows
                // stars 0 to 2.
                m_listStar[i].SetActive(i < m_dataPrototype.task_star);
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();

            // Both effects start hidden; RefreshStatus turns on the finish effect, and the refresh
            // reply turns on the refresh effect.
            m_objEffect.SetActive(false);
            m_refreshEffect.SetActive(false);

            PointerClickComponent.Get(m_btnTaskDetail).OnClick = OnBtnTaskDetailClicked;
            UIEventListener.Get(m_btnRefresh.gameObject).onClick = OnBtnRefreshClicked;
            UIEventListener.Get(m_btnSpeedUp.gameObject).onClick = OnBtnSpeedUpClicked;
            UIEventListener.Get(m_btnSpeedUpNeedBuy).onClick = OnBtnBuySpeedUpClicked;

            for (int i = 0; i < m_listStar.Count; i++)
            {
                m_listStar[i].SetActive(false);
            }
        }

        /// <summary>
        /// Update adds deltaTime until the total reaches m_timeRefresh, then resets it to 0 and
        /// continues. RefreshStatus therefore runs about once per second, and time past the
        /// threshold is dropped.
        /// </summary>
        private float m_timeRefresh = 1.0f;
        float m_currentTime = 0;
        private void Update()
        {
            if (m_currentTime < m_timeRefresh)
            {
                m_currentTime += Time.deltaTime;
                return;
            }
            else
            {
                m_currentTime = 0;
            }

            if (m_data == null)
            {
                return;
            }
            // Nothing is redrawn while the list panel is not shown. Once a task reaches Finish,
            // the cell stops refreshing until SetData gives it new data.
            if (ModuleVoAssemble.SSTaskListView.State != PanelViewState.PVS_Shown)
            {
                return;
            }

            if (TaskStatus == ESSTaskStatusType.Finish)
            {
                return;
            }

            RefreshStatus();
        }

        /// <summary>
        /// 任务详情按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnTaskDetailClicked(GameObject obj)
        {
            SSTaskDetailModel m_model = new SSTaskDetailModel();
            m_model.TaskData = m_data;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSTaskDetailView, m_model);
        }

        /// <summary>
        /// 刷新按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnRefreshClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(56);
            SSRefreshModel model = new SSRefreshModel();

            StarstaskRefreshConsumeObj m_config = SSTaskTools.GetRefreshConfig();

            string[] strs = m_config.type_consume[0].Split('%');
            model.CurrencyType = (CurrencyType)int.Parse(strs[0]);
            model.Num = int.Parse(strs[1]);

            // The request is sent only when the refresh panel calls this confirm callback. The
            // cost shown there comes from the same config entry.
            model.ComfirmCallback = () =>
            {
                StarStoneTaskManager.Instance.ReqSSTaskRefresh(m_data.taskseq, retCallback =>
                {
                    switch ((ERefreshRetType)retCallback.retcode)
                    {
                        case ERefreshRetType.Success:
                            PhpCountManager.Instance.StoneTaskRefresh(model.Num);
                            // Ticket spending is reported separately, on top of the general
                            // refresh count.
                            if (model.CurrencyType == CurrencyType.CT_TICKET) PhpCountManager.Instance.DiamondCost(53, model.Num);

                            // With no task in the reply, the cell cannot redraw itself, so it asks
                            // the whole list to reload instead.
                            if (retCallback.task == null)
                            {
                                EventBus.Instance.Dispatch(SSTaskTypeConst.SS_TASK_LIST_NEED_REFRESH);
                                return;
                            }

                            m_data = retCallback.task;
                            // SetData reruns RefreshStatus, so the new task's name, status and
                            // stars appear before the effect starts.
                            SetData(m_data);
                            m_refreshEffect.SetActive(true);
                            // Raycasts are turned off under the key "SSTASK_REFRESH" for 1.5
                            // seconds while the refresh effect plays. They are then turned back on
                            // with the same key and the effect is hidden.
                            SuperGraphicRaycast.SetIsOpen(false, "SSTASK_REFRESH");

                            SuperTween.Instance.DelayCall(1.5f, () =>
                            {
                                SuperGraphicRaycast.SetIsOpen(true, "SSTASK_REFRESH");
                                m_refreshEffect.SetActive(false);
                            });
                            break;
                        case ERefreshRetType.Nonentity:
                            AlertPup.Instance().Alert(GuildTextConst.ASText1);
                            break;
                        case ERefreshRetType.NotEnoughMoney:
                            AlertPup.Instance().Alert(string.Format(GuildTextConst.SSTaskText10, GameTextConst.GetCurrencyName(model.CurrencyType)));
                            break;
                        default:
                            break;
                    }
                });
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSTaskRefreshView, model);
        }

        /// <summary>
        /// 加速按钮点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnSpeedUpClicked(GameObject obj)
        {
            StarstaskCommonObj m_strstackCommonConfig = StaticData.GetData<StarstaskCommonObj>(1);

            ItemData m_itemData = BagManager.Instance.GetItemDataByTid(m_strstackCommonConfig.task_speed_item);

            // With none of the speed item held, the click goes to the buy panel instead of opening
            // the speed-up dialog, which caps its count by the amount held.
            if (m_itemData.num <= 0)
            {
                OnBtnBuySpeedUpClicked(obj);
                return;
            }

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WidgetSSSpeedUpModel m_model = new WidgetSSSpeedUpModel();

            m_model.TaskData = m_data;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSTaskSpeedUpView, m_model);
        }

        private void OnBtnBuySpeedUpClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Opens the buy panel with a null model.
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSTaskBuySpeedUpView, null);
        }
    }
}
