/*
 * Shows one list cell for helping another player's star-stone task. It displays the task name, the
 * stars, the remaining time while the task is working, and whether the local player has already
 * helped. Clicking sends an assist request. On success it shows the awards, shortens the local
 * finishtime by the configured help_reduce_time and asks the task list to refresh. Update
 * re-renders the cell once a second, but only while the assist panel is open and the task is not
 * finished.
 */
using game.common.manager;
using game.common.ui.events;
using Assets.Scripts.lib.eventBus;
using game.modules.guild;
using game.modules.phpcount;
using game.modules.starstonetask;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using MsgPb;
using System;
using System.Collections.Generic;

namespace game.modules.starstonetask.assit
{
    //星石协助界面单项

    public class WidgetSSTaskHelpItem : SuperListCell
    {
        private SSHelpData m_data;
        /// <summary>
        /// Last status from SSTaskTools.GetTaskStatus; Update reads it to stop refreshing finished
        /// tasks.
        /// </summary>
        private ESSTaskStatusType TaskStatus;

        [UIList("Image_xj", 1, 6)]
        List<GameObject> m_listStar;

        [UIChild("Text_name")]
        private Text m_textASTaskName;

        [UIChild("comp_working")]
        private GameObject m_objRemainTimes;

        [UIChild("Text_nr_wwc")]
        private Text m_textRemainTimes;

        [UIChild("btn_sx")]
        private GameObject m_btnAssit;

        [UIChild("Panel_yxz")]
        private GameObject m_objHaveAssit;

        //返回值枚举
        public enum RetAssitType
        {
            Success,    //成功
            Nonentity,  //不存在的任务
            HaveDo,     //已经做过
            Finished,   //已经世界完成
            NoTimes,    //没有次数
            NoEnoughAssitTimes//当天协助次数已讲达到上限
        }

        public override bool SetData(object _data)
        {
            m_data = (_data as SSHelpData);
            // Resets to Default so the status from a previous record cannot leak into
            // RefreshStatus.
            TaskStatus = ESSTaskStatusType.Default;
            RefreshStatus();
            return base.SetData(_data);
        }

        /// <summary>
        /// 信息刷新
        /// </summary>
        void RefreshStatus()
        {
            //显示部分刷新
            var obj = StaticData.GetData<StarstaskTaskObj>(m_data.StarStoneTask.taskid);
            m_textASTaskName.text = TextCsv.Load(obj.task_name);

            string remainTimes = string.Empty;
            // Returns the status and fills remainTimes with the countdown text, which is shown
            // only while Working.
            TaskStatus = SSTaskTools.GetTaskStatus(m_data.StarStoneTask, out remainTimes);

            m_objRemainTimes.SetActive(TaskStatus == ESSTaskStatusType.Working);
            if (TaskStatus == ESSTaskStatusType.Working)
            {
                m_textRemainTimes.text = remainTimes;
            }

            //星星数刷新
            for (int i = 0; i < m_listStar.Count; i++)
            {
                m_listStar[i].SetActive(i < obj.task_star);
            }

            // The assist button and the already-assisted panel are exclusive, both decided by
            // whether accelerate_role_id contains the local charid.
            m_btnAssit.SetActive(!m_data.StarStoneTask.accelerate_role_id.Contains(UserManager.Instance.UserInfo.charid));
            m_objHaveAssit.SetActive(m_data.StarStoneTask.accelerate_role_id.Contains(UserManager.Instance.UserInfo.charid));
        }

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnAssit).onClick = OnBtnAssitClicked;
            // Both the button and a click anywhere on the cell trigger the same assist request.
            UIEventListener.Get(gameObject).onClick = OnBtnAssitClicked;
            // All stars start hidden until SetData shows the right count.
            for (int i = 0; i < m_listStar.Count; i++)
                m_listStar[i].SetActive(false);
        }

        //协助按钮回调
        void OnBtnAssitClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The record is captured so the reply acts on the task that was clicked even if the
            // cell has been given other data meanwhile.
            var assistedData = m_data;
            // The request targets SSMainListView.CurrentPlayerID and the task's taskseq, while the
            // statistics call uses the record's UserID.
            StarStoneTaskManager.Instance.ReqSSAssit(SSMainListView.CurrentPlayerID, assistedData.StarStoneTask.taskseq, (retCallback) =>
            {
                switch ((RetAssitType)retCallback.retcode)
                {
                    case RetAssitType.Success:
                        PhpCountManager.Instance.StoneHelp((int)assistedData.UserID, assistedData.StarStoneTask.taskid);

                        var tempDataArray = new List<ItemData>();
                        // itemid and num are parallel lists; each index becomes one award entry.
                        for (int i = 0; i < retCallback.awards.itemid.Count; i++)
                        {
                            tempDataArray.Add(new ItemData(retCallback.awards.itemid[i], retCallback.awards.num[i]));
                        }
                        var tempMode = new UIAcquireGoodsModel();
                        tempMode.itemList = tempDataArray;
                        tempMode.dataType = DataType.ITEM;

                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, tempMode);

                        var helpReduceTime = StaticData.GetData<StarstaskCommonObj>(1);
                        // Adjusts the cached finishtime locally so the countdown shows the assist
                        // at once; the cell re-renders only if it still shows that record.
                        assistedData.StarStoneTask.finishtime -= helpReduceTime.help_reduce_time;
                        if (m_data == assistedData)
                            SetData(m_data);
                        EventBus.Instance.Dispatch(SSTaskTypeConst.SS_TASK_LIST_NEED_REFRESH);
                        break;
                    case RetAssitType.Nonentity:
                        AlertPup.Instance().Alert(GuildTextConst.ASText1);
                        break;
                    case RetAssitType.HaveDo:
                        AlertPup.Instance().Alert(GuildTextConst.SSTaskText15);
                        break;
                    case RetAssitType.Finished:
                        AlertPup.Instance().Alert(GuildTextConst.SSTaskText16);
                        break;
                    case RetAssitType.NoTimes:
                        AlertPup.Instance().Alert(GuildTextConst.SSTaskText17);
                        break;
                    case RetAssitType.NoEnoughAssitTimes:
                        AlertPup.Instance().Alert(GuildTextConst.SSTaskText18);
                        break;
                }
            });
        }

        float m_currentTime = 0;   //计时
        private readonly float m_timeRefresh = 1;   //刷新时间(s) 

        void Update()
        {
            // Accumulates frame time; once it reaches 1 second it resets to 0, dropping the
            // overshoot, and does one refresh.
            if (m_currentTime < m_timeRefresh)
            {
                m_currentTime += Time.deltaTime;
            }
            else
            {
                m_currentTime = 0;
                if (m_data == null)
                {
                    return;
                }
                //不在助人打开的窗口内不刷新数据
                if (jalvonia.game.common.ui.ModuleVoAssemble.SSAssistPlayerTaskListView.State != PanelState.OPENED )
                {
                    return;
                }
                //任务完成不刷新
                if (TaskStatus == ESSTaskStatusType.Finish)
                {
                    return;
                }
                RefreshStatus();
            }

        }

    }
}
